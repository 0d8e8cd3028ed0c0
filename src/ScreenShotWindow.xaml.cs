/*
 * Shows a full-screen window over one monitor where the user drags a rectangle to choose what to
 * capture. The constructor places the window on the screen's bounds and reads the screen's scale,
 * and loading sizes the toolbar buttons. A left press starts a selection, mouse moves redraw it
 * while `_selecting` is set, and release opens the action popup when the selection is big enough.
 * `SelectRect` marks the chosen area, and the four border thicknesses of `Cover` are kept equal to
 * the distances from the selection to each canvas edge, so only the area outside the selection is
 * covered. The Shoot and Save buttons turn the selection into `CaptureRect` in screen coordinates
 * and close the window with `DialogResult` true; Save also sets `SaveToFile` and `FilePath` from a
 * save dialog, and the code that opened the window reads these properties.
 */
using System;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using ScreenLib.Toolbar;

namespace ScreenLib
{
    /// <summary>
    /// Interaction logic for ScreenShotWindow.xaml
    /// </summary>
    public partial class ScreenShotWindow : Window, INotifyPropertyChanged
    {
        /// <summary>
        /// True only between a left press and its release; mouse moves change the selection only
        /// while it is set.
        /// </summary>
        private bool _selecting;
        /// <summary>
        /// Press position in canvas coordinates; it stays the fixed corner while the opposite
        /// corner follows the mouse.
        /// </summary>
        private Point _startPoint;
        private Point _startScreenPoint;
        private System.Windows.Forms.Screen _screen;
        /// <summary>
        /// Screen scale read once in the constructor and multiplied into the selection's width and
        /// height in `SetCaptureSelection`.
        /// </summary>
        private float _scale;
        /// <summary>
        /// Starts at 40 until `SetButtonSizes` replaces it; the release handler uses it to decide
        /// where the popup goes.
        /// </summary>
        private double _buttonSize = 40d;

        public System.Drawing.Rectangle CaptureRect { get; set; }
        public bool SaveToFile { get; set; }
        public string FilePath { get; set; }
        public System.Drawing.Bitmap CapturedImage { get; private set; }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The setter is private and raises `PropertyChanged`, so bindings follow each change made
        /// by `SetButtonSizes`.
        /// </summary>
        public double ButtonSize
        {
            get { return _buttonSize; }
            private set
            {
                _buttonSize = value;
                OnPropertyChanged("ButtonSize");
            }
        }

        /// <summary>
        /// The window's position and size are copied from `screen.Bounds`, so it covers that
        /// monitor.
        /// </summary>
        public ScreenShotWindow(System.Windows.Forms.Screen screen)
        {
            InitializeComponent();
            Top = screen.Bounds.Top;
            Left = screen.Bounds.Left;
            Width = screen.Bounds.Width;
            Height = screen.Bounds.Height;
            _screen = screen;
            _scale = ScreenExtensions.GetScaleForScreen(_screen);
            SaveToFile = false;
            FilePath = "";
            // A DPI change recomputes the button sizes, because they are derived from the window
            // height.
            DpiChanged += ScreenShotWindow_DpiChanged;
        }

        private void ScreenShotWindow_DpiChanged(object sender, DpiChangedEventArgs e)
        {
            SetButtonSizes();
        }

        private void SetButtonSizes()
        {
            // The button edge is 5% of the window height, rounded; for example, a height of 1080
            // gives 54.
            double size = Math.Round(Height * 5d / 100d);
            ButtonSize = size;
            // Every child of `Buttons` is cast to `ToolbarButton` and given the same square size.
            foreach (var child in Buttons.Children)
            {
                var button = child as ToolbarButton;
                button.Width = size;
                button.Height = size;
            }
        }

        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            WindowState = WindowState.Maximized;
            // The selection is moved to the origin before `ResizeBorder`, so `Cover` matches the
            // rectangle's current size at that position.
            Canvas.SetLeft(SelectRect, 0d);
            Canvas.SetTop(SelectRect, 0d);
            ResizeBorder();
            SetButtonSizes();
            UsageLabel.Visibility = Visibility.Visible;
        }

        private void Window_Closing(object sender, CancelEventArgs e)
        {
        }

        protected void OnPropertyChanged(string name)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(name));
        }

        private void ScreenShotCanvas_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // A new press hides the usage hint and closes any popup left open by the previous
            // selection.
            UsageLabel.Visibility = Visibility.Collapsed;
            ActionPopup.Visibility = Visibility.Collapsed;
            ActionPopup.IsOpen = false;
            _selecting = true;
            _startPoint = e.GetPosition(ScreenShotCanvas);
            _startScreenPoint = new Point(System.Windows.Forms.Control.MousePosition.X, System.Windows.Forms.Control.MousePosition.Y);
            // Each new selection starts as a 1×1 rectangle at the press point, so `ResizeBorder`
            // opens only that spot in `Cover`.
            SelectRect.Height = 1d;
            SelectRect.Width = 1d;
            SelectRect.Visibility = Visibility.Visible;
            Canvas.SetLeft(SelectRect, _startPoint.X);
            Canvas.SetTop(SelectRect, _startPoint.Y);
            ResizeBorder();
        }

        private void ScreenShotCanvas_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            // Clearing the flag first stops later mouse moves from changing the finished
            // selection.
            _selecting = false;
            ResizeBorder();
            var bounds = GetSelectionBounds();
            // A selection 10 units or smaller in either dimension gets no popup; for example, a
            // click without a drag leaves the 1×1 rectangle.
            if (bounds.Width > 10d && bounds.Height > 10d)
            {
                ActionPopup.Visibility = Visibility.Visible;
                // When the selection's bottom is closer than one button plus 10 to the canvas
                // bottom, the popup is placed relative to the selection and offset by its width
                // and height. Otherwise it goes below it. For example, with a canvas height of
                // 1080 and 54-unit buttons, any bottom past 1016 uses relative placement.
                if (bounds.Bottom > ScreenShotCanvas.ActualHeight - (_buttonSize + 10d))
                {
                    ActionPopup.Placement = PlacementMode.Relative;
                    ActionPopup.HorizontalOffset = bounds.Width;
                    ActionPopup.VerticalOffset = bounds.Height;
                }
                else
                {
                    ActionPopup.HorizontalOffset = 0d;
                    ActionPopup.VerticalOffset = 0d;
                    ActionPopup.Placement = PlacementMode.Bottom;
                }
                ActionPopup.IsOpen = true;
            }
        }

        /// <summary>
        /// Whichever point is smaller on each axis becomes the left or top edge, and the size is
        /// the absolute difference. For example, start (300,200) and end (100,250) give left 100,
        /// width 200, top 200 and height 50.
        /// </summary>
        private void ShowSelection(Point start, Point end)
        {
            if (start.X < end.X)
            {
                Canvas.SetLeft(SelectRect, start.X);
                SelectRect.Width = end.X - start.X;
                AdjustBorderLeftRight(start.X, start.X + SelectRect.Width);
            }
            else
            {
                Canvas.SetLeft(SelectRect, end.X);
                SelectRect.Width = start.X - end.X;
                AdjustBorderLeftRight(end.X, end.X + SelectRect.Width);
            }

            if (start.Y < end.Y)
            {
                Canvas.SetTop(SelectRect, start.Y);
                SelectRect.Height = end.Y - start.Y;
                AdjustBorderTopBottom(start.Y, start.Y + SelectRect.Height);
            }
            else
            {
                Canvas.SetTop(SelectRect, end.Y);
                SelectRect.Height = start.Y - end.Y;
                AdjustBorderTopBottom(end.Y, end.Y + SelectRect.Height);
            }
        }

        /// <summary>
        /// Only the top and bottom thicknesses are replaced and left and right are kept, so the two
        /// calls in `ShowSelection` together set all four.
        /// </summary>
        private void AdjustBorderTopBottom(double top, double bottom)
        {
            var thickness = Cover.BorderThickness;
            Cover.BorderThickness = new Thickness(thickness.Left, top, thickness.Right, ScreenShotCanvas.ActualHeight - bottom);
        }

        /// <summary>
        /// Right thickness is the canvas width minus the right edge, which leaves the selected
        /// columns uncovered.
        /// </summary>
        private void AdjustBorderLeftRight(double left, double right)
        {
            var thickness = Cover.BorderThickness;
            Cover.BorderThickness = new Thickness(left, thickness.Top, ScreenShotCanvas.ActualWidth - right, thickness.Bottom);
        }

        private void ScreenShotCanvas_PreviewMouseMove(object sender, MouseEventArgs e)
        {
            if (_selecting)
            {
                var position = e.GetPosition(ScreenShotCanvas);
                ShowSelection(_startPoint, position);
            }
        }

        /// <summary>
        /// Sets all four thicknesses at once from the rectangle's current canvas bounds.
        /// </summary>
        private void ResizeBorder()
        {
            var bounds = GetSelectionBounds();
            Cover.BorderThickness = new Thickness(bounds.Left, bounds.Top, ScreenShotCanvas.ActualWidth - bounds.Right, ScreenShotCanvas.ActualHeight - bounds.Bottom);
        }

        private Rect GetSelectionBounds()
        {
            return new Rect(Canvas.GetLeft(SelectRect), Canvas.GetTop(SelectRect), SelectRect.Width, SelectRect.Height);
        }

        private void SetCaptureSelection()
        {
            // `PointToScreen` gives the corner in screen pixels, while `Width` and `Height` are in
            // WPF units and are multiplied by `_scale`. For example, with a scale of 1.5 a width
            // of 200 becomes 300. The int casts drop fractions.
            var topLeft = SelectRect.PointToScreen(new Point(0d, 0d));
            CaptureRect = new System.Drawing.Rectangle(
                (int)topLeft.X,
                (int)topLeft.Y,
                (int)(SelectRect.Width * _scale),
                (int)(SelectRect.Height * _scale));
        }

        /// <summary>
        /// The suggested file name and folder come from `ScreenShot.MakePath`; the method returns
        /// an empty string when the dialog is cancelled.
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
            if (result == true)
            {
                return dlg.FileName;
            }
            return "";
        }

        /// <summary>
        /// `CaptureRect` is set before the dialog opens; on cancel the window stays open with the
        /// selection unchanged.
        /// </summary>
        private void SaveButton_OnAction(object sender, ButtonActionEventArgs args)
        {
            SetCaptureSelection();
            var path = GetSaveFilePath();
            if (path != "")
            {
                SaveToFile = true;
                FilePath = path;
                DialogResult = true;
                Close();
            }
        }

        private void ShootButton_OnAction(object sender, ButtonActionEventArgs args)
        {
            // Capture without saving: `SaveToFile` keeps the false value set in the constructor.
            SetCaptureSelection();
            DialogResult = true;
            Close();
        }

        private void ExitButton_OnAction(object sender, ButtonActionEventArgs args)
        {
            // `DialogResult` false tells the opener that nothing was chosen; `CaptureRect` is not
            // updated.
            DialogResult = false;
            Close();
        }
    }
}
