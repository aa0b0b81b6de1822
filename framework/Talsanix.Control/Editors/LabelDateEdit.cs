/*
 * A labeled date editor that passes its value to callers as a string. Reading formats a DateTime
 * as the date alone when its time is exactly midnight, and with seconds otherwise. Writing parses
 * anything DateTime.TryParse accepts under the current culture, and clears the editor on empty or
 * unparsable input.
 */
using System;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Talsanix.Control
{
    /// <summary>
    /// 标题 + 日期：EditText 为 yyyy-MM-dd(带时间时 yyyy-MM-dd HH:mm:ss)
    /// </summary>
    public class LabelDateEdit : BaseUserControl
    {
        /// <summary>内部编辑器</summary>
        public DateEdit TextEdit;

        public LabelDateEdit()
        {
            TextEdit = new DateEdit();
            TextEdit.Dock = DockStyle.Fill;
            TextEdit.EditValueChanged += RaiseValueChanged;
            this.Controls.Add(TextEdit);
            TextEdit.BringToFront();
        }

        protected internal override System.Windows.Forms.Control EditorControl { get { return TextEdit; } }

        public override string EditText
        {
            get
            {
                object value = TextEdit.EditValue;
                if (value == null || value == DBNull.Value) return "";
                if (value is DateTime)
                {
                    DateTime date = (DateTime)value;
                    // A time of 14:00 gives "… 14:00:00", while exactly midnight gives only the
                    // date, so an explicit 00:00:00 does not survive the round trip.
                    return date.TimeOfDay == TimeSpan.Zero ? date.ToString("yyyy-MM-dd") : date.ToString("yyyy-MM-dd HH:mm:ss");
                }
                // A value that is not a DateTime is returned as its string form.
                return value + "";
            }
            set
            {
                DateTime date;
                // Unparsable text such as "abc" clears the editor without raising an error.
                if (!string.IsNullOrWhiteSpace(value) && DateTime.TryParse(value, out date)) TextEdit.EditValue = date;
                else TextEdit.EditValue = null;
            }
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
    }
}
