using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace MapTiles
{
    /// <summary>
    /// The encoding of the .mrf georeference file: AES-CBC with a key derived (SHA-256) from the given key text,
    /// a random IV written ahead of the cipher text, the whole as Base64 (ASCII, as BinaryWriter stores it).
    /// Without a key text the format's own key is used (it protects the per-file key stored first in the file).
    /// </summary>
    public class CryptographyManager
    {
        const string FormatKey = "MapTiles.mrf/georef-v1";

        public string Encrypt(string text) { return Encrypt(text, FormatKey); }
        public string Decrypt(string text) { return Decrypt(text, FormatKey); }

        static byte[] KeyOf(string key)
        {
            using (var sha = SHA256.Create())
                return sha.ComputeHash(Encoding.UTF8.GetBytes(key));
        }

        public string Encrypt(string text, string key)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = KeyOf(key);
                aes.GenerateIV();
                byte[] plain = Encoding.UTF8.GetBytes(text);
                using (var ms = new MemoryStream())
                {
                    ms.Write(aes.IV, 0, aes.IV.Length);
                    using (var cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write))
                        cs.Write(plain, 0, plain.Length);
                    return Convert.ToBase64String(ms.ToArray());
                }
            }
        }

        public string Decrypt(string text, string key)
        {
            byte[] data = Convert.FromBase64String(text);
            using (var aes = Aes.Create())
            {
                aes.Key = KeyOf(key);
                byte[] iv = new byte[aes.BlockSize / 8];
                Array.Copy(data, iv, iv.Length);
                aes.IV = iv;
                using (var ms = new MemoryStream(data, iv.Length, data.Length - iv.Length))
                using (var cs = new CryptoStream(ms, aes.CreateDecryptor(), CryptoStreamMode.Read))
                using (var r = new StreamReader(cs, Encoding.UTF8))
                    return r.ReadToEnd();
            }
        }
    }
}
