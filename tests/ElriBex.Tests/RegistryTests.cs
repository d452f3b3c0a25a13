/*
 * Exercises ZaltefenWindowsRegistry against the live HKEY_CURRENT_USER hive under test keys. It
 * writes string and DWORD values and a nested sub-key, reads through the combined root and checks
 * which hive answered, and lists values with sub-keys nested as dictionaries. It also covers
 * deletes and the results for a missing key. A last test checks that the preference properties
 * read from SubDirectory, and that LaunchAtLogin writes the entry assembly's path under the Run
 * key and reports it.
 */
using System.Collections.Generic;
using System.Reflection;
using ElriBex;
using Microsoft.Win32;
using Xunit;

namespace ElriBex.Tests
{
    public class RegistryTests
    {
        private const string TestKey = @"Software\ElriBexTests\Registry";

        [Fact]
        public void WriteReadGetAllValuesAndDelete()
        {
            Assert.True(ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, TestKey, "Name", "value one"));
            Assert.True(ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, TestKey, "Count", 7, RegistryValueKind.DWord));
            // Written one level down so that GetAllValues on TestKey shows it as a nested
            // dictionary.
            Assert.True(ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, TestKey + @"\sub", "Inner", "x", RegistryValueKind.String, true));

            RegistryRootKeys foundIn;
            // The value exists only under HKEY_CURRENT_USER, so the combined lookup must report
            // that hive in foundIn.
            Assert.Equal("value one", ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, TestKey, "Name", out foundIn));
            Assert.Equal(RegistryRootKeys.HKEY_CURRENT_USER, foundIn);

            Dictionary<string, object> all = ZaltefenWindowsRegistry.GetAllValues(RegistryRootKeys.HKEY_CURRENT_USER, TestKey);
            Assert.Equal("value one", all["Name"]);
            // A DWord value comes back as a boxed int, not as a string.
            Assert.Equal(7, all["Count"]);
            // A sub-key appears in the same dictionary under its own name, holding a dictionary of
            // its values.
            Assert.Equal("x", ((Dictionary<string, object>)all["sub"])["Inner"]);

            Assert.True(ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, TestKey, "Name"));
            Assert.Null(ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER, TestKey, "Name"));
            // Deleting the same value again returns false because it is already gone.
            Assert.False(ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, TestKey, "Name"));
        }

        [Fact]
        public void MissingKeyReadsAsNothingAndCombinedHiveCannotBeWritten()
        {
            Assert.Null(ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER, @"Software\ElriBexTests\Missing", "Name"));
            // A missing key gives null from GetAllValues, not an empty dictionary.
            Assert.Null(ZaltefenWindowsRegistry.GetAllValues(RegistryRootKeys.HKEY_CURRENT_USER, @"Software\ElriBexTests\Missing"));
            Assert.False(ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, @"Software\ElriBexTests\Missing", "Name"));
            // The combined root names no single hive, so a write to it returns false.
            Assert.False(ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER_AND_LOCAL_MACHINE, TestKey, "Name", "x"));
        }

        [Fact]
        public void AppPreferencesComeFromTheRegistry()
        {
            ZaltefenWindowsRegistry.SubDirectory = @"Software\ElriBexTests\Preferences";
            // Preferences are stored as "0" and "1" strings and read back as booleans by the
            // properties below.
            ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, ZaltefenWindowsRegistry.SubDirectory, "OpenMenuAtStartup", "0");
            ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, ZaltefenWindowsRegistry.SubDirectory, "UseRoamingFolder", "1");
            Assert.False(ZaltefenWindowsRegistry.OpenMenuAtStartup);
            Assert.True(ZaltefenWindowsRegistry.UseRoamingFolder);

            Assembly program = Assembly.GetEntryAssembly();
            const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
            ZaltefenWindowsRegistry.LaunchAtLogin = true;
            // The Run entry is named after the entry assembly and holds its file path.
            Assert.Equal(program.Location, ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER, RunKey, program.GetName().Name));
            Assert.True(ZaltefenWindowsRegistry.LaunchAtLogin);
            ZaltefenWindowsRegistry.LaunchAtLogin = false;
            Assert.False(ZaltefenWindowsRegistry.LaunchAtLogin);
            // Deletes the Run entry directly as well, so no login entry stays behind whatever
            // setting LaunchAtLogin to false left.
            ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, RunKey, program.GetName().Name);
        }
    }
}
