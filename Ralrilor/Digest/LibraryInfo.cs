/*
 * Holds a library's name and version as read-only fields, both "unknown" until set.
 */
using System;

namespace Ralrilor.Digest
{
    public class LibraryInfo
    {
        public readonly string Name = "unknown";
        public readonly String Version = "unknown";

        public LibraryInfo(string name, string version)
        {
            this.Name = name;
            this.Version = version;
        }

        /// <summary>
        /// Version stays "unknown" here.
        /// </summary>
        public LibraryInfo(string name)
        {
            this.Name = name;
        }
    }
}
