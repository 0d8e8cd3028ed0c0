using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

namespace ScreenLib
{
    /// <summary>
    /// Screen captures with System.Drawing and Windows Forms only, so that no WPF type is needed.
    /// </summary>
    public static class ScreenShot
    {
        /// <summary>
        /// A new .png path in the user's Pictures folder, named after the date and time.
        /// </summary>
        public static string MakePath()
        {
            var folder = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
            return Path.Combine(folder, "ScreenShot " + DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss") + ".png");
        }

        /// <summary>
        /// Saves one PNG of all screens together, laid out as on the virtual screen.
        /// </summary>
        public static void CombinedScreenShot(string path)
        {
            var virtualScreen = SystemInformation.VirtualScreen;
            using (var bitmap = new Bitmap(virtualScreen.Width, virtualScreen.Height))
            using (var graphics = Graphics.FromImage(bitmap))
            {
                foreach (var screen in Screen.AllScreens)
                {
                    var bounds = screen.Bounds;
                    graphics.CopyFromScreen(bounds.Left, bounds.Top,
                        bounds.Left - virtualScreen.Left, bounds.Top - virtualScreen.Top, bounds.Size);
                }
                bitmap.Save(path, ImageFormat.Png);
            }
        }
    }
}
