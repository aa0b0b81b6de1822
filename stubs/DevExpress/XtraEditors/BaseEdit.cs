// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): the editor base: EditValue, Properties, events raised with the editor as sender.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Base of the editors. An editor is a Control that hosts one WinForms box (InnerControl); the box's
    /// clicks, mouse and key events are raised again on the editor, so handlers get the editor as sender.
    /// EditValue is the value; the box shows it; a change by the user sets EditValue and raises EditValueChanged.
    /// Properties is the editor's RepositoryItem (each editor hides it with its own type); every change to it
    /// reaches OnPropertiesChanged.
    /// </summary>
    public partial class BaseEdit : Control
    {
        private readonly RepositoryItem _properties;
        private object _editValue;
        private int _syncing;
        private Control _inner;

        public BaseEdit()
        {
            _properties = CreateRepositoryItem();
            _properties.OwnerEdit = this;
            SetStyle(ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
        }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        public RepositoryItem Properties { get { return _properties; } }

        /// <summary>The hosted WinForms box (null until the subclass created it).</summary>
        public Control InnerControl { get { return _inner; } }

        /// <summary>True while the editor pushes EditValue into its box (box events then do not change EditValue).</summary>
        protected bool IsSyncing { get { return _syncing > 0; } }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;

        public virtual object EditValue
        {
            get { return _editValue; }
            set
            {
                if (ValueEquals(_editValue, value)) { ShowValue(value); return; }
                ChangingEventArgs ce = new ChangingEventArgs(_editValue, value);
                OnEditValueChanging(ce);
                if (ce.Cancel) return;
                _editValue = value;
                ShowValue(value);
                IsModified = true;
                OnEditValueChanged(EventArgs.Empty);
            }
        }

        public bool IsModified { get; set; }

        /// <summary>Not used by the stand-in beyond keeping the value (menus are the box's own).</summary>
        public BarManager MenuManager { get; set; }

        public BorderStyles BorderStyle { get { return _properties.BorderStyle; } set { _properties.BorderStyle = value; } }

        /// <summary>Shows the current EditValue again in the box.</summary>
        public virtual void RefreshEditValue() { ShowValue(_editValue); }

        public virtual void Reset() { EditValue = null; }

        /// <summary>Pushes a value into the box without reacting to the box's change events.</summary>
        protected void ShowValue(object value)
        {
            _syncing++;
            try { ShowEditValue(value); }
            finally { _syncing--; }
        }

        /// <summary>Subclasses show a value in their box.</summary>
        protected virtual void ShowEditValue(object value) { }

        /// <summary>Called by a subclass when the user changed the box: takes the value and raises EditValueChanged.</summary>
        protected void SetEditValueFromInner(object value)
        {
            if (IsSyncing || ValueEquals(_editValue, value)) return;
            ChangingEventArgs ce = new ChangingEventArgs(_editValue, value);
            OnEditValueChanging(ce);
            if (ce.Cancel) { ShowValue(_editValue); return; }
            _editValue = value;
            IsModified = true;
            OnEditValueChanged(EventArgs.Empty);
        }

        protected virtual void OnEditValueChanging(ChangingEventArgs e) { EditValueChanging?.Invoke(this, e); }
        protected virtual void OnEditValueChanged(EventArgs e) { EditValueChanged?.Invoke(this, e); }

        protected static bool ValueEquals(object a, object b)
        {
            if (a is DBNull) a = null;
            if (b is DBNull) b = null;
            if (a == null || b == null) return a == null && b == null;
            return a.GetType() == b.GetType() && Equals(a, b);
        }

        protected static string ValueToText(object value)
        {
            return value == null || value is DBNull ? "" : Convert.ToString(value);
        }

        /// <summary>Applies Properties (appearance, read-only, border …) to the editor; subclasses add their own.</summary>
        protected internal virtual void OnPropertiesChanged()
        {
            _properties.Appearance.ApplyTo(this);
        }

        /// <summary>Makes a box the hosted control: docked to fill, its events raised again by the editor.</summary>
        protected void SetInnerControl(Control inner)
        {
            _inner = inner;
            inner.Dock = DockStyle.Fill;
            inner.Click += (s, e) => OnClick(e);
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.MouseClick += (s, e) => OnMouseClick(Translate(e));
            inner.MouseDoubleClick += (s, e) => OnMouseDoubleClick(Translate(e));
            inner.MouseDown += (s, e) => OnMouseDown(Translate(e));
            inner.MouseUp += (s, e) => OnMouseUp(Translate(e));
            inner.MouseMove += (s, e) => OnMouseMove(Translate(e));
            inner.MouseEnter += (s, e) => OnMouseEnter(e);
            inner.MouseLeave += (s, e) => OnMouseLeave(e);
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) => OnKeyPress(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
            Controls.Add(inner);
        }

        private MouseEventArgs Translate(MouseEventArgs e)
        {
            Point p = _inner == null ? e.Location : new Point(e.X + _inner.Left, e.Y + _inner.Top);
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }

        /// <summary>Focuses the hosted box (so Enter is raised once, as for a plain box).</summary>
        public new bool Focus()
        {
            if (_inner != null && _inner.CanFocus) return _inner.Focus();
            return base.Focus();
        }

        protected override void Select(bool directed, bool forward)
        {
            if (_inner != null && _inner.CanSelect) _inner.Select(); else base.Select(directed, forward);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_inner != null && !_inner.Focused && _inner.CanFocus) _inner.Focus();
        }

        public override bool Focused { get { return base.Focused || (_inner != null && _inner.Focused); } }

        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            if (_inner != null)
            {
                try { _inner.BackColor = BackColor; } catch (ArgumentException) { }
            }
        }

        protected override Size DefaultSize { get { return new Size(100, 20); } }
    }
}
