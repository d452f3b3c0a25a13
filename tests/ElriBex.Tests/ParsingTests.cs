/*
 * Pins down the parsing helpers. ParsePlistToDictionary is run on a well-formed plist and on two
 * malformed ones, with the exact error text expected. The CalviRioExtendedFunctionality TryParse
 * family is run on strings, boxed values and input it must refuse, including what each leaves in
 * its out value on failure. Dates are also checked through a round trip with
 * ZaltefenConversion.ConvertDateTimeToString.
 */
using System;
using System.Xml;
using Xunit;

namespace ElriBex.Tests
{
    public class ParsingTests
    {
        [Fact]
        public void ParsesPlistValuesIncludingBooleans()
        {
            XmlDocument doc = new XmlDocument();
            // Keys are written in mixed case but looked up in upper case below, so the returned
            // dictionary must find Host as HOST.
            doc.LoadXml("<plist><dict><key>Host</key><string>room.local</string><key>Port</key><integer>7000</integer>" +
                        "<key>Secure</key><true/><key>Guest</key><false/><key>Nested</key><dict/></dict></plist>");
            string error;
            var values = ZaltefenParsers.ParsePlistToDictionary(doc, out error);
            Assert.Null(error);
            Assert.Equal("room.local", values["HOST"]);
            Assert.Equal("7000", values["PORT"]);
            // The empty elements <true/> and <false/> become the strings "true" and "false".
            Assert.Equal("true", values["SECURE"]);
            Assert.Equal("false", values["GUEST"]);
            // A nested dict has no text value and is left out entirely rather than stored as
            // empty.
            Assert.False(values.ContainsKey("NESTED"));
        }

        [Fact]
        public void PlistWithoutDictOrEntriesGivesAnError()
        {
            XmlDocument doc = new XmlDocument();
            string error;
            doc.LoadXml("<plist><array/></plist>");
            // Without a dict element the result is null, with the "Not formatted properly" error.
            Assert.Null(ZaltefenParsers.ParsePlistToDictionary(doc, out error));
            Assert.Equal("Unable to read connection settings. Not formatted properly.", error);
            doc.LoadXml("<plist><dict/></plist>");
            // A dict with no entries also gives null, but with a different error text.
            Assert.Null(ZaltefenParsers.ParsePlistToDictionary(doc, out error));
            Assert.Equal("Connection settings don't contain connection info.", error);
        }

        [Fact]
        public void TryParseHelpersConvertAndRefuse()
        {
            bool b;
            // "1" counts as true.
            Assert.True(CalviRioExtendedFunctionality.TryParseBool("1", out b) && b);
            Assert.True(CalviRioExtendedFunctionality.TryParseBool("False", true, out b) && !b);
            Assert.False(CalviRioExtendedFunctionality.TryParseBool("maybe", out b));
            // A plain object is refused, while a boxed int 1 below converts to true.
            Assert.False(CalviRioExtendedFunctionality.TryParseBool(new object(), out b));
            Assert.True(CalviRioExtendedFunctionality.TryParseBool(1, out b) && b);

            int i;
            Assert.True(CalviRioExtendedFunctionality.TryParseInt("42", 0, out i));
            Assert.Equal(42, i);
            // On failure the out value is the default passed in, -1 here, rather than zero.
            Assert.False(CalviRioExtendedFunctionality.TryParseInt("x", -1, out i));
            Assert.Equal(-1, i);
            // "0" parses although it equals the default, so success is not judged by comparing
            // with the default.
            Assert.True(CalviRioExtendedFunctionality.TryParseInt("0", 0, out i));
            Assert.True(CalviRioExtendedFunctionality.TryParseInt(7, 0, out i));
            Assert.Equal(7, i);
            int? ni;
            Assert.True(CalviRioExtendedFunctionality.TryParseNullableInt("-5", out ni));
            Assert.Equal(-5, ni);
            // An empty string is refused rather than read as null.
            Assert.False(CalviRioExtendedFunctionality.TryParseNullableInt("", out ni));

            double d;
            Assert.True(CalviRioExtendedFunctionality.TryParseDouble(2.5, out d));
            Assert.Equal(2.5, d);
            Assert.False(CalviRioExtendedFunctionality.TryParseDouble("abc", out d));
            // A failed double parse leaves NaN in the out value, not zero.
            Assert.True(double.IsNaN(d));
        }

        [Fact]
        public void TryParseDateTimeReadsStoredAndDelimitedDates()
        {
            DateTime? dt;
            DateTime checkTime = new DateTime(2026, 12, 18, 10, 54, 19, DateTimeKind.Local);
            // ConvertDateTimeToString's output must parse back to exactly checkTime, so the two
            // helpers must agree on the format.
            Assert.True(CalviRioExtendedFunctionality.TryParseDateTime(ZaltefenConversion.ConvertDateTimeToString(checkTime), out dt));
            Assert.Equal(checkTime, dt);
            Assert.True(CalviRioExtendedFunctionality.TryParseDateTime("2026-12-18", out dt));
            // A date alone gives midnight of that day.
            Assert.Equal(new DateTime(2026, 12, 18), dt);
            // A DateTime passed as an object is accepted unchanged.
            Assert.True(CalviRioExtendedFunctionality.TryParseDateTime(checkTime, out dt));
            Assert.Equal(checkTime, dt);
            Assert.False(CalviRioExtendedFunctionality.TryParseDateTime("not a date", out dt));
            // On failure the out value is null.
            Assert.Null(dt);
        }
    }
}
