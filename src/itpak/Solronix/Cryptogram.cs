/*
 * Encrypts and decrypts strings with AES, deriving both key and IV from a fixed password and a
 * salt through Rfc2898DeriveBytes (PBKDF2). Callers either pass a salt string, converted to bytes
 * by StrToBinary, or use the overloads with the built-in salt. Text encrypted with one salt
 * decrypts only with the same salt. Ciphertext travels as Base64, and a cryptographic failure
 * during decryption yields an empty string instead of an exception.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace itpak.Solronix
{
    public class Cryptogram
    {
        private const string SOLT = "0000000000000000";
        private const string CRYPT_PASSWORD = "CRYPT_PASSWORD_PLACEHOLDER";

        /// <summary>
        /// Solt作成
        /// </summary>
        /// <returns>Solt</returns>
        public static string CreateSolt()
        {
            // 8 random bytes become a 16-character uppercase hex string: BitConverter gives
            // "0A-FF-…" and the dashes are removed, leaving "0AFF…".
            byte[] buf = new byte[8];
            using (RNGCryptoServiceProvider rng = new RNGCryptoServiceProvider())
            {
                rng.GetBytes(buf);
            }
            return BitConverter.ToString(buf).Replace("-", "");
        }

        /// <summary>
        /// 文字の暗号化
        /// </summary>
        /// <param name="src">元の文字</param>
        /// <returns>暗号化した文字</returns>
        public static string EncryptString(string src)
        {
            return EncryptString(src, SOLT);
        }

        /// <summary>
        /// 文字の暗号化
        /// </summary>
        /// <param name="src">元の文字</param>
        /// <param name="solt">暗号化するためのSOLT</param>
        /// <returns>暗号化した文字</returns>
        public static string EncryptString(string src, string solt)
        {
            using (AesCryptoServiceProvider crypto = new AesCryptoServiceProvider())
            {
                byte[] byteSolt = CommonModuleHelper.StrToBinary(solt);
                // Key and IV are read in sequence from the same derivation stream: first KeySize/8
                // bytes (32 for the default 256-bit AES key), then BlockSize/8 = 16. DecryptString
                // must repeat this exact order to get the same values.
                Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(CRYPT_PASSWORD, byteSolt);
                crypto.Key = deriveBytes.GetBytes(crypto.KeySize / 8);
                crypto.IV = deriveBytes.GetBytes(crypto.BlockSize / 8);
                return Convert.ToBase64String(EncryptStringToBytes(src, crypto.CreateEncryptor()));
            }
        }

        /// <summary>
        /// 暗号化された文字を復号
        /// </summary>
        /// <param name="entryptedString">暗号化された文字</param>
        /// <returns>復号した文字</returns>
        public static string DecryptString(string entryptedString)
        {
            return DecryptString(entryptedString, SOLT);
        }

        /// <summary>
        /// 暗号化された文字を復号
        /// </summary>
        /// <param name="entryptedString">暗号化された文字</param>
        /// <param name="solt"></param>
        /// <returns>復号した文字</returns>
        public static string DecryptString(string entryptedString, string solt)
        {
            string decryptoString = string.Empty;
            try
            {
                using (AesCryptoServiceProvider crypto = new AesCryptoServiceProvider())
                {
                    byte[] byteSolt = CommonModuleHelper.StrToBinary(solt);
                    Rfc2898DeriveBytes deriveBytes = new Rfc2898DeriveBytes(CRYPT_PASSWORD, byteSolt);
                    crypto.Key = deriveBytes.GetBytes(crypto.KeySize / 8);
                    crypto.IV = deriveBytes.GetBytes(crypto.BlockSize / 8);
                    // Only CryptographicException is caught, e.g. bad padding from a wrong salt; a
                    // string that is not Base64 makes Convert.FromBase64String throw
                    // FormatException to the caller.
                    decryptoString = DecryptStringFromBytes(Convert.FromBase64String(entryptedString), crypto.CreateDecryptor());
                }
            }
            catch (CryptographicException)
            {
                // On failure the empty string set above is returned.
                Console.WriteLine("復号化に失敗しました");
            }
            return decryptoString;
        }

        /// <summary>
        /// 文字列を暗号化してbyte配列にする
        /// </summary>
        /// <param name="plainText">暗号化する文字</param>
        /// <param name="encryptor">暗号化</param>
        /// <returns>暗号化されたデータ</returns>
        private static byte[] EncryptStringToBytes(string plainText, ICryptoTransform encryptor)
        {
            using (MemoryStream memoryStream = new MemoryStream())
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, encryptor, CryptoStreamMode.Write))
                {
                    using (StreamWriter streamWriter = new StreamWriter(cryptoStream))
                    {
                        streamWriter.Write(plainText);
                    }
                    return memoryStream.ToArray();
                }
            }
        }

        /// <summary>
        /// byte配列を復号して文字列に戻す
        /// </summary>
        /// <param name="cipherText">暗号化されたバイトデータ</param>
        /// <param name="decryptor">復号情報</param>
        /// <returns>復号した文字列</returns>
        private static string DecryptStringFromBytes(byte[] cipherText, ICryptoTransform decryptor)
        {
            string plaintext = null;
            using (MemoryStream memoryStream = new MemoryStream(cipherText))
            {
                using (CryptoStream cryptoStream = new CryptoStream(memoryStream, decryptor, CryptoStreamMode.Read))
                {
                    using (StreamReader streamReader = new StreamReader(cryptoStream))
                    {
                        // StreamReader defaults to UTF-8, matching the StreamWriter used in
                        // EncryptStringToBytes, so the text round-trips.
                        plaintext = streamReader.ReadToEnd();
                    }
                }
            }
            return plaintext;
        }

    }
}
