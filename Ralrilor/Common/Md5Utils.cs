/*
 * Computes MD5 digests of UTF-8 text or of a file's bytes as 32-character uppercase hex strings.
 * The comparisons ignore case, so a stored lowercase hash still matches.
 */
using System;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Ralrilor.Common
{
    public static class Md5Utils
    {

        public static bool Compare(string str1, string str2)
        {
            return GetMD5FromString(str1).Equals(GetMD5FromString(str2), StringComparison.InvariantCultureIgnoreCase);
        }

        public static bool CheckString(string text, string hash)
        {
            return hash.Equals(GetMD5FromString(text), StringComparison.InvariantCultureIgnoreCase);
        }

        public static string GetMD5FromString(string text)
        {
            // The text is encoded as UTF-8 before hashing, so the digest matches any other hash of
            // the same UTF-8 bytes.
            byte[] data =System.Text.Encoding.UTF8.GetBytes(text);

            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] hashArray = md5.ComputeHash(data);

            StringBuilder md5String = new StringBuilder(32);

            foreach (byte b in hashArray)
            {
                // "X2" gives two uppercase hex digits per byte, padded with a leading zero. For
                // example, byte 10 becomes 0A, and the 16-byte digest yields 32 characters.
                md5String.Append(b.ToString("X2"));
            }

            return md5String.ToString().ToUpper();
        }

        public static string GetMD5(string fileName)
        {
            if (fileName == null)
            {
                // A null name or a missing file throws here, while CheckFile handles the missing
                // case itself by returning false.
                throw new ArgumentNullException("The 'filename' parameter cannot be null.");
            }

            if (!File.Exists(fileName))
            {
                throw new ArgumentException(string.Format("Filename '{0}' does not exist.", fileName));
            }

            using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                byte[] hashArray = md5.ComputeHash(fs);

                StringBuilder md5String = new StringBuilder(32);

                foreach (byte b in hashArray)
                {
                    md5String.Append(b.ToString("X2"));
                }

                return md5String.ToString().ToUpper();
            }
        }

        /// <summary>
        /// Returns false for a missing file instead of letting GetMD5 throw. A null hash still
        /// throws at the Equals call.
        /// </summary>
        public static bool CheckFile(string filePath, string hash)
        {
            if (!File.Exists(filePath))
            {
                return false;
            }

            return hash.Equals(GetMD5(filePath), StringComparison.InvariantCultureIgnoreCase);

        }
    }

}
