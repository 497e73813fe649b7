using System;
using System.IO;
using System.Xml.Serialization;
using Iveonik.Hubble;
using Microsoft.Win32;
using Ralrilor.Common;
using Ralrilor.Digest;
using Xunit;

namespace Ralrilor.Tests
{
    /// <summary>
    /// The Ralrilor helpers the jobs rest on, under Mono.
    /// </summary>
    public class HelpersTests
    {
        /// <summary>
        /// DataSecurity gives back what it encrypted for the same product name.
        /// </summary>
        [Fact]
        public void DataSecurity_RoundTrip()
        {
            string encrypted = DataSecurity.EncryptString("636000000000000000", "Digest_Desktop_10");

            Assert.NotEqual("636000000000000000", encrypted);
            Assert.Equal("636000000000000000", DataSecurity.DecryptString(encrypted, "Digest_Desktop_10"));
        }

        /// <summary>
        /// Text encrypted for one product does not decrypt for another: the result is empty.
        /// </summary>
        [Fact]
        public void DataSecurity_OtherProductGivesEmpty()
        {
            string encrypted = DataSecurity.EncryptString("636000000000000000", "Digest_Desktop_10");

            Assert.Equal("", DataSecurity.DecryptString(encrypted, "Digest_Desktop_lt"));
        }

        /// <summary>
        /// IOSync data paths exist once asked for; templates go into "profiles" under the given root.
        /// </summary>
        [Fact]
        public void IOSync_DataPathsAreCreated()
        {
            string root = IOSync.RootDataDirPath;
            string templates = IOSync.GetTemplatesPath(IOSync.TmpFolder);

            Assert.True(Directory.Exists(root));
            Assert.Equal(Path.Combine(root, "Temp", "profiles"), templates);
            Assert.True(Directory.Exists(templates));
            Assert.True(Directory.Exists(IOSync.CommonAppDataFolder));
        }

        /// <summary>
        /// A file written with permissions (no Windows ACLs under Mono) is read back and can be read.
        /// </summary>
        [Fact]
        public void FileUtilities_WriteWithPermitionsThenRead()
        {
            string path = Path.Combine(IOSync.LocalTmpFolder, Guid.NewGuid() + ".txt");
            try
            {
                FileUtilities.WriteDataToFileWithPermitions(path, "recent files");

                Assert.True(FileUtilities.CanRead(path));
                Assert.Equal("recent files", FileUtilities.ReadStringData(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A missing file can't be read.
        /// </summary>
        [Fact]
        public void FileUtilities_CanReadMissingFileIsFalse()
        {
            Assert.False(FileUtilities.CanRead(Path.Combine(IOSync.LocalTmpFolder, Guid.NewGuid() + ".txt")));
        }

        /// <summary>
        /// The MD5 of a file matches the MD5 of its text.
        /// </summary>
        [Fact]
        public void Md5Utils_FileHashMatchesStringHash()
        {
            string path = Path.Combine(IOSync.LocalTmpFolder, Guid.NewGuid() + ".txt");
            File.WriteAllText(path, "abc");
            try
            {
                Assert.Equal("900150983CD24FB0D6963F7D28E17F72", Md5Utils.GetMD5FromString("abc"));
                Assert.True(Md5Utils.CheckFile(path, Md5Utils.GetMD5FromString("abc")));
                // A file that another reader holds open is hashed too.
                using (new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    Assert.True(Md5Utils.CheckFile(path, Md5Utils.GetMD5FromString("abc")));
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        /// <summary>
        /// A missing file fails the hash check instead of throwing.
        /// </summary>
        [Fact]
        public void Md5Utils_CheckMissingFileIsFalse()
        {
            Assert.False(Md5Utils.CheckFile(Path.Combine(IOSync.LocalTmpFolder, Guid.NewGuid() + ".txt"), "900150983CD24FB0D6963F7D28E17F72"));
        }

        /// <summary>
        /// A product is read from the vendor registry key the installer writes.
        /// </summary>
        [Fact]
        public void Product_ReadFromVendorRegistryKey()
        {
            string keyPath = "SOFTWARE\\Sybevik Inc\\" + ProductsID.CaltetecAgent;
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(keyPath))
            {
                key.SetValue("Pcode", (int)ProductsID.ProductsActivationID.Digest_Desktop_lt, RegistryValueKind.DWord);
                key.SetValue("MainExeFilePath", Path.Combine(IOSync.LocalTmpFolder, "Agent.exe"));
                key.SetValue("UpdateUrl", "http://127.0.0.1:8732/version");
            }
            try
            {
                Product product = ProductsManager.Instance.WhoAmI(ProductsID.CaltetecAgent);

                Assert.Equal("Digest_Desktop_lt", product.ActivationId);
                Assert.Equal(IOSync.LocalTmpFolder, product.ExeDirectory);
                Assert.Equal("http://127.0.0.1:8732/version", product.UpdateUrl);
                Assert.False(product.IsPlugin);
            }
            finally
            {
                Registry.LocalMachine.DeleteSubKeyTree(keyPath);
            }
        }

        /// <summary>
        /// A SerializableDictionary survives an XML round trip.
        /// </summary>
        [Fact]
        public void SerializableDictionary_XmlRoundTrip()
        {
            SerializableDictionary<string, int> dictionary = new SerializableDictionary<string, int>();
            dictionary.Add("digest", 10);
            dictionary.Add("keywords", 20);
            XmlSerializer serializer = new XmlSerializer(typeof(SerializableDictionary<string, int>));
            StringWriter writer = new StringWriter();
            serializer.Serialize(writer, dictionary);

            SerializableDictionary<string, int> read =
                (SerializableDictionary<string, int>)serializer.Deserialize(new StringReader(writer.ToString()));

            Assert.Equal(2, read.Count);
            Assert.Equal(10, read["digest"]);
            Assert.Equal(20, read["keywords"]);
        }
    }
}
