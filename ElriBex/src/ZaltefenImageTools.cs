/*
 * Loads images from http(s) URLs as frozen BitmapImages and caches them by exact URL string in a
 * lazily created static dictionary, so repeat requests return the same instance.
 */
using System;
using System.Collections.Generic;
using System.Windows.Media.Imaging;

namespace ElriBex
{
    public static class ZaltefenImageTools
    {
        private static Dictionary<string, BitmapImage> ImageCache;
        public static BitmapImage GetImageFromUrl(string url)
        {
            if (string.IsNullOrEmpty(url))
            {
                return null;
            }

            // Only URLs whose first four characters are HTTP, in any case, are loaded.
            if (url.Length < 4 || url.Substring(0, 4).ToUpperInvariant() != "HTTP") { return null; }

            if (ImageCache == null) { ImageCache = new Dictionary<string, BitmapImage>(); }

            BitmapImage img = null;
            ImageCache.TryGetValue(url, out img);
            if (img == null)
            {
                img = new BitmapImage(new Uri(url));
                try
                {
                    // A frozen image can be used from other threads; a failed freeze is ignored
                    // and the image is still cached.
                    if (!img.IsFrozen)
                    {
                        img.Freeze();
                    }
                }
                catch { }
                ImageCache.Add(url, img);
            }

            return img;
        }
    }
}
