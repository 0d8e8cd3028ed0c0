using System;
using System.Runtime.InteropServices;
using System.Windows.Input;

namespace ScreenLib
{
    /// <summary>
    /// The user32 calls of the overlay and its toolbar. Windows only.
    /// </summary>
    internal static class Win32
    {
        private const int GWL_EXSTYLE = -20;
        private const int WS_EX_TRANSPARENT = 0x20;
        private const uint WM_NCLBUTTONDOWN = 0xA1;
        private const int HTCAPTION = 2;
        private const uint GW_HWNDNEXT = 2;
        private const uint KEYEVENTF_KEYUP = 2;

        /// <summary>
        /// Mouse and pen input pass through the window to the windows below.
        /// </summary>
        public static void SetWindowExTransparent(IntPtr hwnd)
        {
            var style = GetWindowLong(hwnd, GWL_EXSTYLE);
            SetWindowLong(hwnd, GWL_EXSTYLE, style | WS_EX_TRANSPARENT);
        }

        public static void RemoveWindowExTransparent(IntPtr hwnd)
        {
            var style = GetWindowLong(hwnd, GWL_EXSTYLE);
            SetWindowLong(hwnd, GWL_EXSTYLE, style & ~WS_EX_TRANSPARENT);
        }

        /// <summary>
        /// Moves the window with the pointer while the left button is down, as its caption would.
        /// </summary>
        public static void WindowDrag(IntPtr hwnd, MouseButtonEventArgs e)
        {
            if (e.LeftButton == MouseButtonState.Pressed)
            {
                ReleaseCapture();
                SendMessage(hwnd, WM_NCLBUTTONDOWN, (IntPtr)HTCAPTION, IntPtr.Zero);
            }
        }

        /// <summary>
        /// The first visible top-level window below hwnd in z-order, or IntPtr.Zero.
        /// </summary>
        public static IntPtr GetVisibleWindowBelow(IntPtr hwnd)
        {
            var below = GetWindow(hwnd, GW_HWNDNEXT);
            while (below != IntPtr.Zero && !IsWindowVisible(below))
                below = GetWindow(below, GW_HWNDNEXT);
            return below;
        }

        /// <summary>
        /// Brings hwnd to the foreground and sends it a press and release of the virtual key.
        /// </summary>
        public static void SendKey(IntPtr hwnd, int virtualKey)
        {
            SetForegroundWindow(hwnd);
            keybd_event((byte)virtualKey, 0, 0, UIntPtr.Zero);
            keybd_event((byte)virtualKey, 0, KEYEVENTF_KEYUP, UIntPtr.Zero);
        }

        [DllImport("user32.dll")]
        private static extern int GetWindowLong(IntPtr hwnd, int index);

        [DllImport("user32.dll")]
        private static extern int SetWindowLong(IntPtr hwnd, int index, int newLong);

        [DllImport("user32.dll")]
        private static extern bool ReleaseCapture();

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hwnd, uint msg, IntPtr wParam, IntPtr lParam);

        [DllImport("user32.dll")]
        private static extern IntPtr GetWindow(IntPtr hwnd, uint command);

        [DllImport("user32.dll")]
        private static extern bool IsWindowVisible(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern bool SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        private static extern void keybd_event(byte virtualKey, byte scanCode, uint flags, UIntPtr extraInfo);
    }
}
