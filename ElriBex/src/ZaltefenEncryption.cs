/*
 * Encrypts and decrypts strings to base64, choosing one of two ciphers per call from the system
 * FIPS policy read by CheckUseFIPS. When the policy is enabled it uses TripleDES in ECB mode with
 * the fixed KEY; otherwise it uses AES with key and IV derived from PASS and a salt. With the
 * policy off, decryption tries AES first and falls back to TripleDES, so data written under either
 * setting stays readable. Failures are logged and never thrown. Also holds plain base64 and
 * XML-entity conversion helpers.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Xml;

namespace ElriBex
{
    public class ZaltefenEncryption
    {
        /// <summary>
        /// Used as UTF-8 bytes for the TripleDES key in both directions. TripleDES accepts only 16-
        /// or 24-byte keys, so a change must keep that byte length or every FIPS encrypt and
        /// decrypt falls into its catch.
        /// </summary>
        private const string KEY = "REPLACE_WITH_24CHAR_KEY!";
        /// <summary>
        /// Password for Rfc2898DeriveBytes; changing it, or SALT, leaves earlier AES output
        /// unreadable.
        /// </summary>
        private const string PASS = "REPLACE_WITH_PASSPHRASE";
        private const string SALT = "REPLACE_WITH_SALT";

        /// <summary>
        /// Reads the registry value on every call, so each encrypt or decrypt follows the current
        /// policy. A missing, empty or unparsable value counts as disabled.
        /// </summary>
        public static bool CheckUseFIPS()
        {
            string fipsResult = ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, "SYSTEM\\CurrentControlSet\\Control\\Lsa\\FipsAlgorithmPolicy", "Enabled");

            if (string.IsNullOrEmpty(fipsResult))
            {   //Key doesn't exist, don't use fips
                return false;
            }
            else
            {
                bool isFipsEnabled = false;
                if (!CalviRioExtendedFunctionality.TryParseBool(fipsResult, out isFipsEnabled))
                {
                    return false;
                }

                return isFipsEnabled;
            }
        }

        /// <summary>
        /// Uses SALT, so its output must be read back with DecryptString(string) or with the same
        /// salt.
        /// </summary>
        public static string EncryptString(string plainText) { return EncryptString(plainText, SALT); }

        /// <summary>
        /// Null or empty input returns null. On any cipher error the plain text itself is returned,
        /// so callers can't tell from the result alone whether encryption happened.
        /// </summary>
        public static string EncryptString(string plainText, string salt)
        {
            if (string.IsNullOrEmpty(plainText))
            {
                return null;
            }

            string returnString = plainText;

            byte[] plainTextBytes = System.Text.Encoding.UTF8.GetBytes(plainText);

            if (CheckUseFIPS())
            {
                try
                {
                    byte[] keyArray = System.Text.Encoding.UTF8.GetBytes(KEY);

                    using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
                    {
                        tdes.Key = keyArray;
                        // This branch ignores salt. ECB takes no IV, so output depends only on KEY
                        // and the input bytes. PKCS7 pads to the 8-byte block: 5 bytes become 8,
                        // and 8 bytes become 16.
                        tdes.Mode = CipherMode.ECB;
                        tdes.Padding = PaddingMode.PKCS7;

                        ICryptoTransform cTransform = tdes.CreateEncryptor();
                        byte[] encrypted = cTransform.TransformFinalBlock(plainTextBytes, 0, plainTextBytes.Length);
                        tdes.Clear();

                        returnString = Convert.ToBase64String(encrypted, 0, encrypted.Length);
                    }
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("Unable to encrypt string with FIPS-compliance. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                }
            }
            else
            {
                try
                {
                    // Rfc2898DeriveBytes rejects salts shorter than 8 bytes; that lands in the
                    // catch and the plain text is returned.
                    byte[] saltArray = System.Text.Encoding.UTF8.GetBytes(salt);

                    using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(PASS, saltArray, 1000))
                    {
                        using (AesManaged aes = new AesManaged())
                        {

                            // AesManaged's largest legal sizes, a 128-bit block and a 256-bit key,
                            // give a 32-byte key and a 16-byte IV. They are drawn in that order
                            // from one derive stream, and DecryptWithAES must draw them in the
                            // same order.
                            aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
                            aes.KeySize = aes.LegalKeySizes[0].MaxSize;

                            aes.Key = key.GetBytes(aes.KeySize / 8);
                            aes.IV = key.GetBytes(aes.BlockSize / 8);

                            ICryptoTransform encryptor = aes.CreateEncryptor();

                            using (MemoryStream ms = new MemoryStream())
                            {
                                // Closing the CryptoStream writes the final padded block into ms,
                                // and ToArray still works afterwards. Output is a multiple of 16
                                // bytes: 5 bytes of plain text become 16 bytes, or 24 base64
                                // characters.
                                using (CryptoStream cs = new CryptoStream(ms, encryptor, CryptoStreamMode.Write))
                                {
                                    cs.Write(plainTextBytes, 0, plainTextBytes.Length);
                                    cs.Flush();
                                    cs.Close();
                                }

                                byte[] encryptedBytes = ms.ToArray();
                                returnString = Convert.ToBase64String(encryptedBytes);

                                ms.Close();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    ZaltefenCommonLogger.WriteLine("Unable to encrypt string. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                }
            }

            return returnString;
        }

        public static string DecryptString(string encryptedString) { return DecryptString(encryptedString, SALT); }
        /// <summary>
        /// Null or empty input returns null. Input that isn't base64, or whose byte length isn't a
        /// multiple of 8, returns an empty string. A failed decryption returns the input unchanged.
        /// </summary>
        public static string DecryptString(string encryptedString, string salt)
        {
            if (string.IsNullOrEmpty(encryptedString))
            {
                return null;
            }

            byte[] encryptedBytes = null;
            try
            {
                encryptedBytes = System.Convert.FromBase64String(encryptedString);
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to decrypt string. Encrypted string not base64. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                return string.Empty;
            }
            // Both ciphers emit whole blocks, 8 bytes for TripleDES and 16 for AES, so any output
            // of EncryptString passes this test.
            if (encryptedBytes.Length % 8 != 0)
            {
                ZaltefenCommonLogger.WriteLine("Unable to decrypt string. Length not divisible by 8. Length: " + encryptedBytes.Length.ToString(), ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
                return string.Empty;
            }

            string returnString = encryptedString;

            // With the policy on, only TripleDES is tried; with it off, AES comes first and
            // TripleDES reads data written while the policy was on.
            if (CheckUseFIPS())
            {
                string decryptedString = DecryptWithFIPS(encryptedBytes);
                // An empty result counts as failure; EncryptString never encrypts an empty string,
                // so no real value is lost this way.
                if (!string.IsNullOrEmpty(decryptedString))
                {
                    returnString = decryptedString;
                }
            }
            else
            {
                string decryptedString = DecryptWithAES(encryptedBytes, salt);
                if (!string.IsNullOrEmpty(decryptedString))
                {
                    returnString = decryptedString;
                }
                else
                {   //For some reason, this might have been encrypted using FIPS, so check that decryption too
                    decryptedString = DecryptWithFIPS(encryptedBytes);
                    if (!string.IsNullOrEmpty(decryptedString))
                    {
                        returnString = decryptedString;
                    }
                }
            }

            return returnString;
        }

        /// <summary>
        /// Returns null on any failure, including the padding error that a wrong key or salt
        /// usually raises when the stream closes.
        /// </summary>
        private static string DecryptWithAES(byte[] encryptedBytes, string salt)
        {
            string returnString = null;

            byte[] saltArray = System.Text.Encoding.UTF8.GetBytes(salt);

            try
            {
                // The two-argument constructor uses the default of 1000 iterations, matching the
                // explicit count in EncryptString.
                using (Rfc2898DeriveBytes key = new Rfc2898DeriveBytes(PASS, saltArray))
                {
                    using (AesManaged aes = new AesManaged())
                    {
                        aes.BlockSize = aes.LegalBlockSizes[0].MaxSize;
                        aes.KeySize = aes.LegalKeySizes[0].MaxSize;

                        aes.Key = key.GetBytes(aes.KeySize / 8);
                        aes.IV = key.GetBytes(aes.BlockSize / 8);

                        ICryptoTransform decryptor = aes.CreateDecryptor();

                        using (MemoryStream ms = new MemoryStream())
                        {
                            using (CryptoStream cs = new CryptoStream(ms, decryptor, CryptoStreamMode.Write))
                            {
                                cs.Write(encryptedBytes, 0, encryptedBytes.Length);
                                cs.Flush();
                                cs.Close();
                            }

                            byte[] decryptedBytes = ms.ToArray();

                            returnString = System.Text.Encoding.UTF8.GetString(decryptedBytes, 0, decryptedBytes.Length);
                            ms.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to decrypt string. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }
            return returnString;
        }

        /// <summary>
        /// Same KEY, mode and padding as the FIPS branch of EncryptString; returns null on failure.
        /// </summary>
        private static string DecryptWithFIPS(byte[] encryptedBytes)
        {
            string returnString = null;

            try
            {
                using (TripleDESCryptoServiceProvider tdes = new TripleDESCryptoServiceProvider())
                {
                    tdes.Key = System.Text.Encoding.UTF8.GetBytes(KEY);
                    tdes.Mode = CipherMode.ECB;//Note the mode
                    tdes.Padding = PaddingMode.PKCS7;

                    using (ICryptoTransform cTransform = tdes.CreateDecryptor())
                    {
                        byte[] results = cTransform.TransformFinalBlock(encryptedBytes, 0, encryptedBytes.Length);
                        tdes.Clear();
                        returnString = System.Text.Encoding.UTF8.GetString(results);
                    }
                }
            }
            catch (Exception ex)
            {
                ZaltefenCommonLogger.WriteLine("Unable to decrypt string with FIPS-compliance. Exception: " + ex.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }

            return returnString;
        }

        /// <summary>
        /// UTF-8 bytes to base64 with no catch, so a null value throws from GetBytes.
        /// </summary>
        public static string EncodeToBase64(string value)
        {
            byte[] bValueNormal = System.Text.Encoding.UTF8.GetBytes(value);
            string bValueBase64 = Convert.ToBase64String(bValueNormal);

            return bValueBase64;
        }

        public static string DecodeFromBase64(string value)
        {
            byte[] valueBytes = null;
            return DecodeFromBase64(value, out valueBytes);
        }

        /// <summary>
        /// valueBytes holds the decoded bytes when decoding succeeds. A null or non-base64 value
        /// leaves it null, and null is returned after both attempts have logged.
        /// </summary>
        public static string DecodeFromBase64(string value, out byte[] valueBytes)
        {
            //try UTF8
            valueBytes = null;
            try
            {
                valueBytes = System.Convert.FromBase64String(value);
                string resultUTF8 = System.Text.Encoding.UTF8.GetString(valueBytes);
                return resultUTF8;
            }
            catch (Exception ex1)
            {
                ZaltefenCommonLogger.WriteLine("Unable to decode from UTF8.  Exception: " + ex1.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }

            //then try ASCII
            try
            {
                valueBytes = System.Convert.FromBase64String(value);
                string resultASCII = System.Text.Encoding.ASCII.GetString(valueBytes);
                return resultASCII;
            }
            catch (Exception ex2)
            {
                ZaltefenCommonLogger.WriteLine("Unable to decode from ASCII.  Exception: " + ex2.Message, ZaltefenCommonLogger.ZaltefenCommonLoggingLevel.Production);
            }

            return null;
        }

        /// <summary>
        /// Escapes the five XML special characters, &amp; first so the ampersands of entities added
        /// afterwards aren't escaped again: "a&lt;b" becomes "a&amp;lt;b", not "a&amp;amp;lt;b".
        /// Null or empty input returns null, not an empty string.
        /// </summary>
        public static string ConvertToXMLSafeString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }

            text = text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&apos;");

            return text;
        }

        /// <summary>
        /// Reverses ConvertToXMLSafeString with &amp;amp; last, so "&amp;amp;lt;" yields the
        /// literal "&amp;lt;" rather than "&lt;". Text containing "_x" first passes through
        /// XmlConvert.DecodeName, which turns escapes such as "_x0020_" into a space.
        /// </summary>
        public static string ConvertFromXMLSafeString(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return null;
            }
            if (text.Contains("_x"))
            {
                text = XmlConvert.DecodeName(text);
            }
            text = text.Replace("&lt;", "<").Replace("&gt;", ">").Replace("&quot;", "\"").Replace("&apos;", "'").Replace("&amp;", "&");

            return text;
        }
    }
}
