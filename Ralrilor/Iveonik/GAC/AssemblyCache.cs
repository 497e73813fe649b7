using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Text;

namespace Iveonik.GAC
{
    /// <summary>
    /// Install reference passed to the fusion cache (FUSION_INSTALL_REFERENCE).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct FUSION_INSTALL_REFERENCE
    {
        /// <summary>Size of the structure in bytes.</summary>
        public uint cbSize;
        /// <summary>Reserved, zero.</summary>
        public uint dwFlags;
        /// <summary>Scheme of the reference.</summary>
        public Guid guidScheme;
        /// <summary>Identifier of the reference.</summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string szIdentifier;
        /// <summary>Data of the reference.</summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string szNonCannonicalData;
    }

    /// <summary>
    /// Information about a cached assembly (ASSEMBLY_INFO).
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
    public struct ASSEMBLY_INFO
    {
        /// <summary>Size of the structure in bytes.</summary>
        public uint cbAssemblyInfo;
        /// <summary>Installed state flags.</summary>
        public uint dwAssemblyFlags;
        /// <summary>Size of the assembly files in KB.</summary>
        public ulong uliAssemblySizeInKB;
        /// <summary>Path of the manifest file.</summary>
        [MarshalAs(UnmanagedType.LPWStr)]
        public string pszCurrentAssemblyPathBuf;
        /// <summary>Size of the path buffer in characters.</summary>
        public uint cchBuf;
    }

    /// <summary>
    /// Property ids of an assembly name object (ASM_NAME).
    /// </summary>
    public enum ASM_NAME
    {
        ASM_NAME_PUBLIC_KEY = 0,
        ASM_NAME_PUBLIC_KEY_TOKEN,
        ASM_NAME_HASH_VALUE,
        ASM_NAME_NAME,
        ASM_NAME_MAJOR_VERSION,
        ASM_NAME_MINOR_VERSION,
        ASM_NAME_BUILD_NUMBER,
        ASM_NAME_REVISION_NUMBER,
        ASM_NAME_CULTURE,
        ASM_NAME_PROCESSOR_ID_ARRAY,
        ASM_NAME_OSINFO_ARRAY,
        ASM_NAME_HASH_ALGID,
        ASM_NAME_ALIAS,
        ASM_NAME_CODEBASE_URL,
        ASM_NAME_CODEBASE_LASTMOD,
        ASM_NAME_NULL_PUBLIC_KEY,
        ASM_NAME_NULL_PUBLIC_KEY_TOKEN,
        ASM_NAME_CUSTOM,
        ASM_NAME_NULL_CUSTOM,
        ASM_NAME_MVID,
        ASM_NAME_MAX_PARAMS
    }

    /// <summary>
    /// Parts of the display name of an assembly name object (ASM_DISPLAY_FLAGS).
    /// </summary>
    [Flags]
    public enum ASM_DISPLAY_FLAGS
    {
        VERSION = 0x1,
        CULTURE = 0x2,
        PUBLIC_KEY_TOKEN = 0x4,
        PUBLIC_KEY = 0x8,
        CUSTOM = 0x10,
        PROCESSORARCHITECTURE = 0x20,
        LANGUAGEID = 0x40
    }

    /// <summary>
    /// Parts compared by IAssemblyName.IsEqual (ASM_CMP_FLAGS).
    /// </summary>
    [Flags]
    public enum ASM_CMP_FLAGS
    {
        NAME = 0x1,
        MAJOR_VERSION = 0x2,
        MINOR_VERSION = 0x4,
        BUILD_NUMBER = 0x8,
        REVISION_NUMBER = 0x10,
        PUBLIC_KEY_TOKEN = 0x20,
        CULTURE = 0x40,
        CUSTOM = 0x80,
        ALL = NAME | MAJOR_VERSION | MINOR_VERSION | REVISION_NUMBER | BUILD_NUMBER | PUBLIC_KEY_TOKEN | CULTURE | CUSTOM,
        DEFAULT = 0x100
    }

    /// <summary>
    /// Wrapper over the fusion.dll functions of the Windows assembly cache. Where fusion.dll is
    /// missing (Mono), the cache enumerator is null and the enumeration is empty.
    /// </summary>
    public static class AssemblyCache
    {
        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyEnum(out IAssemblyEnum ppEnum, IntPtr pUnkReserved, IAssemblyName pName, ASM_CACHE_FLAGS dwFlags, IntPtr pvReserved);

        [DllImport("fusion.dll")]
        private static extern int CreateAssemblyCache(out IAssemblyCache ppAsmCache, int reserved);

        /// <summary>
        /// Creates an enumerator over the global assembly cache.
        /// </summary>
        /// <returns>The enumerator, or null when the cache can't be reached.</returns>
        public static IAssemblyEnum CreateGACEnum()
        {
            try
            {
                IAssemblyEnum assemblyEnum;
                CreateAssemblyEnum(out assemblyEnum, IntPtr.Zero, null, ASM_CACHE_FLAGS.ASM_CACHE_GAC, IntPtr.Zero);
                return assemblyEnum;
            }
            catch (DllNotFoundException)
            {
                return null;
            }
            catch (EntryPointNotFoundException)
            {
                return null;
            }
        }

        /// <summary>
        /// Gets the next assembly of the enumerator.
        /// </summary>
        /// <param name="assemblyEnum">Enumerator from CreateGACEnum.</param>
        /// <param name="name">Name object of the next assembly.</param>
        /// <returns>0 when an assembly was got; non-zero at the end or with no enumerator.</returns>
        public static int GetNextAssembly(IAssemblyEnum assemblyEnum, out IAssemblyName name)
        {
            name = null;
            if (assemblyEnum == null)
            {
                return 1;
            }
            return assemblyEnum.GetNextAssembly(IntPtr.Zero, out name, 0);
        }

        /// <summary>
        /// Creates the assembly cache object used to install and uninstall assemblies.
        /// </summary>
        /// <returns>The assembly cache.</returns>
        public static IAssemblyCache CreateAssemblyCache()
        {
            IAssemblyCache assemblyCache;
            Marshal.ThrowExceptionForHR(CreateAssemblyCache(out assemblyCache, 0));
            return assemblyCache;
        }

        /// <summary>
        /// Gets the simple name of an assembly name object.
        /// </summary>
        /// <param name="name">Assembly name object.</param>
        /// <returns>Simple name.</returns>
        public static string GetName(IAssemblyName name)
        {
            uint length = 0;
            name.GetName(ref length, null);
            StringBuilder buffer = new StringBuilder((int)length);
            name.GetName(ref length, buffer);
            return buffer.ToString();
        }

        /// <summary>
        /// Gets the version of an assembly name object.
        /// </summary>
        /// <param name="name">Assembly name object.</param>
        /// <returns>Version.</returns>
        public static Version GetVersion(IAssemblyName name)
        {
            uint high;
            uint low;
            name.GetVersion(out high, out low);
            return new Version((int)(high >> 16), (int)(high & 0xFFFF), (int)(low >> 16), (int)(low & 0xFFFF));
        }

        /// <summary>
        /// Gets the culture of an assembly name object.
        /// </summary>
        /// <param name="name">Assembly name object.</param>
        /// <returns>Culture; the invariant culture when none is set.</returns>
        public static CultureInfo GetCulture(IAssemblyName name)
        {
            uint size = 0;
            name.GetProperty(ASM_NAME.ASM_NAME_CULTURE, IntPtr.Zero, ref size);
            if (size == 0)
            {
                return CultureInfo.InvariantCulture;
            }
            IntPtr buffer = Marshal.AllocHGlobal((int)size);
            try
            {
                name.GetProperty(ASM_NAME.ASM_NAME_CULTURE, buffer, ref size);
                return new CultureInfo(Marshal.PtrToStringUni(buffer));
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }

        /// <summary>
        /// Gets the public key token of an assembly name object.
        /// </summary>
        /// <param name="name">Assembly name object.</param>
        /// <returns>Token bytes; empty when none is set.</returns>
        public static byte[] GetPublicKeyToken(IAssemblyName name)
        {
            uint size = 0;
            name.GetProperty(ASM_NAME.ASM_NAME_PUBLIC_KEY_TOKEN, IntPtr.Zero, ref size);
            byte[] token = new byte[size];
            if (size == 0)
            {
                return token;
            }
            IntPtr buffer = Marshal.AllocHGlobal((int)size);
            try
            {
                name.GetProperty(ASM_NAME.ASM_NAME_PUBLIC_KEY_TOKEN, buffer, ref size);
                Marshal.Copy(buffer, token, 0, (int)size);
                return token;
            }
            finally
            {
                Marshal.FreeHGlobal(buffer);
            }
        }
    }
}
