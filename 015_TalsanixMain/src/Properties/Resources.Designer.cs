namespace Talsanix.Main.Properties {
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
                    resourceMan = new global::System.Resources.ResourceManager("Talsanix.Main.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static System.Drawing.Bitmap arrows {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("arrows", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap blue {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("blue", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap blueprint {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("blueprint", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap caffee {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("caffee", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap caramel {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("caramel", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap close_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("close_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap close_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("close_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap darkside {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("darkside", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap default_icon {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("default_icon", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap devexpress_2013_gray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("devexpress_2013_gray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap devexpress_2013_light_gray {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("devexpress_2013_light_gray", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap foggy {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("foggy", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap glassoceans {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("glassoceans", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap icon_setting {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("icon_setting", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap imaginary {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("imaginary", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap left_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("left_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap left_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("left_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap lilian {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("lilian", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap liquid_sky {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("liquid_sky", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap login_btn {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("login_btn", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap login_btn_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("login_btn_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap login_close_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("login_close_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap london_liquid_sky {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("london_liquid_sky", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap max_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("max_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap max_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("max_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap mcskin {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("mcskin", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap metropolis {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("metropolis", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap money_twins {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("money_twins", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap newlogin {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("newlogin", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2007_black {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2007_black", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2007_blue {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2007_blue", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2007_green {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2007_green", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2007_pink {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2007_pink", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2007_silver {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2007_silver", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2010_black {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2010_black", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2010_bule {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2010_bule", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap office_2010_silver {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("office_2010_silver", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap pumpkin {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("pumpkin", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap resx {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("resx", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap search_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("search_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap setting {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("setting", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap seven {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("seven", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap seven_classic {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("seven_classic", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sharp {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sharp", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap smail_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("smail_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap smail_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("smail_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap split {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("split", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap springtime {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("springtime", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_backgroud {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_backgroud", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_btn_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_btn_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_btn_min {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_btn_min", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_btn_min_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_btn_min_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_btn_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_btn_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_cggl {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_cggl", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_gdzc {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_gdzc", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_khgl {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_khgl", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_khgx {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_khgx", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_page_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_page_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_page_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_page_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_pzjk {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_pzjk", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_scgx {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_scgx", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_scl {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_scl", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_sczw {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_sczw", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap sub_tip_backgound {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("sub_tip_backgound", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap summer {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("summer", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap swapuser {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("swapuser", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap tab_bg {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("tab_bg", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap the_asphalt_world {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("the_asphalt_world", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap valentine {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("valentine", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap vs_2010 {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("vs_2010", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap window_default {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("window_default", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap window_select {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("window_select", resourceCulture))); }
        }

        internal static System.Drawing.Bitmap xmas_blue {
            get { return ((System.Drawing.Bitmap)(ResourceManager.GetObject("xmas_blue", resourceCulture))); }
        }
    }
}
