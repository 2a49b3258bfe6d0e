/*
 * Hashes the Encoding.Default bytes of a string with MD5 and returns the 16-byte digest as 32
 * lowercase hex characters.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace com.drarono.security.algorithm {
	/// <summary>
	/// Summary description for MD5.
	/// </summary>
	public class MD5 {
		public MD5() {
		}

		public static string ToMD5(string content) {
			Byte[] contentByte = Encoding.Default.GetBytes(content);
			HashAlgorithm hash = new MD5CryptoServiceProvider();
			contentByte = hash.ComputeHash(contentByte);
			string enc = "";
			for (int i = 0; i < contentByte.Length; i++) {
				// PadLeft keeps two digits per byte, so byte 10 gives "0a", not "a".
				enc += contentByte[i].ToString("x").PadLeft(2, '0');
			}
			return enc;
		}
	}
}
