/*
 * Encrypt turns a text into Base64 ciphertext and Decrypt reverses it. Both go through the byte
 * methods, which build a fresh provider on each call from the same configured key, so a text
 * decrypts only under the key it was encrypted with.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace AutoDCR.SWC.Global
{
    // Symmetric encryption of short texts (TripleDES, key from the Web.config setting EncryptionKey).
    public static class EncryptDecrypt
    {
        private static TripleDESCryptoServiceProvider Provider()
        {
            TripleDESCryptoServiceProvider des = new TripleDESCryptoServiceProvider();
            using (MD5 md5 = MD5.Create())
                des.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(Config.GetConfigAPPValue("EncryptionKey")));
            des.Mode = CipherMode.ECB;
            // PKCS7 pads to the 8-byte block: a 5-byte text encrypts to 8 bytes, an 8-byte text to
            // 16.
            des.Padding = PaddingMode.PKCS7;
            return des;
        }

        public static byte[] EncryptBytes(string text)
        {
            using (TripleDESCryptoServiceProvider des = Provider())
            {
                byte[] data = Encoding.UTF8.GetBytes(text);
                return des.CreateEncryptor().TransformFinalBlock(data, 0, data.Length);
            }
        }

        public static string DecryptBytes(byte[] data)
        {
            using (TripleDESCryptoServiceProvider des = Provider())
                return Encoding.UTF8.GetString(des.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
        }

        public static string Encrypt(string text)
        {
            return Convert.ToBase64String(EncryptBytes(text));
        }

        public static string Decrypt(string text)
        {
            // Input that is not valid Base64 throws FormatException before decryption starts.
            return DecryptBytes(Convert.FromBase64String(text));
        }
    }
}
