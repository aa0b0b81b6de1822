// Stand-in for DevExpress WinForms (DevExpress.Utils): appearance bags; owners apply font and colours to themselves.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>Font, colours and text options of an element. Raises Changed on every assignment.</summary>
    public partial class AppearanceObject
    {
        private Font _font;
        private Color _backColor = Color.Empty, _foreColor = Color.Empty, _borderColor = Color.Empty;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
            TextOptions.Changed += (s, e) => OnChanged();
        }

        public event EventHandler Changed;

        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }
        public Font Font { get { return _font; } set { _font = value; Options.UseFont = value != null; OnChanged(); } }
        /// <summary>
        /// DevExpress turns on Options.UseBackColor when BackColor is assigned, and likewise
        /// UseForeColor and UseBorderColor. These stub setters leave the Use flags unchanged; only
        /// the Font setter updates its flag, UseFont.
        /// </summary>
        public Color BackColor { get { return _backColor; } set { _backColor = value; OnChanged(); } }
        public Color ForeColor { get { return _foreColor; } set { _foreColor = value; OnChanged(); } }
        public Color BorderColor { get { return _borderColor; } set { _borderColor = value; OnChanged(); } }

        protected virtual void OnChanged() { Changed?.Invoke(this, EventArgs.Empty); }

        /// <summary>Copies the font and colours that were set onto a control (a transparent colour the control refuses is skipped).</summary>
        public void ApplyTo(Control control, bool backColor = true)
        {
            if (control == null) return;
            if (_font != null && !Equals(control.Font, _font)) control.Font = _font;
            if (!_foreColor.IsEmpty && control.ForeColor != _foreColor) control.ForeColor = _foreColor;
            if (backColor && !_backColor.IsEmpty && control.BackColor != _backColor)
            {
                try { control.BackColor = _backColor; } catch (ArgumentException) { }
            }
        }

        /// <summary>The horizontal alignment as a WinForms content alignment (vertically centred).</summary>
        public ContentAlignment ToContentAlignment(ContentAlignment fallback)
        {
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Near: return ContentAlignment.MiddleLeft;
                case HorzAlignment.Center: return ContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return ContentAlignment.MiddleRight;
                default: return fallback;
            }
        }

        public HorizontalAlignment ToHorizontalAlignment()
        {
            switch (TextOptions.HAlignment)
            {
                case HorzAlignment.Center: return HorizontalAlignment.Center;
                case HorzAlignment.Far: return HorizontalAlignment.Right;
                default: return HorizontalAlignment.Left;
            }
        }
    }

    public partial class AppearanceOptions
    {
        public bool UseBackColor { get; set; }
        public bool UseFont { get; set; }
        public bool UseTextOptions { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public partial class TextOptions
    {
        private HorzAlignment _h; private VertAlignment _v; private WordWrap _w;
        public event EventHandler Changed;
        public HorzAlignment HAlignment { get { return _h; } set { _h = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public VertAlignment VAlignment { get { return _v; } set { _v = value; Changed?.Invoke(this, EventArgs.Empty); } }
        public WordWrap WordWrap { get { return _w; } set { _w = value; Changed?.Invoke(this, EventArgs.Empty); } }
    }
}
