/*
 * Declares managed views of the native global assembly cache COM interfaces, together with the
 * flag and result enums passed to them, so managed code can query, install, uninstall and
 * enumerate cached assemblies. Each interface is marked ComImport and derives from IUnknown, so
 * the runtime calls its methods by vtable slot in declaration order. A cache object hands out
 * items for writing new assemblies. Enumerators yield assembly names or install reference items
 * one per call. Most methods return their HRESULT as an int instead of throwing.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices; 

namespace Iveonik.GAC
{
    // Types\Enums required
    #region IAssemblyCache and Relevant Types
    [Flags]
    public enum ASM_CACHE_FLAGS
    {
        /// <summary>
        /// The values are separate bits, so the Flags attribute lets them combine; for example ZAP
        /// | GAC gives 0x3 and covers both caches.
        /// </summary>
        ASM_CACHE_ZAP = 0x1,
        ASM_CACHE_GAC = 0x2,
        ASM_CACHE_DOWNLOAD = 0x4
    }

    public enum CREATE_ASM_NAME_OBJ_FLAGS
    {
        CANOF_PARSE_DISPLAY_NAME = 0x1,
        CANOF_SET_DEFAULT_VALUES = 0x2
    }

    /// <summary>
    /// Cast to uint for InstallAssembly's dwFlags; the enum has no zero member, so a plain install
    /// passes 0 through the cast.
    /// </summary>
    public enum IASSEMBLYCACHE_INSTALL_FLAG
    {
        IASSEMBLYCACHE_INSTALL_FLAG_REFRESH = 0x1,
        IASSEMBLYCACHE_INSTALL_FLAG_FORCE_REFRESH = 0x2,
    }

    /// <summary>
    /// Names the codes UninstallAssembly writes to its out pulDisposition. Cast that uint to this
    /// enum to tell whether the assembly was removed, is still in use, or is held by references.
    /// </summary>
    public enum IASSEMBLYCACHE_UNINSTALL_DISPOSITION
    {
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_UNINSTALLED = 1,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_STILL_IN_USE = 2,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_ALREADY_UNINSTALLED = 3,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_DELETE_PENDING = 4,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_HAS_INSTALL_REFERENCES = 5,
        IASSEMBLYCACHE_UNINSTALL_DISPOSITION_REFERENCE_NOT_FOUND = 6,
    }

    /// <summary>
    /// The Guid is the interface ID the runtime requests through QueryInterface. Changing it, or
    /// reordering the methods below, breaks the binding to the native object.
    /// </summary>
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("e707dcde-d1cd-11d2-bab9-00c04f8eceae")]
    public interface IAssemblyCache
    {
        /// <summary>
        /// PreserveSig makes a failing call return its HRESULT as this int rather than raise an
        /// exception, so callers must test the value themselves.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int UninstallAssembly([In] uint dwFlags, [MarshalAs(UnmanagedType.LPWStr), In] string pszAssemblyName, [MarshalAs(UnmanagedType.LPArray)] FUSION_INSTALL_REFERENCE[] pRefData, out uint pulDisposition);

        /// <summary>
        /// pAsmInfo is passed by ref so the native side can read the structure the caller prepares
        /// and write results back into it. Flags take QUERYASMINFO_FLAG values cast to uint.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int QueryAssemblyInfo([In] uint dwFlags, [MarshalAs(UnmanagedType.LPWStr), In] string pszAssemblyName, ref ASSEMBLY_INFO pAsmInfo);

        /// <summary>
        /// The returned item is filled through IAssemblyCacheItem, where CreateStream writes
        /// content and Commit or AbortItem then finishes or drops it.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CreateAssemblyCacheItem([In] uint dwFlags, [In] IntPtr pvReserved, out IAssemblyCacheItem ppAsmItem, [MarshalAs(UnmanagedType.LPWStr), In] string pszAssemblyName);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int CreateAssemblyScavenger([MarshalAs(UnmanagedType.IUnknown)] out object ppAsmScavenger);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int InstallAssembly([In] uint dwFlags, [MarshalAs(UnmanagedType.LPWStr), In] string pszManifestFilePath, [MarshalAs(UnmanagedType.LPArray), In] FUSION_INSTALL_REFERENCE[] pRefData);
    }
    #endregion

    #region AssemblyCacheItem and Relevant Types
    [ComImport, Guid("9E3AAEB4-D1CD-11D2-BAB9-00C04F8ECEAE"), InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
    public interface IAssemblyCacheItem
    {
        /// <summary>
        /// Unlike the rest of this file, these methods lack PreserveSig, so a failing HRESULT
        /// surfaces as a COMException instead of a return value.
        /// </summary>
        void CreateStream([In] uint dwFlags, [MarshalAs(UnmanagedType.LPWStr), In] string pszStreamName, [In] uint dwFormat, [In] uint dwFormatFlags, out System.Runtime.InteropServices.ComTypes.IStream ppIStream, ref long puliMaxSize);
        void Commit([In] uint dwFlags, out long pulDisposition);
        void AbortItem();
    }
    #endregion

    #region AssemblyName and Relevant Types

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("21b8916c-f28e-11d2-a473-00c04f8ef448")]
    public interface IAssemblyEnum
    {
        /// <summary>
        /// Called repeatedly to walk the enumeration, one assembly name per call. Because the
        /// HRESULT is returned rather than thrown, the loop condition must test it. Reset starts
        /// the walk again.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetNextAssembly([In] IntPtr pvReserved, out IAssemblyName ppName, [In] uint dwFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Reset();

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Clone(out IAssemblyEnum ppEnum);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("CD193BC0-B4BC-11d2-9833-00C04FC31D2E")]
    public interface IAssemblyName
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int SetProperty([In] ASM_NAME PropertyId, [In] IntPtr pvProperty, [In] uint cbProperty);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetProperty([In] ASM_NAME PropertyId, [In] IntPtr pvProperty, ref uint pcbProperty);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Finalize();

        /// <summary>
        /// The ref count carries the StringBuilder's capacity in and the length the native side
        /// needs out. A caller can therefore call once to learn the size, grow the buffer, and call
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetDisplayName([Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder szDisplayName, ref uint pccDisplayName, ASM_DISPLAY_FLAGS dwDisplayFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int BindToObject(ref Guid refIID, [MarshalAs(UnmanagedType.IUnknown), In] object pUnkSink, [MarshalAs(UnmanagedType.IUnknown), In] object pUnkContext, [MarshalAs(UnmanagedType.LPWStr), In] string szCodeBase, Int64 llFlags, IntPtr pvReserved, uint cbReserved, out IntPtr ppv);

        /// <summary>
        /// Uses the same size-in, size-out buffer pattern as GetDisplayName, with the count passed
        /// first.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetName([In, Out] ref uint lpcwBuffer, [Out, MarshalAs(UnmanagedType.LPWStr)] System.Text.StringBuilder pwzName);

        /// <summary>
        /// The version comes back as two 32-bit halves, each packing two 16-bit parts; for example,
        /// Hi 0x00010002 and Low 0x00030004 read as 1.2.3.4.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetVersion(out uint pdwVersionHi, out uint pdwVersionLow);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int IsEqual([In] IAssemblyName pName, [In] ASM_CMP_FLAGS dwCmpFlags);

        [MethodImpl(MethodImplOptions.PreserveSig)]
        int Clone(out IAssemblyName pName);
    }
    #endregion
    
    #region AssemblyReferenceEnum
    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("56b1a988-7c0c-4aa2-8639-c3eb5a90226f")]
    public interface IInstallReferenceEnum
    {
        /// <summary>
        /// Yields one install reference item per call and follows the same HRESULT-testing loop
        /// pattern as GetNextAssembly.
        /// </summary>
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetNextInstallReferenceItem(out IInstallReferenceItem ppRefItem, uint dwFlags, IntPtr pvReserved);
    }

    [ComImport, InterfaceType(ComInterfaceType.InterfaceIsIUnknown), Guid("582dac66-e678-449f-aba6-6faaec8a9394")]
    public interface IInstallReferenceItem
    {
        [MethodImpl(MethodImplOptions.PreserveSig)]
        int GetReference([MarshalAs(UnmanagedType.LPArray), Out] out FUSION_INSTALL_REFERENCE[] ppRefData, uint dwFlags, IntPtr pvReserved);
    }
    #endregion

    public enum QUERYASMINFO_FLAG
    {
        /// <summary>
        /// These are bits for QueryAssemblyInfo's dwFlags; 0x1 | 0x2 = 0x3 requests validation and
        /// size together.
        /// </summary>
        QUERYASMINFO_FLAG_VALIDATE=0x0001,
        QUERYASMINFO_FLAG_GETSIZE=0x0002
    }
}
