// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): RangeControl kept as a plain placeholder control.
using System.ComponentModel;
using System.Windows.Forms;

namespace DevExpress.XtraEditors
{
    /// <summary>The scheduler's range strip: keeps its settings, draws nothing of its own.</summary>
    public partial class RangeControl : Control, ISupportInitialize
    {
        public RangeControl() { SetStyle(ControlStyles.SupportsTransparentBackColor, true); }
        public object Client { get; set; }
        public double VisibleRangeMaximumScaleFactor { get; set; }
        public double VisibleRangeScaleFactor { get; set; }
        public void BeginInit() { }
        public void EndInit() { }
    }
}
