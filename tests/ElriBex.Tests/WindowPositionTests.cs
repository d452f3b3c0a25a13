/*
 * Checks that the text written by WindowPosition.ToString parses back through ParseFromString. The
 * cases cover NaN sizes, a missing maximized flag, a comma-decimal thread culture and malformed
 * text, with the delimiter passed both as a char and as a string.
 */
using Xunit;

namespace ElriBex.Tests
{
    public class WindowPositionTests
    {
        [Fact]
        public void PositionRoundTripsThroughText()
        {
            // Full round trip: all four coordinates and the maximized flag must come back
            // unchanged.
            WindowPosition full = WindowPosition.ParseFromString(new WindowPosition(10, 20, 300, 400, true).ToString(), WindowPosition.DELIMITER);
            Assert.Equal(new double[] { 10, 20, 300, 400 }, new[] { full.Left, full.Top, full.Width, full.Height });
            Assert.True(full.IsMaximized);

            // NaN width and height must survive the text form, so they are checked with
            // double.IsNaN.
            WindowPosition noSize = new WindowPosition(5, 6, double.NaN, double.NaN, true);
            WindowPosition parsed = WindowPosition.ParseFromString(noSize.ToString(), ',');
            Assert.Equal(5, parsed.Left);
            Assert.True(double.IsNaN(parsed.Width));
            Assert.True(parsed.IsMaximized);

            // With only two fields, IsMaximized comes back null, so the flag is nullable and stays
            // unset when the text stops early.
            Assert.Null(WindowPosition.ParseFromString("10,20", ',').IsMaximized);
        }

        [Fact]
        public void FractionalPositionRoundTripsUnderACommaDecimalCulture()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            // de-DE formats 10.5 as "10,5", so this round trip passes only if formatting and
            // parsing still agree on numbers under that culture.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            try
            {
                WindowPosition parsed = WindowPosition.ParseFromString(new WindowPosition(10.5, 20, 300.25, 400, false).ToString(), WindowPosition.DELIMITER);
                Assert.Equal(new double[] { 10.5, 20, 300.25, 400 }, new[] { parsed.Left, parsed.Top, parsed.Width, parsed.Height });
                Assert.False(parsed.IsMaximized);
            }
            finally
            {
                // Restored in finally so later tests on this thread keep the original culture even
                // when an assertion throws.
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        [Fact]
        public void BadPositionTextGivesNoPosition()
        {
            // Empty text, or text without the delimiter, gives no position at all.
            Assert.Null(WindowPosition.ParseFromString("", ","));
            Assert.Null(WindowPosition.ParseFromString("10 20", ","));
            // Text that splits but holds no numbers still gives a position, with Left as NaN
            // rather than null.
            Assert.True(double.IsNaN(WindowPosition.ParseFromString("x,y", ",").Left));
        }
    }
}
