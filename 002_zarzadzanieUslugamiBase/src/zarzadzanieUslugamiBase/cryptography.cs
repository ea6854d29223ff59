/*
 * Encrypts and decrypts strings with a password, using AES in CBC mode by default. Both directions
 * derive a 256-bit key from the password with Rfc2898DeriveBytes over a fixed salt and iteration
 * count, and both use a fixed initialisation vector. Decrypt therefore only reverses Encrypt while
 * those static settings stay the same. Ciphertext travels as Base64 text, and a failure inside the
 * cipher during decryption yields an empty string instead of an exception.
 */
using System;
using System.Linq;
using System.Text;
using System.Security.Cryptography;
using System.IO;

namespace zarzadzanieUslugamiBase
{
    public static class Cryptography
    {
        /// <summary>
        /// These values must be the same for Encrypt and Decrypt; changing any of them means
        /// earlier ciphertext no longer decrypts to its original text.
        /// </summary>
        private static int _iterations = 2;
        private static int _keySize = 256;

        private static string _hash = "SHA1";
        private static string _salt = "aselrias38490a32";
        private static string _vector = "8947az34awl34kjq";

        public static string Encrypt(string value, string password)
        {
            return Encrypt<AesManaged>(value, password);
        }

        /// <summary>
        /// T may be any SymmetricAlgorithm with a parameterless constructor, but it must accept a
        /// 32-byte key and a 16-byte IV.
        /// </summary>
        public static string Encrypt<T>(string value, string password)
                where T : SymmetricAlgorithm, new()
        {
            byte[] vectorBytes = Encoding.ASCII.GetBytes(_vector);
            byte[] saltBytes = Encoding.ASCII.GetBytes(_salt);
            byte[] valueBytes = Encoding.UTF8.GetBytes(value);

            byte[] encrypted;
            using (T cipher = new T())
            {
                Rfc2898DeriveBytes _passwordBytes =
                    new Rfc2898DeriveBytes(password, saltBytes, _iterations);
                // _keySize / 8 = 256 / 8 = 32 bytes of key material.
                byte[] keyBytes = _passwordBytes.GetBytes(_keySize / 8);

                cipher.Mode = CipherMode.CBC;

                using (ICryptoTransform encryptor = cipher.CreateEncryptor(keyBytes, vectorBytes))
                {
                    using (MemoryStream to = new MemoryStream())
                    {
                        using (CryptoStream writer = new CryptoStream(to, encryptor, CryptoStreamMode.Write))
                        {
                            writer.Write(valueBytes, 0, valueBytes.Length);
                            // FlushFinalBlock writes the padded last block; with the default PKCS7
                            // padding, 5 input bytes become 16 and 16 become 32. ToArray is read
                            // before the streams are disposed.
                            writer.FlushFinalBlock();
                            encrypted = to.ToArray();
                        }
                    }
                }
                cipher.Clear();
            }
            return Convert.ToBase64String(encrypted);
        }

        public static string Decrypt(string value, string password)
        {
            return Decrypt<AesManaged>(value, password);
        }

        public static string Decrypt<T>(string value, string password) where T : SymmetricAlgorithm, new()
        {
            byte[] vectorBytes = Encoding.ASCII.GetBytes(_vector);
            byte[] saltBytes = Encoding.ASCII.GetBytes(_salt);
            // Invalid Base64 throws FormatException here, outside the try, so it reaches the
            // caller instead of becoming an empty string.
            byte[] valueBytes = Convert.FromBase64String(value);

            byte[] decrypted;
            int decryptedByteCount = 0;

            using (T cipher = new T())
            {
                Rfc2898DeriveBytes _passwordBytes = new Rfc2898DeriveBytes(password, saltBytes, _iterations);
                byte[] keyBytes = _passwordBytes.GetBytes(_keySize / 8);

                cipher.Mode = CipherMode.CBC;

                try
                {
                    using (ICryptoTransform decryptor = cipher.CreateDecryptor(keyBytes, vectorBytes))
                    {
                        using (MemoryStream from = new MemoryStream(valueBytes))
                        {
                            using (CryptoStream reader = new CryptoStream(from, decryptor, CryptoStreamMode.Read))
                            {
                                // Padded ciphertext is never shorter than its plaintext, so a
                                // buffer of the ciphertext length is large enough;
                                // decryptedByteCount marks how much of it is text.
                                decrypted = new byte[valueBytes.Length];
                                decryptedByteCount = reader.Read(decrypted, 0, decrypted.Length);
                            }
                        }
                    }
                }
                catch
                {
                    // A wrong password or altered ciphertext usually fails the padding check and
                    // ends here, so an empty result can mean either a failure or an empty original
                    // string.
                    return string.Empty;
                }
                cipher.Clear();
            }
            return Encoding.UTF8.GetString(decrypted, 0, decryptedByteCount);
        }
    }
}
