// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): PanelControl, GroupControl and XtraScrollableControl as WinForms panels.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A Panel; BorderStyle NoBorder has no frame, any other style a single line.</summary>
    public partial class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles _borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            // LookAndFeel is created here, but nothing in this stub reads it, so skin and style
            // settings do not change how the panel is drawn. In DevExpress they do.
            LookAndFeel = new UserLookAndFeel();
            ApplyBorder();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }

        public new BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; ApplyBorder(); } }

        /// <summary>An image drawn centred in the panel.</summary>
        public Image ContentImage { get { return BackgroundImage; } set { BackgroundImage = value; BackgroundImageLayout = ImageLayout.Center; } }

        public void BeginInit() { }
        public void EndInit() { }

        protected virtual void ApplyBorder()
        {
            base.BorderStyle = _borderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
        }
    }

    /// <summary>A framed panel with its Text as a caption band at the top; children lay out below the caption.</summary>
    public partial class GroupControl : PanelControl
    {
        public GroupControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
            ShowCaption = true;
        }

        public bool ShowCaption { get; set; }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();

        private int CaptionHeight { get { return ShowCaption ? Font.Height + 8 : 0; } }

        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                int h = CaptionHeight;
                return new Rectangle(r.X, r.Y + h, r.Width, Math.Max(0, r.Height - h));
            }
        }

        protected override void OnTextChanged(EventArgs e) { base.OnTextChanged(e); Invalidate(); }
        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); PerformLayout(); Invalidate(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowCaption) return;
            Rectangle band = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            using (Brush b = new SolidBrush(ControlPaint.Light(BackColor)))
                e.Graphics.FillRectangle(b, band);
            e.Graphics.DrawLine(SystemPens.ControlDark, 0, band.Bottom - 1, band.Right, band.Bottom - 1);
            TextRenderer.DrawText(e.Graphics, Text, AppearanceCaption.Font ?? Font, new Rectangle(6, 0, band.Width - 12, band.Height),
                AppearanceCaption.ForeColor.IsEmpty ? ForeColor : AppearanceCaption.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A scrolling container (AutoScroll on).</summary>
    public partial class XtraScrollableControl : ScrollableControl
    {
        public XtraScrollableControl()
        {
            AutoScroll = true;
            SetStyle(ControlStyles.Selectable | ControlStyles.ContainerControl | ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }
        public UserLookAndFeel LookAndFeel { get; private set; }
    }
}
