/*
 * A check box on the labeled base that hides the left label and shows the title as the check box
 * caption through OnLabelTextChanged. Its value is a string flag: reading always gives "1" or "0",
 * and writing accepts several spellings of true.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Talsanix.Control
{
    /// <summary>
    /// 复选框：EditText 为 "1"/"0"，标题即复选框文字
    /// </summary>
    public class LabelCheckEdit : BaseUserControl
    {
        /// <summary>内部编辑器</summary>
        public CheckEdit TextEdit;

        public LabelCheckEdit()
        {
            // The left title is hidden; the caption on the check box replaces it.
            lblTitle.Visible = false;
            TextEdit = new CheckEdit();
            TextEdit.Dock = DockStyle.Fill;
            TextEdit.CheckedChanged += RaiseValueChanged;
            this.Controls.Add(TextEdit);
            TextEdit.BringToFront();
        }

        protected internal override System.Windows.Forms.Control EditorControl { get { return TextEdit; } }

        public override string EditText
        {
            get { return TextEdit.Checked ? "1" : "0"; }
            set
            {
                string v = (value ?? "").Trim();
                // "1", "true" in any case, or "是" checks the box; anything else, including null,
                // unchecks it.
                TextEdit.Checked = v == "1" || v.Equals("true", StringComparison.OrdinalIgnoreCase) || v == "是";
            }
        }

        public override bool ReadOnly
        {
            get { return TextEdit.Properties.ReadOnly; }
            set { TextEdit.Properties.ReadOnly = value; }
        }

        protected override void OnLabelTextChanged()
        {
            if (TextEdit != null) TextEdit.Properties.Caption = LabelText;
        }
    }
}
