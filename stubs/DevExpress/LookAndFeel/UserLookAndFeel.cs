// Stand-in for DevExpress WinForms (DevExpress.LookAndFeel): skins are names only; nothing is repainted.
using System;

namespace DevExpress.LookAndFeel
{
    public enum LookAndFeelStyle { Flat, UltraFlat, Style3D, Office2003, Skin }

    public partial class UserLookAndFeel
    {
        private static readonly UserLookAndFeel _default = new UserLookAndFeel();
        public static UserLookAndFeel Default { get { return _default; } }

        public UserLookAndFeel() { Style = LookAndFeelStyle.Skin; UseDefaultLookAndFeel = true; SkinName = "DevExpress Style"; }

        public LookAndFeelStyle Style { get; set; }
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }

        /// <summary>Raised after SetSkinStyle changed the skin.</summary>
        public event EventHandler StyleChanged;

        public void SetSkinStyle(string skinName)
        {
            SkinName = skinName;
            Style = LookAndFeelStyle.Skin;
            UseDefaultLookAndFeel = false;
            StyleChanged?.Invoke(this, EventArgs.Empty);
        }
    }
}
