// Stand-in for DevExpress WinForms: namespaces the code imports without using a type from them. A namespace exists
// in a compiled library only through a public type, so each holds one small type.
namespace DevExpress.Skins
{
    /// <summary>Skins are names only in the stand-in (see UserLookAndFeel.SetSkinStyle).</summary>
    public partial class SkinManager
    {
        private static readonly SkinManager _default = new SkinManager();
        public static SkinManager Default { get { return _default; } }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }
}

namespace DevExpress.XtraEditors.ButtonPanel
{
    public partial class ButtonEventArgs : System.EventArgs { }
}
