/*
 * Stateless conversion helpers between WPF, System.Drawing and string forms. They cover icon to
 * ImageSource, ImageSource to base64 PNG, device-pixel rectangle to WPF units, DateTime to
 * round-trip text, and file name sanitising.
 */
using System;
using System.Globalization;
using System.IO;
using System.Windows;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;

namespace ElriBex
{
    public static class ZaltefenConversion
    {
        public static ImageSource ConvertIconToImageSource(System.Drawing.Icon icon)
        {
            if (icon == null)
            {
                return null;
            }

            BitmapSource bitmapSource = Imaging.CreateBitmapSourceFromHIcon(icon.Handle, Int32Rect.Empty, BitmapSizeOptions.FromEmptyOptions());
            // Freezing makes the bitmap read-only and usable from other threads. The icon itself
            // stays owned by the caller.
            bitmapSource.Freeze();
            return bitmapSource;
        }

        public static string ConvertImageSourceToBase64String(ImageSource imageSource)
        {
            BitmapSource bitmapSource = imageSource as BitmapSource;
            // Anything other than a BitmapSource, such as a DrawingImage, returns null.
            if (bitmapSource == null)
            {
                return null;
            }

            PngBitmapEncoder encoder = new PngBitmapEncoder();
            encoder.Frames.Add(BitmapFrame.Create(bitmapSource));
            using (MemoryStream ms = new MemoryStream())
            {
                encoder.Save(ms);
                return Convert.ToBase64String(ms.ToArray());
            }
        }

        public static System.Drawing.Rectangle ConvertWinFormsScreenRectangleToWpfUnitsRectangle(System.Drawing.Rectangle rectangle, Window window)
        {
            PresentationSource source = window == null ? null : PresentationSource.FromVisual(window);
            if (source == null || source.CompositionTarget == null)
            {
                // Without a presentation source, for example before the window is shown, the
                // rectangle is returned unchanged.
                return rectangle;
            }

            // TransformFromDevice undoes DPI scaling. At 150 percent, a rectangle 300 pixels wide
            // becomes 200 units. The int casts truncate fractions.
            Matrix fromDevice = source.CompositionTarget.TransformFromDevice;
            Point topLeft = fromDevice.Transform(new Point(rectangle.Left, rectangle.Top));
            Point bottomRight = fromDevice.Transform(new Point(rectangle.Right, rectangle.Bottom));
            return System.Drawing.Rectangle.FromLTRB((int)topLeft.X, (int)topLeft.Y, (int)bottomRight.X, (int)bottomRight.Y);
        }

        public static string ConvertDateTimeToString(DateTime dateTime)
        {
            // The "o" format gives round-trip text with fractional seconds and time zone
            // information.
            return dateTime.ToString("o", CultureInfo.InvariantCulture);
        }

        public static string ConvertToValidFileName(this string fileName)
        {
            if (string.IsNullOrEmpty(fileName))
            {
                return fileName;
            }

            char[] chars = fileName.ToCharArray();
            for (int i = 0; i < chars.Length; i++)
            {
                // Control characters and the nine reserved characters each become '_', so the
                // length is kept. For example, "a:b?.txt" becomes "a_b_.txt".
                if (chars[i] < ' ' || "\\/:*?\"<>|".IndexOf(chars[i]) >= 0)
                {
                    chars[i] = '_';
                }
            }
            return new string(chars);
        }
    }
}
