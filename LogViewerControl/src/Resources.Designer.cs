namespace LogViewerControl {
    /// <summary>
    ///   A strongly-typed resource class for the images of the log viewer's menu and list.
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        internal Resources() {
        }
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("LogViewerControl.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }
        
        internal static System.Drawing.Bitmap Archive {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Archive"))); }
        }
        
        internal static System.Drawing.Bitmap Delete {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("Delete"))); }
        }
        
        internal static System.Drawing.Bitmap deleteAll {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("deleteAll"))); }
        }
        
        internal static System.Drawing.Bitmap deleteSelected {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("deleteSelected"))); }
        }
    }
}
