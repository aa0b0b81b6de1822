// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): SimpleButton as a WinForms Button; DropDownButton opens its PopupMenu.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>A Button; Click is raised with the SimpleButton as sender.</summary>
    public partial class SimpleButton : Button
    {
        private bool _allowFocus = true;

        public SimpleButton()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            UseVisualStyleBackColor = true;
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>False: the button never takes the focus.</summary>
        public bool AllowFocus
        {
            get { return _allowFocus; }
            set { _allowFocus = value; SetStyle(ControlStyles.Selectable, value); TabStop = value; }
        }

        public BorderStyles ButtonStyle { get; set; }
    }

    /// <summary>
    /// A button that opens DropDownControl (a PopupMenu) under itself: a click raises Click first (handlers may
    /// prepare the menu), then the menu pops up.
    /// </summary>
    public partial class DropDownButton : SimpleButton
    {
        public PopupMenu DropDownControl { get; set; }
        public DropDownArrowStyle DropDownArrowStyle { get; set; }
        public bool ActAsDropDown { get; set; }

        public event EventHandler ShowDropDownControl;

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            ShowDropDown();
        }

        public void ShowDropDown()
        {
            if (DropDownControl == null) return;
            ShowDropDownControl?.Invoke(this, EventArgs.Empty);
            DropDownControl.ShowPopup(this, new Point(0, Height));
        }

        public void HideDropDown() { if (DropDownControl != null) DropDownControl.HidePopup(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (DropDownArrowStyle == DropDownArrowStyle.Hide || DropDownControl == null) return;
            int x = Width - 12, y = Height / 2 - 1;
            using (Brush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                e.Graphics.FillPolygon(b, new[] { new Point(x, y), new Point(x + 7, y), new Point(x + 3, y + 4) });
        }
    }
}
