/*
 * Shows a borderless, topmost lime form at a known rectangle and lets it paint. It then captures
 * all screens to a temporary PNG and checks the file's format and size, plus one pixel inside the
 * form and one outside it. A second test checks the folder, extension and timestamp of the path
 * that MakePath returns.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ScreenLib.Tests
{
    /// <summary>
    /// Needs an X display: run under xvfb-run.
    /// </summary>
    public class ScreenShotTests
    {
        [Fact]
        public void CombinedScreenShotSavesWhatTheScreensShowAsOnePng()
        {
            var path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
            var shown = new Rectangle(40, 30, 120, 90);
            using (var form = new Form
            {
                FormBorderStyle = FormBorderStyle.None,
                StartPosition = FormStartPosition.Manual,
                Bounds = shown,
                BackColor = Color.Lime,
                TopMost = true,
                ShowInTaskbar = false
            })
            {
                form.Show();
                // Twenty rounds of pumping messages with a 25 ms sleep, about half a second, give
                // the form time to appear and paint before the capture.
                for (var i = 0; i < 20; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(25);
                }
                ScreenShot.CombinedScreenShot(path);
            }

            try
            {
                var virtualScreen = SystemInformation.VirtualScreen;
                using (var image = new Bitmap(path))
                {
                    Assert.Equal(ImageFormat.Png.Guid, image.RawFormat.Guid);
                    Assert.Equal(virtualScreen.Size, image.Size);
                    // Both points sit 60 and 45 pixels, half the form's 120 by 90 size, from a
                    // form corner and are shifted into image coordinates by the virtual screen
                    // origin. With an origin of 0,0, inside is 100,75, the form's centre, and
                    // outside is 220,165, beyond its bottom-right corner.
                    var inside = image.GetPixel(shown.Left + 60 - virtualScreen.Left, shown.Top + 45 - virtualScreen.Top);
                    var outside = image.GetPixel(shown.Right + 60 - virtualScreen.Left, shown.Bottom + 45 - virtualScreen.Top);
                    Assert.Equal(Color.Lime.ToArgb(), inside.ToArgb());
                    Assert.NotEqual(Color.Lime.ToArgb(), outside.ToArgb());
                }
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void MakePathOffersADatedPngInThePicturesFolder()
        {
            // Times taken just before and after the call let the name match one of them even if
            // the clock passes a second boundary during the call.
            var before = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");
            var path = ScreenShot.MakePath();
            var after = DateTime.Now.ToString("yyyy-MM-dd HH-mm-ss");

            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), Path.GetDirectoryName(path));
            Assert.Equal(".png", Path.GetExtension(path));
            var name = Path.GetFileName(path);
            Assert.True(name.Contains(before) || name.Contains(after), name);
        }
    }
}
