/*
 * Holds a description of one installed program: its name, install location, version text and
 * publisher. Each constructor sets only some of these, and the rest keep the text "unknown".
 */
using System.Management;

namespace Ralrilor.Digest
{
    public class Software
    {
        /// <summary>
        /// Field initializers run before every constructor body, so any field a constructor does
        /// not assign stays "unknown".
        /// </summary>
        public readonly string Name = "unknown";
        public readonly string InstallLocation = "unknown";
        public readonly string VerInfo = "unknown";
        public readonly string Publisher = "unknown";

        public Software(string name, string installLocation, string verInfo, string publisher)
        {
            Name = name;
            InstallLocation = installLocation;
            VerInfo = verInfo;
            Publisher = publisher;
        }
        public Software(string name, string installLocation, string verInfo)
        {
            Name = name;
            InstallLocation = installLocation;
            VerInfo = verInfo;
        }
        public Software(string name, string publisher)
        {
            Name = name;
            Publisher = publisher;
        }
        public Software(string name)
        {
            Name = name;
        }
    }
}
