/*
 * Labeled single-line and multi-line text editors. LabelTextEdit creates its editor through the
 * virtual CreateEditor, called from the base constructor. LabelMemoEdit therefore only overrides
 * that factory to get a MemoEdit, then makes the control taller and moves the caption to the top.
 * The remaining members forward to the editor's properties.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Talsanix.Control
{
    /// <summary>
    /// 标题 + 文本框
    /// </summary>
    public class LabelTextEdit : BaseUserControl
    {
        /// <summary>内部编辑器</summary>
        public TextEdit TextEdit;

        public LabelTextEdit()
        {
            // Because this virtual call runs in the base constructor, an override runs before the
            // derived constructor body and must not rely on derived fields.
            TextEdit = CreateEditor();
            TextEdit.Dock = DockStyle.Fill;
            TextEdit.EditValueChanged += RaiseValueChanged;
            this.Controls.Add(TextEdit);
            TextEdit.BringToFront();
        }

        /// <summary>创建编辑器(多行文本重写)</summary>
        protected virtual TextEdit CreateEditor()
        {
            return new TextEdit();
        }

        protected internal override System.Windows.Forms.Control EditorControl { get { return TextEdit; } }

        public override string EditText
        {
            // When EditValue is null or DBNull, the displayed text is returned instead.
            get { return TextEdit.EditValue == null || TextEdit.EditValue == DBNull.Value ? TextEdit.Text : TextEdit.EditValue + ""; }
            // Null is stored as an empty string.
            set { TextEdit.EditValue = value ?? ""; }
        }

        public override bool ReadOnly
        {
            get { return TextEdit.Properties.ReadOnly; }
            set { TextEdit.Properties.ReadOnly = value; }
        }

        public override string NullText
        {
            get { return TextEdit.Properties.NullValuePrompt; }
            set { TextEdit.Properties.NullValuePrompt = value; }
        }

        /// <summary>
        /// Hides Control.Focus with new, so focus goes to the inner editor only when the call is
        /// made through this type.
        /// </summary>
        public new bool Focus()
        {
            return TextEdit.Focus();
        }
    }

    /// <summary>
    /// 标题 + 多行文本
    /// </summary>
    public class LabelMemoEdit : LabelTextEdit
    {
        protected override TextEdit CreateEditor()
        {
            return new MemoEdit();
        }

        public LabelMemoEdit()
        {
            lblTitle.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // A height of 60 pixels leaves room for several lines, and the top-aligned caption
            // sits beside the first one.
            this.Height = 60;
        }
    }
}
