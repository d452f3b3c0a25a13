/*
 * Checks ZaltefenEncryption through its public calls. It runs an encrypt and decrypt round trip
 * with FIPS off and then on, where the switch is a registry value the test writes and removes. It
 * also covers the results for input that is not Base64, is not whole blocks or is empty, and
 * Base64 and XML escaping round trips.
 */
using Xunit;

namespace ElriBex.Tests
{
    public class EncryptionTests
    {
        /// <summary>
        /// Written under HKEY_CURRENT_USER in these tests. The assertions expect CheckUseFIPS to
        /// follow its Enabled value there.
        /// </summary>
        private const string FipsKey = @"SYSTEM\CurrentControlSet\Control\Lsa\FipsAlgorithmPolicy";

        [Fact]
        public void EncryptsAndDecryptsWithAesAndWithFips()
        {
            // Deleted first so a value left behind by an earlier failed run cannot switch FIPS on.
            ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, FipsKey, "Enabled");
            Assert.False(ZaltefenEncryption.CheckUseFIPS());
            string aes = ZaltefenEncryption.EncryptString("secret text");
            Assert.NotEqual("secret text", aes);
            Assert.Equal("secret text", ZaltefenEncryption.DecryptString(aes));
            // A different salt must give different cipher text for the same plain text.
            Assert.NotEqual(aes, ZaltefenEncryption.EncryptString("secret text", "other salt"));

            ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, FipsKey, "Enabled", "1", Microsoft.Win32.RegistryValueKind.String, true);
            // The finally block removes the value even when an assertion fails, so later runs
            // start with FIPS off.
            try
            {
                Assert.True(ZaltefenEncryption.CheckUseFIPS());
                string fips = ZaltefenEncryption.EncryptString("secret text");
                Assert.NotEqual(aes, fips);
                Assert.Equal("secret text", ZaltefenEncryption.DecryptString(fips));
            }
            finally
            {
                ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, FipsKey, "Enabled");
            }
        }

        [Fact]
        public void DecryptRejectsInputThatIsNotBase64OrNotWholeBlocks()
        {
            Assert.Equal(string.Empty, ZaltefenEncryption.DecryptString("not base64!"));
            // "abc" encodes to three bytes, not a whole cipher block, so decryption must return an
            // empty string rather than throw.
            Assert.Equal(string.Empty, ZaltefenEncryption.DecryptString(ZaltefenEncryption.EncodeToBase64("abc")));
            // Empty plain text gives null rather than an empty string.
            Assert.Null(ZaltefenEncryption.EncryptString(""));
        }

        [Fact]
        public void EncodesBase64AndXmlSafeText()
        {
            string encoded = ZaltefenEncryption.EncodeToBase64("héllo <world>");
            Assert.Equal("héllo <world>", ZaltefenEncryption.DecodeFromBase64(encoded));
            // Text that is not Base64 decodes to null here, whereas DecryptString gives an empty
            // string for such input.
            Assert.Null(ZaltefenEncryption.DecodeFromBase64("%%%"));

            string safe = ZaltefenEncryption.ConvertToXMLSafeString("a & b <c> \"d\" 'e'");
            Assert.Equal("a &amp; b &lt;c&gt; &quot;d&quot; &apos;e&apos;", safe);
            Assert.Equal("a & b <c> \"d\" 'e'", ZaltefenEncryption.ConvertFromXMLSafeString(safe));
        }
    }
}
