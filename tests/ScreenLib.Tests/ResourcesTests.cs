/*
 * Collects image names from two fixed names and from the OnImage and OffImage attributes of two
 * XAML files in the source folder. It checks that each file has two such attributes per
 * ToolbarButton. It then asserts that every collected name loads as a Bitmap from the
 * ScreenLib.Properties.Resources manager of the assembly that holds ScreenShot.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text.RegularExpressions;
using Xunit;

namespace ScreenLib.Tests
{
    public class ResourcesTests
    {
        [Fact]
        public void EveryImageNameTheWindowsAndCodeUseIsABitmapResource()
        {
            var names = new[] { "screenAnnotator", "laser_pointer" }.ToList();
            foreach (var file in new[] { "ToolbarWindow.xaml", "ScreenShotWindow.xaml" })
            {
                var xaml = File.ReadAllText(Path.Combine(SourceFolder(), file));
                // Captures the attribute value: OnImage="pen" and OffImage="pen_off" add "pen" and
                // "pen_off".
                var found = Regex.Matches(xaml, "(?:On|Off)Image=\"([^\"]*)\"").Cast<Match>()
                    .Select(m => m.Groups[1].Value).ToList();
                // Each button needs both images: without one it shows nothing and takes no click.
                Assert.Equal(2 * Regex.Matches(xaml, "<toolbar:ToolbarButton ").Count, found.Count);
                names.AddRange(found);
            }

            var resources = new ResourceManager("ScreenLib.Properties.Resources", typeof(ScreenShot).Assembly);
            foreach (var name in names)
                Assert.True(resources.GetObject(name) is Bitmap, name + " is not a bitmap resource");
        }

        private static string SourceFolder()
        {
            var folder = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            // Climbs from the test's base directory towards the root until a folder holds
            // src/ScreenLib.csproj.
            while (!File.Exists(Path.Combine(folder.FullName, "src", "ScreenLib.csproj")))
                folder = folder.Parent;
            return Path.Combine(folder.FullName, "src");
        }
    }
}
