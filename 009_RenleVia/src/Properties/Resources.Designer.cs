namespace RenleVia.Properties {
    
    
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        internal Resources() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("RenleVia.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string MessageToast {
            get {
                return ResourceManager.GetString("MessageToast", resourceCulture);
            }
        }
        
        internal static string strCheckLogin {
            get {
                return ResourceManager.GetString("strCheckLogin", resourceCulture);
            }
        }
        
        internal static string strCheckLoginAbroad {
            get {
                return ResourceManager.GetString("strCheckLoginAbroad", resourceCulture);
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightToolbarArrowLeft {
            get {
                object obj = ResourceManager.GetObject("SpotlightToolbarArrowLeft", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightToolbarArrowRight {
            get {
                object obj = ResourceManager.GetObject("SpotlightToolbarArrowRight", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightToolbarExit {
            get {
                object obj = ResourceManager.GetObject("SpotlightToolbarExit", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightToolbarFBI {
            get {
                object obj = ResourceManager.GetObject("SpotlightToolbarFBI", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightToolbarLampClose {
            get {
                object obj = ResourceManager.GetObject("SpotlightToolbarLampClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightToolbarLampOpen {
            get {
                object obj = ResourceManager.GetObject("SpotlightToolbarLampOpen", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap SpotlightTooltipClose {
            get {
                object obj = ResourceManager.GetObject("SpotlightTooltipClose", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnUpKeBianTuoBian_max {
            get {
                object obj = ResourceManager.GetObject("btnUpKeBianTuoBian_max", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap btnUpKeBianTuoBian_min {
            get {
                object obj = ResourceManager.GetObject("btnUpKeBianTuoBian_min", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        internal static System.Drawing.Bitmap xian1 {
            get {
                object obj = ResourceManager.GetObject("xian1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
