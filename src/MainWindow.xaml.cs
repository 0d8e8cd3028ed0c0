using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media.Imaging;

namespace ScreenLib
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml: the transparent drawing layer over all screens. It
    /// creates its ToolbarWindow, which drives it.
    /// </summary>
    public partial class MainWindow : Window
    {
        public DrawingManager DrawingManager { get; } = new DrawingManager();

        public MainWindow()
        {
            InitializeComponent();
            Left = SystemParameters.VirtualScreenLeft;
            Top = SystemParameters.VirtualScreenTop;
            Width = SystemParameters.VirtualScreenWidth;
            Height = SystemParameters.VirtualScreenHeight;
            LaserImage.Source = ResourceExt.GetBitmapSourceByName("laser_pointer");
            DrawingManager.AddCanvas(DrawingCanvas);
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            var toolbar = new ToolbarWindow { Owner = this };
            toolbar.Show();
        }

        public void EnableInputPassThrough()
        {
            Win32.SetWindowExTransparent(new WindowInteropHelper(this).Handle);
        }

        public void DisableInputPassThrough()
        {
            Win32.RemoveWindowExTransparent(new WindowInteropHelper(this).Handle);
        }

        /// <summary>
        /// On, the canvas draws nothing and the laser image replaces the cursor. Off, the cursor
        /// comes back; the caller sets the next editing mode.
        /// </summary>
        public void Laser(bool on)
        {
            if (on)
                DrawingCanvas.EditingMode = InkCanvasEditingMode.None;
            DrawingCanvas.UseCustomCursor = on;
            DrawingCanvas.Cursor = on ? Cursors.None : null;
            LaserImage.Visibility = on ? Visibility.Visible : Visibility.Collapsed;
        }

        private void Window_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (LaserImage.Visibility == Visibility.Visible)
            {
                var position = e.GetPosition(this);
                Canvas.SetLeft(LaserImage, position.X - LaserImage.ActualWidth / 2d);
                Canvas.SetTop(LaserImage, position.Y - LaserImage.ActualHeight / 2d);
            }
        }

        public void ShutDown()
        {
            Application.Current.Shutdown();
        }

        /// <summary>
        /// Sends the key to the first visible window below this one, which becomes the foreground
        /// window.
        /// </summary>
        public void SendKeyToApplicationBelow(KeyEventArgs e)
        {
            var below = Win32.GetVisibleWindowBelow(new WindowInteropHelper(this).Handle);
            if (below != System.IntPtr.Zero)
                Win32.SendKey(below, KeyInterop.VirtualKeyFromKey(e.Key));
        }

        public void UpdateImage(BitmapSource image)
        {
            Icon = image;
        }
    }
}
