using System;
using System.Configuration;
using System.Security.Cryptography;
using System.Text;

namespace NORNEREN.Common_Code
{
    /// <summary>
    /// Reading and comparing the personnel password stored in the database.
    ///
    /// Key: AppSettings["PersonnelPassword.EncryptionKey"], a base64 AES-256 key. When it is
    /// unset or malformed nothing can be decrypted.
    ///
    /// Storage: the fixed "ENC1:" prefix followed by base64(16-byte IV + AES-CBC(plain, UTF8)),
    /// so a protected row can be told apart from legacy plain text.
    /// </summary>
    public static class PersonnelPasswordProtection
    {
        // fixed marker for a protected value - lets a plain-text row be recognised as such
        // rather than decryption being attempted on it
        private const string Prefix = "ENC1:";

        /// <summary>True when the stored value is already in the wrapped form</summary>
        public static bool IsProtected(string storedValue)
        {
            return storedValue != null && storedValue.StartsWith(Prefix, StringComparison.Ordinal);
        }

        /// <summary>
        /// The encryption key, or null when none is configured.
        /// </summary>
        private static byte[] GetKeyOrNull()
        {
            try
            {
                string encoded = ConfigurationManager.AppSettings["PersonnelPassword.EncryptionKey"];
                if (string.IsNullOrEmpty(encoded))
                {
                    return null;
                }
                // FromBase64String throws on bad text; the catch below turns that into no key.
                byte[] key = Convert.FromBase64String(encoded);
                // AES-256 requires exactly 32 bytes; anything else is a misconfiguration
                return key.Length == 32 ? key : null;
            }
            catch
            {
                // a malformed key string is treated exactly like no key at all, so a login
                // does not fail outright over a mistake in one config value
                return null;
            }
        }

        /// <summary>
        /// The plain-text password for a stored value - decrypted when it carries the prefix,
        /// otherwise returned unchanged. A protected value that cannot be decrypted is
        /// returned as stored.
        /// </summary>
        public static string Reveal(string storedValue)
        {
            if (!IsProtected(storedValue))
            {
                // A plain-text row, or null, comes back unchanged, since only the prefix marks an
                // encrypted value.
                return storedValue;
            }

            string revealed;
            if (!TryDecrypt(storedValue, out revealed))
            {
                // protected but undecryptable here - there is no plain text to reveal, so the
                // raw stored value is the only thing worth showing
                return storedValue;
            }
            return revealed;
        }

        /// <summary>
        /// True when the supplied (plain-text) password matches what's stored, whether or not the
        /// stored value is protected. Exact and case-sensitive.
        ///
        /// An undecryptable value is never equal to anything, including an empty string.
        /// </summary>
        public static bool Matches(string storedValue, string suppliedPassword)
        {
            return Equals(storedValue, suppliedPassword, StringComparison.Ordinal);
        }

        /// <summary>
        /// True when the supplied password matches what's stored, ignoring case.
        /// </summary>
        public static bool MatchesIgnoreCase(string storedValue, string suppliedPassword)
        {
            return Equals(storedValue, suppliedPassword, StringComparison.OrdinalIgnoreCase);
        }

        private static bool Equals(string storedValue, string suppliedPassword, StringComparison comparison)
        {
            string supplied = suppliedPassword ?? string.Empty;
            if (!IsProtected(storedValue))
            {
                // Null on either side is compared as empty, so a null stored value matches an
                // empty supplied password.
                return string.Equals(storedValue ?? string.Empty, supplied, comparison);
            }

            string revealed;
            if (!TryDecrypt(storedValue, out revealed))
            {
                // An undecryptable value never matches, so a wrong or missing key fails every
                // protected login rather than letting any through.
                return false;
            }
            return string.Equals(revealed ?? string.Empty, supplied, comparison);
        }

        /// <summary>
        /// Decrypts a protected value. Returns false (rather than throwing) when there is no key
        /// configured or the bytes are corrupt - corrupt includes "written under a different key".
        /// </summary>
        private static bool TryDecrypt(string storedValue, out string plainText)
        {
            plainText = null;

            byte[] key = GetKeyOrNull();
            if (key == null)
            {
                return false;
            }

            try
            {
                // The text after the prefix is base64 of the IV followed by the ciphertext; a bad
                // base64 string is caught below.
                byte[] combined = Convert.FromBase64String(storedValue.Substring(Prefix.Length));

                using (Aes aes = Aes.Create())
                {
                    aes.Key = key;

                    int ivLength = aes.BlockSize / 8; // 16 bytes for AES
                    byte[] iv = new byte[ivLength];
                    // At least one byte past the 16-byte IV is required; anything shorter is
                    // rejected before AES sees it.
                    if (combined.Length <= ivLength)
                    {
                        return false;
                    }
                    Buffer.BlockCopy(combined, 0, iv, 0, ivLength);
                    aes.IV = iv;

                    using (ICryptoTransform decryptor = aes.CreateDecryptor())
                    {
                        // Decryption starts after the IV, and the default PKCS7 padding check
                        // throws on a wrong key or damaged data, which the catch turns into false.
                        byte[] plain = decryptor.TransformFinalBlock(combined, ivLength, combined.Length - ivLength);
                        plainText = Encoding.UTF8.GetString(plain);
                        return true;
                    }
                }
            }
            catch
            {
                // undecryptable data is expected and handled deliberately (swallowed, not rethrown)
                return false;
            }
        }
    }
}
