/*
 * Encrypts a file in place, or decrypts it to another path, with AES keyed from a password through
 * PBKDF2 at 10,000 iterations. Both directions call CreateAes, so the salt stored at the front of
 * the file rebuilds the same key, IV and check bytes. The encrypted layout is 32 salt bytes, then
 * 16 check bytes, then the ciphertext.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;

namespace TCS.WS.Helpers
{
    public class AESEngine
    {
        private const int SaltSize = 32, CheckSize = 16;

        private static Aes CreateAes(string password, byte[] salt, out byte[] check)
        {
            using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(password, salt, 10000))
            {
                Aes aes = Aes.Create();
                // Key, IV and check are read in this order from one derived stream. Reordering
                // these calls would stop existing files from decrypting.
                aes.Key = key.GetBytes(32);
                aes.IV = key.GetBytes(16);
                check = key.GetBytes(CheckSize);
                return aes;
            }
        }

        public static void FileEncrypt(string file, string password)
        {
            byte[] data = File.ReadAllBytes(file);
            byte[] salt = new byte[SaltSize];
            using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
                rng.GetBytes(salt);
            using (Aes aes = CreateAes(password, salt, out byte[] check))
            using (ICryptoTransform enc = aes.CreateEncryptor())
                File.WriteAllBytes(file, salt.Concat(check).Concat(enc.TransformFinalBlock(data, 0, data.Length)).ToArray());
        }

        public static void FileDecrypt(string inputFile, string outputFile, string password)
        {
            byte[] data = File.ReadAllBytes(inputFile);
            using (Aes aes = CreateAes(password, data.Take(SaltSize).ToArray(), out byte[] check))
            {
                // A wrong password yields different check bytes, so it is rejected before any
                // decryption is attempted.
                if (!check.SequenceEqual(data.Skip(SaltSize).Take(CheckSize)))
                    throw new CryptographicException("Password non valida");
                using (ICryptoTransform dec = aes.CreateDecryptor())
                    File.WriteAllBytes(outputFile, dec.TransformFinalBlock(data, SaltSize + CheckSize, data.Length - SaltSize - CheckSize));
            }
        }

        public static void ZeroMemory(IntPtr destination, int length)
        {
            // Overwrites length bytes at destination with zeros copied from a new array.
            Marshal.Copy(new byte[length], 0, destination, length);
        }
    }
}
