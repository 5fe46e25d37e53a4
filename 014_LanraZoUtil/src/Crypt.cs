/*
 * Encrypts strings with TripleDES under a key derived from a shared secret and a fresh random
 * salt, and reverses it. Encrypt gets the salt and key from GetSecret, which draws from the
 * cryptographic RNG through NextInt. It outputs one array: a salt-length byte, then the salt, then
 * the ciphertext. Decrypt reads that header back to derive the same key. The IV is computed once
 * per instance from the secret, and the Base64 methods wrap the byte versions for text.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace LanraZo.Util
{
   public class Crypt
   {
      private string SSecret;
      private byte[] BSecret;
      /// <summary>
      /// SHA-1 hash of the secret, used as the IV by both Encrypt and Decrypt, so instances built
      /// with the same secret agree on it.
      /// </summary>
      private byte[] BIV;
      private RandomNumberGenerator Rng;

      public Crypt(string secret)
      {
         if (secret == null)
         {
            throw new ArgumentNullException("secret");
         }

         if (secret.Length == 0)
         {
            throw new ArgumentException("Empty secret string", "secret");
         }

         SSecret = secret;
         SHA1CryptoServiceProvider sha = new SHA1CryptoServiceProvider();
         ASCIIEncoding enc = new ASCIIEncoding();
         BSecret = enc.GetBytes(secret);
         BIV = sha.ComputeHash(BSecret);

         Rng = RandomNumberGenerator.Create();
      }

      public string EncryptToBase64(string clearText)
      {
         if (clearText == null)
         {
            throw new ArgumentNullException("clearText");
         }

         if (clearText.Length == 0)
         {
            throw new ArgumentException("Cleartext is zero length", "clearText");
         }

         return Convert.ToBase64String(Encrypt(clearText));
      }

      public string DecryptFromBase64(string cipherText)
      {
         if (cipherText == null)
         {
            throw new ArgumentNullException("cipherText");
         }

         if (cipherText.Length == 0)
         {
            throw new ArgumentException("Ciphertext is zero length", "cipherText");
         }

         return Decrypt(Convert.FromBase64String(cipherText));
      }

      public byte[] Encrypt(string clearText)
      {
         byte[] passSecret = new byte[16];
         if (clearText == null)
         {
            throw new ArgumentNullException("clearText");
         }

         if (clearText.Length == 0)
         {
            throw new ArgumentException("Cleartext is zero length", "clearText");
         }

         TripleDESCryptoServiceProvider tdc = new TripleDESCryptoServiceProvider();

         MemoryStream ms = new MemoryStream();
         // Fills passSecret with the 16-byte key derived from the secret and a new salt; the salt
         // is returned so it can be stored in the output.
         byte[] saltData = GetSecret(passSecret);
         CryptoStream cs = new CryptoStream(ms, tdc.CreateEncryptor(passSecret, BIV), CryptoStreamMode.Write);
         byte[] clearBytes = Encoding.UTF8.GetBytes(clearText);

         // Rounds the length up to a multiple of tdc.BlockSize, which TripleDES reports in bits
         // (64), and leaves the gap as zero bytes. For example, 10 UTF-8 bytes get 54 zeros, for
         // 64 in all.
         int padLength = (int)Math.Floor((decimal)(clearBytes.Length + (tdc.BlockSize - 1)) / tdc.BlockSize) * tdc.BlockSize - clearBytes.Length;

         byte[] paddedClearBytes = new byte[clearBytes.Length + padLength];
         Array.Copy(clearBytes, 0, paddedClearBytes, 0, clearBytes.Length);
         // Encryption must be word or double word aligned
         cs.Write(paddedClearBytes, 0, paddedClearBytes.Length);
         cs.FlushFinalBlock();
         int copyLength = (int)ms.Position;
         // Byte 0 holds the salt length, which is at most 27 and so fits in one byte. The salt
         // follows it, then the ciphertext.
         byte[] cryptoData = new byte[1 + saltData.Length + copyLength];
         cryptoData[0] = (byte)saltData.Length;
         saltData.CopyTo(cryptoData, 1);
         ms.ToArray().CopyTo(cryptoData, 1 + saltData.Length);
         cs.Close();
         return cryptoData;
      }

      public string Decrypt(byte[] cipherText)
      {
         byte[] passSecret = new byte[16];

         if (cipherText == null)
         {
            throw new ArgumentNullException("cipherText");
         }

         if (cipherText.Length == 0)
         {
            throw new ArgumentException("Empty cipher text", "cipherText");
         }

         TripleDESCryptoServiceProvider tdc = new TripleDESCryptoServiceProvider();
         MemoryStream ms = new MemoryStream();
         int saltLength = (int)cipherText[0];
         byte[] saltData = new byte[saltLength];
         Array.Copy(cipherText, 1, saltData, 0, saltLength);
         // The same secret and stored salt give the same 16 key bytes that Encrypt used.
         PasswordDeriveBytes derive = new PasswordDeriveBytes(SSecret, saltData);
         CryptoStream cs = new CryptoStream(ms, tdc.CreateDecryptor(derive.GetBytes(16), BIV), CryptoStreamMode.Write);
         cs.Write(cipherText, saltLength + 1, cipherText.Length - saltLength - 1);
         // Scans back from the end until a non-zero byte is found. ReadByte leaves Position just
         // past that byte, so Position is the text length with the zero padding removed. Zero
         // bytes at the end of the original text are dropped as well.
         int index = 1;
         do
         {
            ms.Position = ms.Length - index++;
         } while (ms.ReadByte() == (byte)0);

         string plainText = Encoding.UTF8.GetString(ms.GetBuffer(), 0, (int)ms.Position);
         cs.Close();
         return plainText;
      }

      private byte[] GetSecret(byte[] psecret)
      {
         StringBuilder newSecret = new StringBuilder(10);
         ASCIIEncoding enc = new ASCIIEncoding();
         byte[] aByte = enc.GetBytes("a");

         // Makes five to nine entries. Each is the decimal code of a letter from 98 to 122, two or
         // three digits long, so the salt is 10 to 27 ASCII digits; for example, 98 then 115 gives
         // "98115".
         int saltLength = NextInt(5, 10);
         for (int i = 1; i <= saltLength; i++)
         {
            newSecret.Append(Convert.ToString(aByte[0] + NextInt(1, 26)));
         }

         byte[] saltData = enc.GetBytes(newSecret.ToString());

         PasswordDeriveBytes pass = new PasswordDeriveBytes(SSecret, saltData);
         pass.GetBytes(16).CopyTo(psecret, 0);
         return saltData;
      }

      private int NextInt(int minValue, int maxValue)
      {
         // Returns a value in [minValue, maxValue). Draws at or above limit, the largest multiple
         // of range within uint, are redrawn so the modulo is unbiased. For a range of 5, only
         // uint.MaxValue is rejected.
         uint range = (uint)(maxValue - minValue);
         uint limit = uint.MaxValue - (uint.MaxValue % range);
         byte[] buffer = new byte[4];
         uint value;
         do
         {
            Rng.GetBytes(buffer);
            value = BitConverter.ToUInt32(buffer, 0);
         } while (value >= limit);

         return minValue + (int)(value % range);
      }
   }
}
