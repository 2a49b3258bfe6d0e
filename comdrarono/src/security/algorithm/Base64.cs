/*
 * Converts strings to and from Base64 through Encoding.Default, the system code page, so only
 * characters that code page can represent survive a round trip.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace com.drarono.security.algorithm {
	/// <summary>
	/// Summary description for Base64.
	/// </summary>
	public class Base64 {
        public Base64() {
        }

        public static string ToBase64(string content) {
            Byte[] contentByte = Encoding.Default.GetBytes(content);
            return Convert.ToBase64String(contentByte);
        }

        public static string FromBase64(string content) {
            return Encoding.Default.GetString(Convert.FromBase64String(content));
        }
	}
}
