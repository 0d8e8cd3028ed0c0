namespace ScreenLib.Properties {

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "15.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ScreenLib.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }

        internal static System.Drawing.Bitmap black_off {
            get {
                object obj = ResourceManager.GetObject("black_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap black_on {
            get {
                object obj = ResourceManager.GetObject("black_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap blue_off {
            get {
                object obj = ResourceManager.GetObject("blue_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap blue_on {
            get {
                object obj = ResourceManager.GetObject("blue_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cursor_off {
            get {
                object obj = ResourceManager.GetObject("cursor_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap cursor_on {
            get {
                object obj = ResourceManager.GetObject("cursor_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap erase_all_ink_off {
            get {
                object obj = ResourceManager.GetObject("erase_all_ink_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap erase_all_ink_on {
            get {
                object obj = ResourceManager.GetObject("erase_all_ink_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap eraser_off {
            get {
                object obj = ResourceManager.GetObject("eraser_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap eraser_on {
            get {
                object obj = ResourceManager.GetObject("eraser_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exit_off {
            get {
                object obj = ResourceManager.GetObject("exit_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap exit_on {
            get {
                object obj = ResourceManager.GetObject("exit_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap green_off {
            get {
                object obj = ResourceManager.GetObject("green_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap green_on {
            get {
                object obj = ResourceManager.GetObject("green_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap laser_off {
            get {
                object obj = ResourceManager.GetObject("laser_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap laser_on {
            get {
                object obj = ResourceManager.GetObject("laser_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap laser_pointer {
            get {
                object obj = ResourceManager.GetObject("laser_pointer", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ok_off {
            get {
                object obj = ResourceManager.GetObject("ok_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap ok_on {
            get {
                object obj = ResourceManager.GetObject("ok_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap red_off {
            get {
                object obj = ResourceManager.GetObject("red_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap red_on {
            get {
                object obj = ResourceManager.GetObject("red_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap save_off {
            get {
                object obj = ResourceManager.GetObject("save_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap save_on {
            get {
                object obj = ResourceManager.GetObject("save_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap screenAnnotator {
            get {
                object obj = ResourceManager.GetObject("screenAnnotator", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap screenshot_off {
            get {
                object obj = ResourceManager.GetObject("screenshot_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap screenshot_on {
            get {
                object obj = ResourceManager.GetObject("screenshot_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap violet_off {
            get {
                object obj = ResourceManager.GetObject("violet_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap violet_on {
            get {
                object obj = ResourceManager.GetObject("violet_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap white_off {
            get {
                object obj = ResourceManager.GetObject("white_off", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static System.Drawing.Bitmap white_on {
            get {
                object obj = ResourceManager.GetObject("white_on", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
