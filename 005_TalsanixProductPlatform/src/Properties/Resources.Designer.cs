namespace Talsanix.ProductPlatform.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Talsanix.ProductPlatform.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap _111 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("_111", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap mesbj {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mesbj", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap right_bg {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("right_bg", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap 密码 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("密码", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap 帐套配置 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("帐套配置", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap 机台 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("机台", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap 机台设置 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("机台设置", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap 用户名 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("用户名", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap 车间 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("车间", resourceCulture))); }
        }
    }
}
