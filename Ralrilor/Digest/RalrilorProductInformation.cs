/*
 * Sorts a product's files into three lists. Each file ending in .dll, in any case, is loaded as an
 * assembly. It counts as a plugin when one of its classes derives directly from the type named in
 * morphoType, and as a library otherwise. Files that fail to load or inspect are still listed as
 * libraries, using their version resource. All other files are kept as FileInfo objects.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Ralrilor.Digest
{
    public class RalrilorProductInformation
    {
        private List<LibraryInfo> _pluginList = new List<LibraryInfo>();
        public List<LibraryInfo> Plugins
        {
            get { return this._pluginList; }
        }

        private List<LibraryInfo> _libraries = new List<LibraryInfo>();
        public List<LibraryInfo> Libraries
        {
            get { return this._libraries; }
        }

        private List<System.IO.FileInfo> _files = new List<System.IO.FileInfo>();
        public List<System.IO.FileInfo> OtherFiles
        {
            get { return this._files; }
        }

        public RalrilorProductInformation(List<string> files)
        {
            ParseFiles(files);
        }

        private void ParseFiles(List<string> files)
        {
            // Compared by exact, case-sensitive full name, so a class that derives from a subclass
            // of this type is not seen as a plugin.
            var morphoType = "Ralrilor.Digest.MorphoEngineCreator";

            foreach (var file in files)
            {
                // parse assemblies
                if (System.IO.Path.GetExtension(file).Equals(".dll", StringComparison.OrdinalIgnoreCase))
                {
                    try
                    {
                        // LoadFile and GetTypes can both throw, for example on a native DLL or a
                        // type that fails to load. Either way the file goes to the catch below.
                        Assembly a = Assembly.LoadFile(file);
                        bool found = false;

                        foreach (Type type in a.GetTypes())
                        {
                            // Only direct subclasses count, and the first matching type lists the
                            // assembly once.
                            if (type.BaseType != null && morphoType.Equals(type.BaseType.FullName) && type.IsClass)
                            {
                                found = true;
                                this._pluginList.Add(new LibraryInfo(a.GetName().Name, a.GetName().Version.ToString()));
                                break;
                            }
                        }

                        if (!found)
                        {
                            this._libraries.Add(new LibraryInfo(a.GetName().Name, a.GetName().Version.ToString()));
                        }
                    }
                    catch
                    {
                        // Unlike the path above, the name recorded here is FileName, the full
                        // path, not the assembly's short name.
                        System.Diagnostics.FileVersionInfo myFileVersionInfo = System.Diagnostics.FileVersionInfo.GetVersionInfo(file);
                        if (!String.IsNullOrEmpty(myFileVersionInfo.ProductVersion))
                        {
                            this._libraries.Add(new LibraryInfo(myFileVersionInfo.FileName,
                                String.Format("{0}",myFileVersionInfo.ProductVersion)));
                        }
                        else                        
                        {
                            // With no product version text, the parts are joined. For example,
                            // major 4, minor 0 and build 30319 give "4.0.30319", and the private
                            // part is dropped.
                            this._libraries.Add(new LibraryInfo(myFileVersionInfo.FileName,
                                String.Format("{0}.{1}.{2}", myFileVersionInfo.ProductMajorPart, myFileVersionInfo.ProductMinorPart, myFileVersionInfo.ProductBuildPart)));
                        }
                    }
                

                    
                }
                else
                {
                    System.IO.FileInfo info = new System.IO.FileInfo(file);
                    this._files.Add(info);
                }
            }

            // Forces a collection, waits for pending finalizers, then collects again so objects
            // released by those finalizers are freed as well.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }
    }
}
