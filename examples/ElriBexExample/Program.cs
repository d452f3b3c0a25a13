/*
 * Runs ElriBex's helpers on command-line input, one group after another. It encrypts, decrypts and
 * encodes the text, then loads a plist file and prints its pairs. Next it parses a window
 * position. Last, it writes, reads, lists and deletes one value under a HKEY_CURRENT_USER sub-key,
 * reading the three preference properties once SubDirectory points at that same sub-key. Nothing
 * runs when fewer than five arguments are given.
 */
using System;
using System.Xml;
using ElriBex;

namespace ElriBexExample
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            // Five arguments are needed because args[0] through args[4] are all read below without
            // further checks.
            if (args.Length < 5)
            {
                Console.WriteLine("usage: ElriBexExample.exe <text> <plist file> <window position> <registry sub-key> <value>");
                return 1;
            }

            string encrypted = ZaltefenEncryption.EncryptString(args[0]);
            Console.WriteLine("FIPS: " + ZaltefenEncryption.CheckUseFIPS());
            Console.WriteLine("Encrypted: " + encrypted);
            Console.WriteLine("Decrypted: " + ZaltefenEncryption.DecryptString(encrypted));
            Console.WriteLine("Base64: " + ZaltefenEncryption.EncodeToBase64(args[0]));
            Console.WriteLine("XML-safe: " + ZaltefenEncryption.ConvertToXMLSafeString(args[0]));

            XmlDocument plist = new XmlDocument();
            plist.Load(args[1]);
            string error;
            var values = ZaltefenParsers.ParsePlistToDictionary(plist, out error);
            // On success error is null, so the heading prints. Otherwise the error text prints
            // instead and values can be null, which the check below guards against.
            Console.WriteLine(error ?? "Plist:");
            if (values != null)
            {
                foreach (var pair in values)
                {
                    Console.WriteLine("  " + pair.Key + " = " + pair.Value);
                }
            }

            // ParseFromString gives null for text that is not a position, printed on the next line
            // as "not a position".
            WindowPosition position = WindowPosition.ParseFromString(args[2], WindowPosition.DELIMITER);
            Console.WriteLine("Window position: " + (position == null ? "not a position" : position.ToString()));

            string subKey = args[3];
            // The same root, sub-key and value name are used for the read, the listing and the
            // delete that follow.
            ZaltefenWindowsRegistry.Write(RegistryRootKeys.HKEY_CURRENT_USER, subKey, "ExampleValue", args[4]);
            Console.WriteLine("Registry read: " + ZaltefenWindowsRegistry.Read(RegistryRootKeys.HKEY_CURRENT_USER, subKey, "ExampleValue"));
            var all = ZaltefenWindowsRegistry.GetAllValues(RegistryRootKeys.HKEY_CURRENT_USER, subKey);
            // GetAllValues gives null for a key that does not exist, counted here as 0.
            Console.WriteLine("Registry values: " + (all == null ? 0 : all.Count));

            // SubDirectory is set before the three preference properties are read, since they are
            // looked up under it.
            ZaltefenWindowsRegistry.SubDirectory = subKey;
            Console.WriteLine("OpenMenuAtStartup: " + ZaltefenWindowsRegistry.OpenMenuAtStartup);
            Console.WriteLine("UseRoamingFolder: " + ZaltefenWindowsRegistry.UseRoamingFolder);
            Console.WriteLine("LaunchAtLogin: " + ZaltefenWindowsRegistry.LaunchAtLogin);

            // Prints True when the value written above was removed, and False when there was
            // nothing to delete.
            Console.WriteLine("Registry delete: " + ZaltefenWindowsRegistry.Delete(RegistryRootKeys.HKEY_CURRENT_USER, subKey, "ExampleValue"));
            return 0;
        }
    }
}
