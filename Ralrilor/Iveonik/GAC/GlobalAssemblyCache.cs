/*
 * Presents the global assembly cache as a collection of AssemblyName values. Reads go through
 * AssemblyCache: each call to Get, Cnt or the enumerator opens a fresh enumeration and walks it
 * until GetNextAssembly returns nonzero, building each name with GetAssemblyName. Add and Remove
 * go to the assembly cache object instead, installing from a code base or uninstalling by display
 * name. No state is kept between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

namespace Iveonik.GAC
{
    public sealed class GlobalAssemblyCache : ICollection<AssemblyName>, IEnumerable<AssemblyName>, IEnumerable
    {
        public GlobalAssemblyCache()
        {
        }

        /// <summary>
        /// Matches on the simple name only, so when several versions exist the first one enumerated
        /// wins. With no match, an empty AssemblyName is returned rather than null.
        /// </summary>
        public AssemblyName Get(string item)
        {
            IAssemblyEnum assemblyEnum = AssemblyCache.CreateGACEnum();
            IAssemblyName assemblyName;
            while (AssemblyCache.GetNextAssembly(assemblyEnum, out assemblyName) == 0)
            {
                if (AssemblyCache.GetName(assemblyName) == item)
                {
                    return GetAssemblyName(assemblyName);
                }
            }
            return new AssemblyName();
        }

        public void Add(AssemblyName item)
        {
            var assemblyCache = AssemblyCache.CreateAssemblyCache();
            var codebase = item.CodeBase;
            // The file at CodeBase is what gets installed, so item must carry a file path there; a
            // failing HRESULT is thrown.
            Marshal.ThrowExceptionForHR(assemblyCache.InstallAssembly(0, codebase, null));
        }

        bool ICollection<AssemblyName>.IsReadOnly { get { return false; } }

        /// <summary>
        /// Each entry is passed to Remove in turn and its result is ignored, so entries that fail
        /// to uninstall stay without any error.
        /// </summary>
        void ICollection<AssemblyName>.Clear()
        {
            foreach (var asm in this)
            {
                Remove(asm);
            }
        }

        public bool Contains(AssemblyName item)
        {
            if (item == null)
            {
                return false;
            }
            // FirstOrDefault on a bool sequence yields false when nothing matches, and it stops
            // the scan at the first match.
            return (
                from asm in this
                where AssemblyName.ReferenceMatchesDefinition(item, asm)
                select true
            ).FirstOrDefault();

        }

        /// <summary>
        /// ToArray walks the whole cache first, so the array must have room for Count entries after
        /// arrayIndex.
        /// </summary>
        void ICollection<AssemblyName>.CopyTo(AssemblyName[] array, int arrayIndex) { this.ToArray().CopyTo(array, arrayIndex); }


        public int Count
        {
            get
            {
                return Cnt();
            }
        }

        /// <summary>
        /// Counts by walking the full enumeration each time, so reading Count costs as much as a
        /// complete scan.
        /// </summary>
        public int Cnt()
        {
            var count = 0;
            IAssemblyEnum assemblyEnum = AssemblyCache.CreateGACEnum();
            IAssemblyName assemblyName;
            while (AssemblyCache.GetNextAssembly(assemblyEnum, out assemblyName) == 0)
            {
                count++;
            }
            return count;
        }

        bool IsReadOnly { get { return false; } }

        public bool Remove(AssemblyName item)
        {
            if (item == null)
            {
                return false;
            }
            var assemblyCache = AssemblyCache.CreateAssemblyCache();
            uint disposition;
            // ToString gives the display name, so version, culture and token in item narrow which
            // entry is removed. S_OK means it was removed; S_FALSE, with the reason in disposition,
            // means it was not.
            return assemblyCache.UninstallAssembly(0, item.ToString(), null, out disposition) == 0;
        }

        /// <summary>
        /// As an iterator, this opens the cache enumeration on the first MoveNext, not when
        /// GetEnumerator is called.
        /// </summary>
        public IEnumerator<AssemblyName> GetEnumerator()
        {
            IAssemblyEnum assemblyEnum = AssemblyCache.CreateGACEnum();
            IAssemblyName assemblyName;
            while (AssemblyCache.GetNextAssembly(assemblyEnum, out assemblyName) == 0)
            {
                yield return GetAssemblyName(assemblyName);
            }
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() { return GetEnumerator(); }

        /// <summary>
        /// Only name, version, culture and public key token are filled in. CodeBase and the other
        /// fields stay at their defaults.
        /// </summary>
        private AssemblyName GetAssemblyName(IAssemblyName nameRef)
        {
            var asmInfo = new AssemblyName
            {
                Name = AssemblyCache.GetName(nameRef),
                Version = AssemblyCache.GetVersion(nameRef),
                CultureInfo = AssemblyCache.GetCulture(nameRef),
            };
            asmInfo.SetPublicKeyToken(AssemblyCache.GetPublicKeyToken(nameRef));
            return asmInfo;
        }

    }
}
