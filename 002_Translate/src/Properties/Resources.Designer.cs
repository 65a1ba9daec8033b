namespace Translate.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if ((resourceMan == null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Translate.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Icon lang64 {
            get {
                return ((System.Drawing.Icon)(ResourceManager.GetObject("lang64")));
            }
        }
        
        internal static System.Drawing.Bitmap im_save {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("im_save")));
            }
        }
        
        internal static System.Drawing.Bitmap im_font {
            get {
                return ((System.Drawing.Bitmap)(ResourceManager.GetObject("im_font")));
            }
        }
    }
}
