namespace Talsanix.Workflow.Properties
{
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Talsanix.Workflow.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static global::System.Drawing.Bitmap head_tx
        {
            get
            {
                object obj = ResourceManager.GetObject("head_tx", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap head_tx_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("head_tx_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_arrow
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_arrow", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_arrow_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_arrow_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_arrow1
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_arrow1", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_arrow1_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_arrow1_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cg
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cg", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cg_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cg_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cg_white
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cg_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cg_white_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cg_white_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cha
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cha", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cha_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cha_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cha_white
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cha_white", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_cha_white_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_cha_white_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_circle_red
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_circle_red", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_circle_red_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_circle_red_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_close
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_close", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_close_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_close_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_home
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_home", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_home_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_home_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_lzbzsz
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_lzbzsz", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_lzbzsz_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_lzbzsz_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_lzbzsz_gray
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_lzbzsz_gray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_lzbzsz_gray_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_lzbzsz_gray_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_news
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_news", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_news_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_news_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_search
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_search", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_search_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_search_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xllzsz
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xllzsz", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xllzsz_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xllzsz_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xllzsz_gray
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xllzsz_gray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xllzsz_gray_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xllzsz_gray_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xlsz
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xlsz", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xlsz_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xlsz_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xlsz_gray
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xlsz_gray", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap icon_xlsz_gray_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("icon_xlsz_gray_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap logo
        {
            get
            {
                object obj = ResourceManager.GetObject("logo", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }

        internal static global::System.Drawing.Bitmap logo_2x
        {
            get
            {
                object obj = ResourceManager.GetObject("logo_2x", resourceCulture);
                return ((global::System.Drawing.Bitmap)(obj));
            }
        }
    }
}
