using System;
using System.Security.Cryptography;

namespace ComputerStore
{
    // The customers' passwords and security answers as they are stored: a salted PBKDF2 (SHA-256) hash,
    // written as "pbkdf2:" + salt + ":" + hash in base64.
    public static class Secret
    {
        private const string Prefix = "pbkdf2:";
        private const int Iterations = 10000;

        // The stored form of a new secret, under a new random salt.
        public static string Hash(string secret)
        {
            byte[] salt = new byte[16];
            using (RandomNumberGenerator random = RandomNumberGenerator.Create())
            {
                random.GetBytes(salt);
            }
            return Hash(secret, salt);
        }

        // The stored form of secret under the salt of stored: equal to stored only when secret is the one stored.
        // A value stored before hashing (without the prefix) is compared as it is.
        public static string Hash(string secret, string stored)
        {
            string[] parts = stored.Split(':');
            if (!stored.StartsWith(Prefix) || parts.Length != 3)
            {
                return secret;
            }
            return Hash(secret, Convert.FromBase64String(parts[1]));
        }

        private static string Hash(string secret, byte[] salt)
        {
            using (Rfc2898DeriveBytes pbkdf2 = new Rfc2898DeriveBytes(secret, salt, Iterations, HashAlgorithmName.SHA256))
            {
                return Prefix + Convert.ToBase64String(salt) + ":" + Convert.ToBase64String(pbkdf2.GetBytes(32));
            }
        }
    }
}
