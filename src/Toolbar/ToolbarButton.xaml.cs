/*
 * A WPF user control that shows one of two bitmaps to mark an on or off state, and raises OnAction
 * with a DualStateButtonAction when pressed. ButtonAction sets the behaviour: OnOff toggles on
 * each press, OnOnly only switches on, and PressedOnly stays on while held and goes off on
 * release. The OnImage and OffImage names are resolved through ResourceExt when the control loads
 * or when ChangeImages is called. Until then ShowImage has no bitmaps to show. Hovering shows the
 * on image, and leaving restores the state saved in _lastState.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Imaging;

namespace ScreenLib.Toolbar
{
    public delegate void ButtonActionEvent(object sender, ButtonActionEventArgs args);

    public enum DualStateButtonAction
    {
        ClickedOff,
        ClickedOn,
        ClickedAlreadyOn,
        PressedOn,
        PressedOff
    }

    /// <summary>
    /// Interaction logic for ToolbarButton.xaml
    /// </summary>
    public partial class ToolbarButton : UserControl
    {
        public enum ButtonType
        {
            OnOff,
            PressedOnly,
            OnOnly
        }

        public static readonly DependencyProperty OffImageProperty =
            DependencyProperty.Register("OffImage", typeof(string), typeof(ToolbarButton), new PropertyMetadata(""));

        public static readonly DependencyProperty ButtonActionProperty =
            DependencyProperty.Register("ButtonAction", typeof(ButtonType), typeof(ToolbarButton),
                new PropertyMetadata(ButtonType.OnOff));

        public static readonly DependencyProperty IsExclusiveProperty =
            DependencyProperty.Register("IsExclusive", typeof(bool), typeof(ToolbarButton),
                new PropertyMetadata(false));

        public static readonly DependencyProperty OnImageProperty =
            DependencyProperty.Register("OnImage", typeof(string), typeof(ToolbarButton), new PropertyMetadata(""));

        private BitmapSource _on;
        private BitmapSource _off;
        private bool _isOn;
        /// <summary>
        /// The state shown again on mouse leave. IsOn and mouse enter both set it, so a hover can
        /// show the on image without changing IsOn.
        /// </summary>
        private bool _lastState;

        public event ButtonActionEvent OnAction;

        public string OffImage
        {
            get => (string) GetValue(OffImageProperty);
            set => SetValue(OffImageProperty, value);
        }

        public ButtonType ButtonAction
        {
            get => (ButtonType) GetValue(ButtonActionProperty);
            set => SetValue(ButtonActionProperty, value);
        }

        public bool IsExclusive
        {
            get => (bool) GetValue(IsExclusiveProperty);
            set => SetValue(IsExclusiveProperty, value);
        }

        public string OnImage
        {
            get => (string) GetValue(OnImageProperty);
            set => SetValue(OnImageProperty, value);
        }

        public bool IsOn
        {
            get => _isOn;
            // Also updates _lastState, so a later mouse leave does not bring back the image from
            // before the click. Setting IsOn never raises OnAction.
            set
            {
                _isOn = value;
                _lastState = value;
                ShowImage(_isOn);
            }
        }

        public ToolbarButton()
        {
            InitializeComponent();
        }

        private void ButtonGrid_PreviewMouseDown(object sender, MouseButtonEventArgs e)
        {
            switch (ButtonAction)
            {
                case ButtonType.OnOnly:
                    // A press while already on keeps the state and reports ClickedAlreadyOn
                    // instead of ClickedOn.
                    if (!_isOn)
                    {
                        IsOn = true;
                        OnAction?.Invoke(this, new ButtonActionEventArgs(DualStateButtonAction.ClickedOn));
                    }
                    else
                        OnAction?.Invoke(this, new ButtonActionEventArgs(DualStateButtonAction.ClickedAlreadyOn));

                    break;
                case ButtonType.OnOff:
                    // The state is flipped before the event is raised, so the event reports the
                    // new state: a press while off gives ClickedOn, and a press while on gives
                    // ClickedOff.
                    IsOn = !IsOn;
                    OnAction?.Invoke(this, new ButtonActionEventArgs(IsOn
                        ? DualStateButtonAction.ClickedOn
                        : DualStateButtonAction.ClickedOff));
                    break;
                case ButtonType.PressedOnly:
                    IsOn = true;
                    OnAction?.Invoke(this, new ButtonActionEventArgs(DualStateButtonAction.PressedOn));
                    break;
            }

            // Marks the press as handled in every mode. For PressedOnly, switching back off is
            // left to the mouse-up handler.
            e.Handled = true;
        }

        private void ButtonGrid_PreviewMouseMove(object sender, MouseEventArgs e)
        {
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            LoadImages();

            // Runs after the images are loaded, so the off image appears. Any IsOn value set
            // before loading is reset to false here.
            IsOn = false;
        }

        private void LoadImages()
        {
            _on = ResourceExt.GetBitmapSourceByName(OnImage, false);
            _off = ResourceExt.GetBitmapSourceByName(OffImage, false);
        }

        /// <summary>
        /// Swaps both image names, reloads them, and redraws for the current state. The change
        /// shows at once without altering IsOn or _lastState.
        /// </summary>
        public void ChangeImages(string onImage, string offImage)
        {
            OnImage = onImage;
            OffImage = offImage;
            LoadImages();
            ShowImage(_isOn);
        }

        private void ShowImage(bool isOn)
        {
            ButtonImage.Source = isOn ? _on : _off;
        }

        private void ButtonGrid_PreviewMouseUp(object sender, MouseButtonEventArgs e)
        {
            // Only PressedOnly reacts to release. It pairs the earlier PressedOn with PressedOff
            // when the release reaches this control.
            if (ButtonAction == ButtonType.PressedOnly)
            {
                IsOn = false;
                OnAction?.Invoke(this, new ButtonActionEventArgs(DualStateButtonAction.PressedOff));
            }
        }

        private void ButtonGrid_MouseEnter(object sender, MouseEventArgs e)
        {
            // Saves the current state before showing the hover image, so leaving restores it.
            _lastState = _isOn;
            ShowImage(true);
        }

        private void ButtonGrid_MouseLeave(object sender, MouseEventArgs e)
        {
            ShowImage(_lastState);
        }

        private void ButtonGrid_PreviewTouchDown(object sender, TouchEventArgs e)
        {
            // Touch down changes only the image. It leaves IsOn, _lastState and OnAction
            // untouched.
            ShowImage(true);
        }
    }

    public class ButtonActionEventArgs : EventArgs
    {
        public ButtonActionEventArgs(DualStateButtonAction action)
        {
            Action = action;
        }

        public DualStateButtonAction Action { get; set; }
    }
}
