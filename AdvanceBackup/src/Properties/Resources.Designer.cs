namespace AdvanceBackup.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the tile, button and help images of the Server tab (placeholders: blank, the buttons a plain blue of their size).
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
                    resourceMan = new global::System.Resources.ResourceManager("AdvanceBackup.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap ib_miniarrow {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ib_miniarrow"))); }
        }

        internal static System.Drawing.Bitmap ib_serverico_backup {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ib_serverico_backup"))); }
        }

        internal static System.Drawing.Bitmap ib_serverico_restore {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ib_serverico_restore"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_big_nor {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_big_nor"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_medium_clk {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_medium_clk"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_medium_nor {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_medium_nor"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_medium_ovr {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_medium_ovr"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_small_clk {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_small_clk"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_small_nor {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_small_nor"))); }
        }

        internal static System.Drawing.Bitmap ide_btn_small_ovr {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_btn_small_ovr"))); }
        }

        internal static System.Drawing.Bitmap ide_help12_1 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ide_help12_1"))); }
        }

        internal static System.Drawing.Bitmap ids_btn_serverlogin_normal {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ids_btn_serverlogin_normal"))); }
        }
    }
}
