namespace Talsanix.FileManager.Properties {
    /// <summary>
    /// 强类型资源类（图片资源，对应 Resources.resx）
    /// </summary>
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("Talsanix.FileManager.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap amr_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("amr_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap c_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("c_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap folder_unempty {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("folder_unempty", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap pdf_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pdf_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap pic_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pic_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap ppt_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("ppt_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap rar_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("rar_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap txt_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("txt_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap unknow_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("unknow_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap word_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("word_60", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap xls_60 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("xls_60", resourceCulture))); }
        }
    }
}
