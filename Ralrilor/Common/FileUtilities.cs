/*
 * Provides static helpers for file-system access: a probe that reports whether a file can be
 * opened for reading, whole-file byte and text reads and writes, and routines that add a Modify
 * allow rule for the built-in Users group to a file's or folder's access control list. The
 * permission routines can create the target first. They return without changes when reading access
 * control throws PlatformNotSupportedException. WriteDataToFileWithPermitions chains the two
 * halves: it grants the rule, which creates the file if it is absent, and then overwrites the file
 * with text.
 */
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Ralrilor.Common
{
    public static class FileUtilities
    {
        /// <summary>
        /// Returns true only when the file exists and can be opened for reading. A missing file, or
        /// any exception while opening (a lock, denied access, a bad path), yields false. The
        /// stream is disposed right away, so the probe leaves no handle open. FileShare.ReadWrite
        /// lets the probe succeed while other handles have the file open for reading or writing.
        /// </summary>
        public static bool CanRead(string filepath)
        {
            //stream
            if (File.Exists(filepath))
            {
                try
                {
                    using (FileStream fs = new FileStream(filepath, System.IO.FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
                    {
                        if (fs == null)
                        {
                            return false;
                        }
                    }
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }
        public static void WriteData(byte[] data, string filename)
        {                      
            // FileMode.Create truncates an existing file or makes a new one. FileShare.None blocks
            // other opens until the bytes are written and the stream is closed.
            using (FileStream fileStream = new FileStream(filename, FileMode.Create, FileAccess.Write, FileShare.None))
            {
                BinaryWriter w = new BinaryWriter(fileStream);

                w.Write(data);
                w.Flush();
                w.Close();

                fileStream.Close();
            }
        }
     
        public static string ReadStringData(string filename)
        {
            // Opened without sharing, so the read throws if another handle already has the file
            // open. StreamReader picks the encoding from a byte order mark and otherwise decodes
            // as UTF-8.
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                using (StreamReader streamReader = new StreamReader(fileStream))
                {
                    return streamReader.ReadToEnd();
                }           
            }

        }

        public static byte[] ReadData(string filename)
        {
            using (FileStream fileStream = new FileStream(filename, FileMode.Open, FileAccess.Read, FileShare.None))
            {
                BinaryReader r = new BinaryReader(fileStream);
                // The buffer size is taken from the stream length at the moment of the call. An
                // empty file gives a zero-length array.
                byte[] data = r.ReadBytes((int)fileStream.Length);
                r.Close();
                return data;
            }

        }

        public static void WriteDataToFileWithPermitions(string filePath, string data)
        {
            // Uses the one-argument overload, so a missing file is created before the rule is
            // added. The FileMode.Create open below then truncates it and writes the text.
            SetAllPermitionsToFile(filePath);

            using (FileStream fileStream = new FileStream(filePath, FileMode.Create, FileAccess.Write, FileShare.Write))
            {
                using (StreamWriter writer = new StreamWriter(fileStream))
                {
                    writer.Write(data);
                }
            }
        }

        /// <summary>
        /// With createIfAbsent true, an empty file is created first so that the access-control
        /// calls have a target. With false, the file must already exist.
        /// </summary>
        public static void SetAllPermitionsToFile(string filename, bool createIfAbsent)
        {
            if (createIfAbsent)
            {
                if (!File.Exists(filename))
                {
                    using (FileStream fs = new FileStream(filename, FileMode.Create)) { }
                }
            }

            FileSecurity fileSecurity;
            try
            {
                fileSecurity = File.GetAccessControl(filename);
            }
            catch (System.PlatformNotSupportedException)
            {
                // Mono has no Windows ACLs: the file keeps its Unix permissions.
                return;
            }
            // The group is found by its well-known SID and then translated to an account name. The
            // rule therefore names the Users group whatever the system language calls it.
            SecurityIdentifier sid = new SecurityIdentifier(
                            WellKnownSidType.BuiltinUsersSid, null);
            NTAccount account = (NTAccount)sid.Translate(
                            typeof(NTAccount));

            FileSystemAccessRule rule = new FileSystemAccessRule(account,
                                      FileSystemRights.Modify,
                                      AccessControlType.Allow);

            // The rule is added to the in-memory descriptor only. Nothing changes on disk until
            // SetAccessControl writes the descriptor back.
            fileSecurity.AddAccessRule(rule);
            File.SetAccessControl(filename, fileSecurity);
        }

        public static void SetAllPermitionsToFile(string filename)
        {
            SetAllPermitionsToFile(filename, true);
        }

        /// <summary>
        /// Follows the same steps as the file overload. The three-argument FileSystemAccessRule
        /// sets no inheritance flags, so the rule covers the folder itself and does not flow down
        /// to files or subfolders created inside it.
        /// </summary>
        public static void SetAllPermitionsToDir(string dirname, bool createIfAbsent)
        {
            if (createIfAbsent)
            {
                if (!Directory.Exists(dirname))
                {
                    Directory.CreateDirectory(dirname);
                }
            }

            DirectorySecurity ds;
            try
            {
                ds = Directory.GetAccessControl(dirname);
            }
            catch (System.PlatformNotSupportedException)
            {
                // Mono has no Windows ACLs: the folder keeps its Unix permissions.
                return;
            }
            SecurityIdentifier sid = new SecurityIdentifier(
                            WellKnownSidType.BuiltinUsersSid, null);
            NTAccount account = (NTAccount)sid.Translate(
                            typeof(NTAccount));

            FileSystemAccessRule rule = new FileSystemAccessRule(account,
                                      FileSystemRights.Modify,
                                      AccessControlType.Allow);

            ds.AddAccessRule(rule);
            Directory.SetAccessControl(dirname, ds);
        }

        public static void SetAllPermitionsToDir(string dirname)
        {
            SetAllPermitionsToDir(dirname, true);
        }

    }
}
