// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): TextEdit, MemoEdit and ButtonEdit over a WinForms TextBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A text box: EditValue is the text the user typed (or the value assigned, shown as text).</summary>
    public partial class TextEdit : BaseEdit
    {
        public TextEdit()
        {
            Control inner = CreateInnerControl();
            SetInnerControl(inner);
            inner.TextChanged += (s, e) => OnInnerTextChanged(e);
            OnPropertiesChanged();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        /// <summary>The box the text is typed in (a TextBox for TextEdit, MemoEdit and ButtonEdit).</summary>
        protected virtual Control CreateInnerControl() { return new TextBox(); }

        /// <summary>The hosted TextBox, or null when the editor hosts another box.</summary>
        public TextBox MaskBox { get { return InnerControl as TextBox; } }

        public override string Text
        {
            get { return InnerControl != null ? InnerControl.Text : base.Text; }
            set { if (InnerControl != null) InnerControl.Text = value; else base.Text = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value; }
        }

        protected override void ShowEditValue(object value)
        {
            if (InnerControl != null) InnerControl.Text = ValueToText(value);
        }

        /// <summary>The box's text changed: raises TextChanged on the editor and, when the user typed, takes the text as EditValue.</summary>
        protected virtual void OnInnerTextChanged(EventArgs e)
        {
            OnTextChanged(e);
            if (!IsSyncing && ValueToText(EditValue) != InnerControl.Text) SetEditValueFromInner(InnerControl.Text);
        }

        public void SelectAll() { if (MaskBox != null) MaskBox.SelectAll(); }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox box = MaskBox;
            RepositoryItemTextEdit p = Properties;
            if (box == null || p == null) return;
            box.ReadOnly = p.ReadOnly;
            box.PasswordChar = p.PasswordChar;
            box.UseSystemPasswordChar = p.UseSystemPasswordChar;
            // A MaxLength of 0 caps the box at 32767 characters in this stub, whereas in
            // DevExpress 0 means no limit.
            box.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            box.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            box.TextAlign = p.Appearance.ToHorizontalAlignment();
        }
    }

    /// <summary>A multi-line text box.</summary>
    public partial class MemoEdit : TextEdit
    {
        protected override Control CreateInnerControl()
        {
            return new TextBox { Multiline = true, AcceptsReturn = true, ScrollBars = ScrollBars.Vertical, WordWrap = true };
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemMemoEdit(); }
        public new RepositoryItemMemoEdit Properties { get { return (RepositoryItemMemoEdit)base.Properties; } }

        public new BorderStyles BorderStyle { get { return Properties.BorderStyle; } set { Properties.BorderStyle = value; } }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            TextBox box = MaskBox;
            if (box == null) return;
            box.ScrollBars = Properties.ScrollBars;
            box.WordWrap = Properties.Appearance.TextOptions.WordWrap != WordWrap.NoWrap;
        }

        protected override Size DefaultSize { get { return new Size(100, 96); } }
    }

    /// <summary>A text box with buttons at its right (one ellipsis button when none is declared); a press raises ButtonClick.</summary>
    public partial class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttonPanel;

        public ButtonEdit()
        {
            _buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Right, AutoSize = true, AutoSizeMode = AutoSizeMode.GrowAndShrink, WrapContents = false, Margin = Padding.Empty, Padding = Padding.Empty };
            Controls.Add(_buttonPanel);
            BuildButtons();
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        public event ButtonPressedEventHandler ButtonClick;

        /// <summary>Presses a button as the user would: raises ButtonClick (editor and Properties).</summary>
        public void PerformClick(EditorButton button)
        {
            ButtonPressedEventArgs e = new ButtonPressedEventArgs(button);
            OnButtonClick(e);
        }

        protected virtual void OnButtonClick(ButtonPressedEventArgs e)
        {
            ButtonClick?.Invoke(this, e);
            Properties.RaiseButtonClick(this, e);
        }

        /// <summary>Whether the editor shows its own buttons (drop-down editors use their box's arrow instead).</summary>
        protected virtual bool ShowsButtons { get { return true; } }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            // Any TextEditStyle other than Standard only makes the box read-only here; in
            // DevExpress, HideTextEditor hides the text area and leaves only the buttons.
            if (MaskBox != null) MaskBox.ReadOnly = Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard;
            BuildButtons();
        }

        private void BuildButtons()
        {
            if (_buttonPanel == null) return;
            _buttonPanel.Visible = ShowsButtons;
            if (!ShowsButtons) return;
            _buttonPanel.Controls.Clear();
            var buttons = new System.Collections.Generic.List<EditorButton>(Properties.Buttons);
            // An empty Buttons collection still shows one ellipsis button in this stub; in
            // DevExpress the ellipsis is an ordinary item of Buttons, so clearing the collection
            // leaves the editor with no buttons.
            if (buttons.Count == 0) buttons.Add(new EditorButton(ButtonPredefines.Ellipsis));
            foreach (EditorButton eb in buttons)
            {
                if (!eb.Visible) continue;
                EditorButton b = eb;
                Button btn = new Button { Text = string.IsNullOrEmpty(b.Caption) ? GlyphText(b.Kind) : b.Caption, Width = 22, Dock = DockStyle.Right, Margin = Padding.Empty, Enabled = b.Enabled, TabStop = false };
                btn.Height = Math.Max(18, Height);
                btn.Click += (s, e) => PerformClick(b);
                _buttonPanel.Controls.Add(btn);
            }
        }

        private static string GlyphText(ButtonPredefines kind)
        {
            switch (kind)
            {
                case ButtonPredefines.Combo: case ButtonPredefines.DropDown: case ButtonPredefines.Down: return "▾";
                case ButtonPredefines.Close: case ButtonPredefines.Delete: case ButtonPredefines.Clear: return "×";
                case ButtonPredefines.Plus: return "+";
                case ButtonPredefines.Minus: return "-";
                case ButtonPredefines.OK: return "✓";
                case ButtonPredefines.Search: return "?";
                default: return "…";
            }
        }
    }
}
