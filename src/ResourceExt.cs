using System;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace ScreenLib
{
    /// <summary>
    /// Turns the bitmaps of Properties/Resources.resx into WPF images.
    /// </summary>
    internal static class ResourceExt
    {
        /// <summary>
        /// Returns the named bitmap as a frozen BitmapSource. A name the resources don't hold
        /// throws when throwIfMissing is set, and gives null otherwise.
        /// </summary>
        public static BitmapSource GetBitmapSourceByName(string name, bool throwIfMissing = true)
        {
            var bitmap = Properties.Resources.ResourceManager.GetObject(name) as System.Drawing.Bitmap;
            if (bitmap == null)
            {
                if (throwIfMissing)
                    throw new ArgumentException("No bitmap resource named '" + name + "'.", nameof(name));
                return null;
            }

            // Copied through a PNG stream, so no GDI bitmap handle is made.
            using (bitmap)
            using (var stream = new MemoryStream())
            {
                bitmap.Save(stream, ImageFormat.Png);
                stream.Position = 0;
                var source = BitmapFrame.Create(stream, BitmapCreateOptions.None, BitmapCacheOption.OnLoad);
                source.Freeze();
                return source;
            }
        }
    }
}
