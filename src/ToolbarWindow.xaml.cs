/*
 * Runs a small draggable toolbar window that switches the drawing modes of its owner, a
 * `MainWindow`. The available modes are four pen colours, eraser, laser and arrow, plus actions to
 * erase everything, take a screenshot and exit. On load it collects the mode buttons in
 * `exclusiveButtons`, sets a red pen and enables input pass-through on the main window. Most mode
 * handlers follow the same order: close popups, switch off the other mode buttons, set the main
 * window's laser and pass-through state, then configure `DrawingManager`. The window's own
 * `DisableInputPassThrough` and `EnableInputPassThrough` attach or detach a `KeyDown` handler that
 * forwards keys to the main window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Shapes;
using ScreenLib.Toolbar;
using System.Threading;
using System.Threading.Tasks;

namespace ScreenLib
{
    /// <summary>
    /// Interaction logic for ToolbarWindow.xaml
    /// </summary>
    public partial class ToolbarWindow : Window
    {
        WindowInteropHelper _wih;
        /// <summary>
        /// Pen width passed to `SetPenAttributes` for every pen colour.
        /// </summary>
        private static int InitPenSize = 3;
        /// <summary>
        /// The `Owner` cast to `MainWindow` on load; every handler dereferences it, so the owner
        /// must be a `MainWindow` set before the window loads.
        /// </summary>
        private MainWindow mainWindow;
        /// <summary>
        /// Mode buttons of which only one is meant to be on at a time; `SetExclusiveOff` uses this
        /// list.
        /// </summary>
        private List<ToolbarButton> exclusiveButtons = new List<ToolbarButton>();
        
        public ToolbarWindow()
        {
            InitializeComponent();
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            _wih = new WindowInteropHelper(this);

            Height = ToolBarPanel.Height;
            // Height follows the panel, and the width adds 50 to the panel width.
            Width = ToolBarPanel.Width+50;

            mainWindow = Owner as MainWindow;
            DragButtonImage.Source = ResourceExt.GetBitmapSourceByName("screenAnnotator");

            exclusiveButtons.Add(Pen1);
            exclusiveButtons.Add(Pen2);
            exclusiveButtons.Add(Pen3);
            exclusiveButtons.Add(Pen4);
            exclusiveButtons.Add(ArrowMode);
            exclusiveButtons.Add(Laser);
            exclusiveButtons.Add(Eraser);

            // The starting state is a red pen at `InitPenSize`, with pass-through enabled on the
            // main window.
            mainWindow.DrawingManager.SetPenAttributes(Colors.Red,InitPenSize);
            mainWindow.EnableInputPassThrough();
        }

        /// <summary>
        /// Turns off every listed button except `keepOn` and leaves `keepOn` itself unchanged; a
        /// null `keepOn` turns off all of them.
        /// </summary>
        private void SetExclusiveOff(ToolbarButton keepOn)
        {
            foreach (var button in exclusiveButtons)
            {
                if (button != keepOn)
                    button.IsOn = false;
            }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void Exit_OnAction(object sender, ButtonActionEventArgs args)
        {
            ClosePopups();
            mainWindow.ShutDown() ;
        }

        /// <summary>
        /// Unlike the pen handlers, this runs for any action value. The laser is turned off and
        /// pass-through disabled so the main window receives input before eraser mode starts.
        /// </summary>
        private void Eraser_OnAction(object sender, ButtonActionEventArgs args)
        {
            ClosePopups() ;
            var button = sender as ToolbarButton;
            SetExclusiveOff(button);
            mainWindow.Laser(false);
            mainWindow.DisableInputPassThrough();
            mainWindow.DrawingManager.SetEraserOn();
        }

        /// <summary>
        /// Pass-through is disabled before the laser is turned on, so the main window receives the
        /// pointer.
        /// </summary>
        private void Laser_OnAction(object sender, ButtonActionEventArgs args)
        {
            ClosePopups() ;
            var button = sender as ToolbarButton;
            SetExclusiveOff(button);
            mainWindow.DisableInputPassThrough();
            mainWindow.Laser(true);
        }

        /// <summary>
        /// Only `ClickedOn` does anything, and `PressedOff` is ignored. Each pen handler turns off
        /// the laser, disables pass-through so strokes reach the main window, then sets its colour
        /// at `InitPenSize`.
        /// </summary>
        private void Pen1_OnAction(object sender, ButtonActionEventArgs args)
        {
            switch (args.Action)
            {
                case DualStateButtonAction.ClickedOn:
                    mainWindow.Laser(false);
                    ClosePopups();
                    var button = sender as ToolbarButton;
                    SetExclusiveOff(button);
                    mainWindow.DisableInputPassThrough();
                    mainWindow.DrawingManager.SetPenAttributes(Colors.Red, InitPenSize);
                    break;
                case DualStateButtonAction.PressedOff:
                    break;
            }
        }

        private void Pen3_OnAction(object sender, ButtonActionEventArgs args)
        {
            switch (args.Action)
            {
                case DualStateButtonAction.ClickedOn:
                    mainWindow.Laser(false);
                    ClosePopups();
                    var button = sender as ToolbarButton;
                    SetExclusiveOff(button);
                    mainWindow.DisableInputPassThrough();
                    mainWindow.DrawingManager.SetPenAttributes(Colors.Black, InitPenSize);
                    break;
                case DualStateButtonAction.PressedOff:
                    break;
            }
        }

        private void Pen4_OnAction(object sender, ButtonActionEventArgs args)
        {
            switch (args.Action)
            {
                case DualStateButtonAction.ClickedOn:
                    mainWindow.Laser(false);
                    ClosePopups();
                    var button = sender as ToolbarButton;
                    SetExclusiveOff(button);
                    mainWindow.DisableInputPassThrough();
                    mainWindow.DrawingManager.SetPenAttributes(Colors.White, InitPenSize);
                    break;
                case DualStateButtonAction.PressedOff:
                    break;
            }
        }

        /// <summary>
        /// Acts only on `PressedOff` and leaves the mode buttons and pass-through as they are.
        /// </summary>
        private void EraseAll_OnAction(object sender, ButtonActionEventArgs args)
        {
            switch (args.Action)
            {
                case DualStateButtonAction.PressedOff:
                    ClosePopups();
                    mainWindow.DrawingManager.EraseAll();
                    break;
            }
        }

        private void Pen2_OnAction(object sender, ButtonActionEventArgs args)
        {
            switch (args.Action)
            {
                case DualStateButtonAction.ClickedOn:
                    mainWindow.Laser(false);
                    ClosePopups();
                    var button = sender as ToolbarButton;
                    SetExclusiveOff(button);
                    mainWindow.DisableInputPassThrough();
                    // Converts the hex string to a brush in order to take its `Color` for the pen.
                    var brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#00B0F0");
                    mainWindow.DrawingManager.SetPenAttributes(brush.Color, InitPenSize);
                    break;
                case DualStateButtonAction.PressedOff:
                    break;
            }
        }

        /// <summary>
        /// Re-enables pass-through, so input goes past the main window instead of drawing. It never
        /// reads `args`, which is why `ArrowMode_Loaded` can pass null.
        /// </summary>
        private void ArrowMode_OnAction(object sender, ButtonActionEventArgs args)
        {
            mainWindow.Laser(false);
            ClosePopups();
            var button = sender as ToolbarButton;
            SetExclusiveOff(button);
            mainWindow.EnableInputPassThrough();
        }

        void ClosePopups()
        {
        }

        private void Window_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Pen1Settings_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private async void ScreenShot_OnAction(object sender, ButtonActionEventArgs args)
        {
            // Acts only on `PressedOff`; a cancelled dialog returns an empty path, and then
            // nothing is captured.
            if (args.Action == DualStateButtonAction.PressedOff)
            {
                var path = GetSaveFilePath();
                if (!string.IsNullOrEmpty(path))
                {
                    // The toolbar is minimised and the drawing cursor hidden so neither shows in
                    // the capture. The 250 ms pause leaves the UI thread free so that both take
                    // effect before the screens are read.
                    WindowState = WindowState.Minimized;
                    mainWindow.DrawingManager.HideCursor();

                    // Touch captures on both windows are released before the pause.
                    mainWindow.ReleaseAllTouchCaptures();
                    this.ReleaseAllTouchCaptures();

                    await Task.Delay(250);

                    // `CombinedScreenShot` writes to the chosen path; the cursor and the toolbar
                    // are restored only after it returns.
                    ScreenShot.CombinedScreenShot(path);
                    mainWindow.DrawingManager.ShowCursor();
                    WindowState = WindowState.Normal;
                }
            }
        }

        /// <summary>
        /// Returns the chosen file name, or an empty string when the dialog is cancelled; the
        /// default name and folder come from `ScreenShot.MakePath`.
        /// </summary>
        private string GetSaveFilePath()
        {
            var path = ScreenShot.MakePath();
            var dlg = new Microsoft.Win32.SaveFileDialog
            {
                FileName = System.IO.Path.GetFileName(path),
                DefaultExt = ".png",
                Filter = "PNG Image (.png)|*.png",
                InitialDirectory = System.IO.Path.GetDirectoryName(path)
            };

            var result = dlg.ShowDialog();

            // Process save file dialog box results
            if (result == true)
            {
                return dlg.FileName;
            }
            return "";
        }

        private void Pen1_Loaded(object sender, RoutedEventArgs e)
        {
            // Sets `IsOn` directly to match the red pen already configured in `Window_Loaded`.
            Pen1.IsOn = true;
        }

        private void Pen2Settings_MouseLeave(object sender, MouseEventArgs e)
        {
        }
                
        /// <summary>
        /// Calls `Win32.RemoveWindowExTransparent` on this window's handle and subscribes
        /// `Window_KeyDown`; `EnableInputPassThrough` reverses both steps.
        /// </summary>
        public void DisableInputPassThrough()
        {
            WindowInteropHelper wih = new WindowInteropHelper(this);
            Win32.RemoveWindowExTransparent(wih.Handle);
            KeyDown += Window_KeyDown;
        }

        public void EnableInputPassThrough()
        {
            WindowInteropHelper wih = new WindowInteropHelper(this);
            Win32.SetWindowExTransparent(wih.Handle);
            KeyDown -= Window_KeyDown;
        }

        /// <summary>
        /// Forwards each key to the main window, then blocks the UI thread for 50 ms.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            mainWindow.SendKeyToApplicationBelow(e);
            Thread.Sleep(50);
        }

        private void Pen3Settings_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Pen4Settings_MouseLeave(object sender, MouseEventArgs e)
        {
        }

        private void Window_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            ClosePopups();

            WindowInteropHelper wih = new WindowInteropHelper(this);
            // A left press anywhere in the window closes popups and hands the press to
            // `Win32.WindowDrag`.
            Win32.WindowDrag(wih.Handle, e);
        }

        private void ArrowMode_Loaded(object sender, RoutedEventArgs e)
        {
            ArrowMode.IsOn = true;
            // Marks Arrow mode as on and runs its handler, so pass-through is enabled once the
            // button loads.
            ArrowMode_OnAction(ArrowMode,null);
        }

        void RenderSelf()
        {
            // The panel is rendered at 96 DPI into a bitmap of its actual size, with fractions
            // truncated, and the bitmap is handed to `MainWindow.UpdateImage`.
            RenderTargetBitmap bmp = new RenderTargetBitmap(
                (int)ToolBarPanel.ActualWidth,
                (int)ToolBarPanel.ActualHeight,
                96d,
                96d,
                PixelFormats.Pbgra32);
            bmp.Render(ToolBarPanel);
            mainWindow.UpdateImage(bmp);
        }
    }
}
