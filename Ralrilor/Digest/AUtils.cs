using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
    /// <summary>
    /// Activation codes: the product code, this computer's code, the text form of codes
    /// (groups of four hex digits joined by dashes, the last two bytes being a checksum),
    /// the activation code expected for a licence on this computer, and the saved activation.
    /// </summary>
    public static class AUtils
    {
        private const int _checkSumLength = 2;
        private const int _compCodeLength = 8;
        private const int _activateCodeLength = 16;
        private const int _checkSumModulus = 65521;
        private const string _activationFileExtension = ".act";

        /// <summary>
        /// Makes the product code from the product string (its activation id).
        /// </summary>
        /// <param name="product">Product string, e.g. the activation id.</param>
        /// <returns>16-byte product code.</returns>
        public static byte[] ProductStringToCode(string product)
        {
            using (MD5 md5 = MD5.Create())
            {
                return md5.ComputeHash(Encoding.Unicode.GetBytes(product ?? string.Empty));
            }
        }

        /// <summary>
        /// Makes this computer's code for a product: a hash of the machine identity and the
        /// product code, followed by its checksum.
        /// </summary>
        /// <param name="productCode">Product code from ProductStringToCode.</param>
        /// <returns>Computer code with checksum.</returns>
        public static byte[] GetCompCode(byte[] productCode)
        {
            string identity = Environment.MachineName + "|" + Environment.ProcessorCount + "|" + Environment.OSVersion.Platform;
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Concat(productCode, Encoding.Unicode.GetBytes(identity)));
            }
            return AppendCheckSum(hash, _compCodeLength);
        }

        /// <summary>
        /// Writes a code as groups of four upper-case hex digits joined by dashes.
        /// </summary>
        /// <param name="code">Code bytes.</param>
        /// <returns>Dash-separated text of the code.</returns>
        public static string CodeToString(byte[] code)
        {
            StringBuilder text = new StringBuilder();
            for (int i = 0; i < code.Length; i++)
            {
                if (i > 0 && i % 2 == 0)
                {
                    text.Append('-');
                }
                text.Append(code[i].ToString("X2"));
            }
            return text.ToString();
        }

        /// <summary>
        /// Reads a code from its dash-separated text; dashes and white space are ignored.
        /// </summary>
        /// <param name="text">Code text.</param>
        /// <returns>Code bytes.</returns>
        /// <exception cref="FormatException">The text is not a sequence of hex digit pairs.</exception>
        public static byte[] StringToCode(string text)
        {
            StringBuilder digits = new StringBuilder();
            foreach (char c in text)
            {
                if (c != '-' && !char.IsWhiteSpace(c))
                {
                    digits.Append(c);
                }
            }
            if (digits.Length % 2 != 0)
            {
                throw new FormatException("A code has an even number of hex digits.");
            }
            byte[] code = new byte[digits.Length / 2];
            for (int i = 0; i < code.Length; i++)
            {
                code[i] = Convert.ToByte(digits.ToString(i * 2, 2), 16);
            }
            return code;
        }

        /// <summary>
        /// Tells whether the code text is well formed and its last two bytes are the checksum of
        /// the rest, so a mistyped code is rejected.
        /// </summary>
        /// <param name="text">Code text.</param>
        /// <returns>True when the checksum matches.</returns>
        public static bool CheckCodeCheckSum(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            byte[] code;
            try
            {
                code = StringToCode(text);
            }
            catch (FormatException)
            {
                return false;
            }
            return CheckSumMatches(code);
        }

        /// <summary>
        /// Derives the activation code expected for a licence number on this computer and product.
        /// </summary>
        /// <param name="licenceCode">Licence number bytes.</param>
        /// <param name="compCode">Computer code from GetCompCode.</param>
        /// <param name="productCode">Product code from ProductStringToCode.</param>
        /// <returns>Activation code with checksum.</returns>
        public static byte[] GetActivateCode(byte[] licenceCode, byte[] compCode, byte[] productCode)
        {
            byte[] hash;
            using (SHA256 sha = SHA256.Create())
            {
                hash = sha.ComputeHash(Concat(Concat(productCode, compCode), licenceCode));
            }
            return AppendCheckSum(hash, _activateCodeLength);
        }

        /// <summary>
        /// Saves the activation (licence number and activation code) encrypted for this machine,
        /// in the common data folder, or in the user's data folder when currentUser is set.
        /// </summary>
        /// <param name="pcode">Product activation id.</param>
        /// <param name="activateCode">Activation code bytes.</param>
        /// <param name="licenceCode">Licence number bytes.</param>
        /// <param name="currentUser">Saves for the current user only.</param>
        public static void SaveActivateCode(string pcode, byte[] activateCode, byte[] licenceCode, bool currentUser)
        {
            string text = CodeToString(licenceCode) + ";" + CodeToString(activateCode);
            File.WriteAllText(GetActivationFilePath(pcode, currentUser),
                              DataSecurity.EncryptString(text, pcode, currentUser));
        }

        /// <summary>
        /// Tells whether a saved activation exists for the product and its activation code is the
        /// one expected for its licence number on this computer.
        /// </summary>
        /// <param name="pcode">Product activation id.</param>
        /// <param name="currentUser">Looks at the current user's activation.</param>
        /// <returns>True when the product is activated.</returns>
        public static bool IsActivated(string pcode, bool currentUser)
        {
            try
            {
                string path = GetActivationFilePath(pcode, currentUser);
                if (!File.Exists(path))
                {
                    return false;
                }
                string[] parts = DataSecurity.DecryptString(File.ReadAllText(path), pcode, currentUser).Split(';');
                if (parts.Length != 2 || !CheckCodeCheckSum(parts[0]) || !CheckCodeCheckSum(parts[1]))
                {
                    return false;
                }
                byte[] productCode = ProductStringToCode(pcode);
                byte[] expected = GetActivateCode(StringToCode(parts[0]), GetCompCode(productCode), productCode);
                byte[] saved = StringToCode(parts[1]);
                if (expected.Length != saved.Length)
                {
                    return false;
                }
                for (int i = 0; i < expected.Length; i++)
                {
                    if (expected[i] != saved[i])
                    {
                        return false;
                    }
                }
                return true;
            }
            catch
            {
                return false;
            }
        }

        private static string GetActivationFilePath(string pcode, bool currentUser)
        {
            string dir = currentUser ? IOSync.RootDataDirPath : IOSync.CommonAppDataFolder;
            return Path.Combine(dir, pcode + _activationFileExtension);
        }

        private static byte[] Concat(byte[] first, byte[] second)
        {
            byte[] result = new byte[first.Length + second.Length];
            Buffer.BlockCopy(first, 0, result, 0, first.Length);
            Buffer.BlockCopy(second, 0, result, first.Length, second.Length);
            return result;
        }

        private static int ComputeCheckSum(byte[] code, int length)
        {
            int sum = 0;
            for (int i = 0; i < length; i++)
            {
                sum = (sum + code[i] * (i + 1)) % _checkSumModulus;
            }
            return sum;
        }

        private static byte[] AppendCheckSum(byte[] source, int length)
        {
            byte[] code = new byte[length + _checkSumLength];
            Buffer.BlockCopy(source, 0, code, 0, length);
            int sum = ComputeCheckSum(code, length);
            code[length] = (byte)(sum >> 8);
            code[length + 1] = (byte)(sum & 0xFF);
            return code;
        }

        private static bool CheckSumMatches(byte[] code)
        {
            if (code.Length <= _checkSumLength)
            {
                return false;
            }
            int length = code.Length - _checkSumLength;
            int sum = ComputeCheckSum(code, length);
            return code[length] == (byte)(sum >> 8) && code[length + 1] == (byte)(sum & 0xFF);
        }
    }
}
