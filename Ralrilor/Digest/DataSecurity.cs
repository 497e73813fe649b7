using System;
using System.Text;
using System.Security.Cryptography;
using Ralrilor.Common;

namespace Ralrilor.Digest
{
	/// <summary>
	/// Class provides utility methods for encrypting and decrypting strings.
	/// </summary>
	public class DataSecurity
	{
		/// <summary>
		/// Shared static state rebuilt on every call, so concurrent calls with different product
		/// names can race on it.
		/// </summary>
		private static byte[] _entropy;

		private static void InitializeEntropy(string code)
		{
			// Entropy is derived from the product name, so the same name must be passed to decrypt
			// what was encrypted.
			_entropy = Encoding.Unicode.GetBytes(AUtils.CodeToString(AUtils.GetCompCode(AUtils.ProductStringToCode(code))));
		}

		/// <summary>
		/// Encrypts string using local machine protection.
		/// </summary>
		/// <param name="input">Input string to encrypt.</param>
		/// <param name="productName">Product name, required by algo.</param>
		/// <returns>Encrypted string.</returns>
		public static string EncryptString(string input, string productName)
		{
			return InternalEncryptString(input, productName, false);
		}

		/// <summary>
		/// Encrypts string using selected protection scope.
		/// </summary>
		/// <param name="input">Input string to encrypt.</param>
		/// <param name="productName">Product name, required by algo.</param>
		/// <param name="currentUser">Sets value, that encryption protection should be assigned to current user.</param>
		/// <returns>Encrypted string.</returns>
		public static string EncryptString(string input, string productName, bool currentUser)
		{
			return InternalEncryptString(input, productName, currentUser);
		}

		private static DataProtectionScope GetProtectionLevel(bool currentUser)
		{
			// True selects per-user protection; false selects machine-wide protection, readable by
			// any account on this machine.
			DataProtectionScope level = DataProtectionScope.CurrentUser;
			if (!currentUser)
				level = DataProtectionScope.LocalMachine;
			return level;
		}

		private static string InternalEncryptString(string input, string productName, bool currentUser)
		{
			InitializeEntropy(productName);
			byte[] encryptedBytes =
			ProtectedData.Protect(
				Encoding.Unicode.GetBytes(input),
			  _entropy,
			  GetProtectionLevel(currentUser));
			// Base64 keeps the binary result storable as text.
			return Convert.ToBase64String(encryptedBytes);
		}

		/// <summary>
		/// Decrypts string using local machine protection.
		/// </summary>
		/// <param name="encryptedData">Encrypted string.</param>
		/// <param name="productName">Product name, required by algo.</param>
		/// <returns>Decrypted string or empty string if decryption failed.</returns>
		public static string DecryptString(string encryptedData, string productName)
		{
			return InternalDecryptString(encryptedData, productName, false);
		}

		/// <summary>
		/// Decrypts string using selected protection scope.
		/// </summary>
		/// <param name="encryptedData">Encrypted string.</param>
		/// <param name="productName">Product name, required by algo.</param>
		/// <param name="currentUser">Sets value, that decryption protection should be assigned to current user.</param>
		/// <returns>Decrypted string or empty string if decryption failed.</returns>
		public static string DecryptString(string encryptedData, string productName, bool currentUser)
		{
			return InternalDecryptString(encryptedData, productName, currentUser);
		}

		private static string InternalDecryptString(string encryptedData, string productName, bool currentUser)
		{
			try
			{
				// Scope and product name must match those used to encrypt, or Unprotect fails.
				InitializeEntropy(productName);
				byte[] decryptedBytes = ProtectedData.Unprotect(
					Convert.FromBase64String(encryptedData),
					_entropy,
					GetProtectionLevel(currentUser));
				return Encoding.Unicode.GetString(decryptedBytes);
			}
			catch
			{
				return "";
			}
		}
	}
}
