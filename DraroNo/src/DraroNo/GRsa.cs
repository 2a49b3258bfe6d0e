/*
 * Wraps RSA, with keys passed around as XML strings. CreateKeys makes a fresh key pair, Encrypt
 * turns UTF-8 text into Base64 ciphertext with a public key, and Decrypt reverses that with the
 * private key. Each call builds its own provider, so no state is shared between calls. Decrypt
 * throws when the text is not valid Base64 or does not match the key.
 */
using System;
using System.Text;
using System.Security.Cryptography;

namespace DraroNo{
    /// <summary>
    /// RSA暗号を使用するクラス
    /// </summary>
    sealed class GRsa
    {
        /// <param name="publicKey">作成された公開鍵</param>
        /// <param name="privateKey">作成された秘密鍵</param>
        public static void CreateKeys(out string publicKey, out string privateKey)
        {
            //公開鍵と秘密鍵を作成する。
            RSACryptoServiceProvider rsaCrypto = new RSACryptoServiceProvider();
            // Passing false exports only the public modulus and exponent.
            publicKey = rsaCrypto.ToXmlString(false);
            // Passing true adds the private parameters, so this string also works as the key for
            // Decrypt.
            privateKey = rsaCrypto.ToXmlString(true);
        }

        /// <summary>
        /// 指定した公開鍵を使って、文字列を暗号化する
        /// </summary>
        /// <param name="str">暗号化する文字列</param>
        /// <param name="publicKey">公開鍵</param>
        /// <returns>暗号化された文字列</returns>
        public static string Encrypt(string str, string publicKey)
        {
            //文字列をBase64形式の暗号化された文字列に変換する
            RSACryptoServiceProvider rsaCrypto = new RSACryptoServiceProvider();
            //公開鍵を指定
            rsaCrypto.FromXmlString(publicKey);
            //暗号化する文字列をバイト配列に変換（UTF-8を使う）
            byte[] bytesPlainText = Encoding.UTF8.GetBytes(str);
            //公開鍵を使って、文字列を暗号化
            byte[] bytesCypherText = rsaCrypto.Encrypt(bytesPlainText, false);
            // PKCS#1 v1.5 padding limits the plaintext to the key size in bytes minus 11. With a
            // 1024-bit key that is at most 117 UTF-8 bytes, about 39 Japanese characters, and
            // longer text throws.
            return Convert.ToBase64String(bytesCypherText);
        }

        /// <summary>
        /// 指定した秘密鍵を使って、暗号化された文字列を複号化する
        /// </summary>
        /// <param name="str">暗号化された文字列（Base64形式であること）</param>
        /// <param name="privateKey">秘密鍵</param>
        /// <returns>復号化した文字列</returns>
        public static string Decrypt(string str, string privateKey)
        {
            //暗号化された文字列をBase64形式から復元し、文字列に戻す
            RSACryptoServiceProvider rsaCrypto = new RSACryptoServiceProvider();
            //秘密鍵を指定
            rsaCrypto.FromXmlString(privateKey);
            //Base64形式から暗号化された文字列に戻し、バイト配列に変換する
            byte[] bytesCypherText = Convert.FromBase64String(str);
            //秘密鍵を使って、文字列を複号化
            byte[] bytesPlainText = rsaCrypto.Decrypt(bytesCypherText, false);
            //復号化されたバイト配列を文字列に戻す
            return Encoding.UTF8.GetString(bytesPlainText);
        }
       
        
    }
}
