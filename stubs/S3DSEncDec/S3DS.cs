// Stand-in for the proprietary S3DSEncDec library (not served by any registry).
// The callers need: DecryptData(EncryptData(s)) == s, printable output, and DecryptData throwing
// on text it did not produce (they then keep the value as plain text). AES-256-CBC with a random
// IV and an HMAC-SHA256 tag, Base64 encoded. Values made by the original library do not decrypt.
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace S3DSEncDec
{
    public class S3DS
    {
        static readonly byte[] EncKey, MacKey;

        static S3DS()
        {
            using (var sha = SHA512.Create())
            {
                byte[] k = sha.ComputeHash(Encoding.UTF8.GetBytes("S3DSEncDec stand-in key"));
                EncKey = new byte[32]; MacKey = new byte[32];
                Buffer.BlockCopy(k, 0, EncKey, 0, 32);
                Buffer.BlockCopy(k, 32, MacKey, 0, 32);
            }
        }

        public string EncryptData(string plainText)
        {
            using (var aes = Aes.Create())
            {
                aes.Key = EncKey;
                aes.GenerateIV();
                byte[] data = Encoding.UTF8.GetBytes(plainText ?? "");
                byte[] cipher;
                using (var enc = aes.CreateEncryptor()) cipher = enc.TransformFinalBlock(data, 0, data.Length);
                var ms = new MemoryStream();
                ms.Write(aes.IV, 0, 16);
                ms.Write(cipher, 0, cipher.Length);
                byte[] body = ms.ToArray();
                byte[] tag;
                using (var mac = new HMACSHA256(MacKey)) tag = mac.ComputeHash(body);
                ms.Write(tag, 0, tag.Length);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public string DecryptData(string cipherText)
        {
            byte[] all = Convert.FromBase64String(cipherText ?? "");
            if (all.Length < 16 + 16 + 32)
                throw new CryptographicException("Not an S3DS value.");
            int bodyLen = all.Length - 32;
            byte[] tag;
            using (var mac = new HMACSHA256(MacKey)) tag = mac.ComputeHash(all, 0, bodyLen);
            int diff = 0;
            for (int i = 0; i < 32; i++) diff |= tag[i] ^ all[bodyLen + i];
            if (diff != 0)
                throw new CryptographicException("Not an S3DS value.");
            using (var aes = Aes.Create())
            {
                aes.Key = EncKey;
                byte[] iv = new byte[16];
                Buffer.BlockCopy(all, 0, iv, 0, 16);
                aes.IV = iv;
                using (var dec = aes.CreateDecryptor())
                    return Encoding.UTF8.GetString(dec.TransformFinalBlock(all, 16, bodyLen - 16));
            }
        }
    }
}
