using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ScreenLib
{
    /// <summary>
    /// DPI of a Windows Forms screen, read from Windows (shcore, Windows 8.1 and later).
    /// </summary>
    public static class ScreenExtensions
    {
        private const uint MONITOR_DEFAULTTONEAREST = 2;

        /// <summary>
        /// The screen's effective DPI over 96: 1.5 at 144 DPI.
        /// </summary>
        public static float GetScaleForScreen(Screen screen)
        {
            screen.GetDpi(DpiType.Effective, out uint dpiX, out _);
            return dpiX / 96f;
        }

        public static void GetDpi(this Screen screen, DpiType dpiType, out uint dpiX, out uint dpiY)
        {
            var point = new System.Drawing.Point(screen.Bounds.Left + 1, screen.Bounds.Top + 1);
            var monitor = MonitorFromPoint(point, MONITOR_DEFAULTTONEAREST);
            Marshal.ThrowExceptionForHR(GetDpiForMonitor(monitor, dpiType, out dpiX, out dpiY));
        }

        [DllImport("user32.dll")]
        private static extern IntPtr MonitorFromPoint(System.Drawing.Point point, uint flags);

        [DllImport("shcore.dll")]
        private static extern int GetDpiForMonitor(IntPtr monitor, DpiType dpiType, out uint dpiX, out uint dpiY);
    }
}
