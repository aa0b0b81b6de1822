/*
 * A labeled drop-down whose items are ComboxItem objects carrying display text, a string value and
 * optionally the source row. SetDataSource builds the items from table columns, and SetItems
 * parses fixed strings. EditText reads through EditValue and writes through SelectValue.
 * SelectValue matches by value, then by display text, and otherwise leaves the raw string in the
 * editor.
 */
using System;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Talsanix.Control
{
    /// <summary>
    /// 标题 + 下拉框：SetDataSource 按 TextField 显示、按 ValueField 取值
    /// </summary>
    public class LabelComboxEdit : BaseUserControl
    {
        #region 下拉项
        /// <summary>
        /// 下拉项：显示文本与值
        /// </summary>
        public class ComboxItem
        {
            public string Text { get; set; }
            public string Value { get; set; }
            public DataRow Row { get; set; }

            /// <summary>
            /// The combo box shows each item through ToString.
            /// </summary>
            public override string ToString()
            {
                return Text;
            }
        }
        #endregion

        /// <summary>内部编辑器</summary>
        public ComboBoxEdit TextEdit;

        public LabelComboxEdit()
        {
            TextEdit = new ComboBoxEdit();
            TextEdit.Dock = DockStyle.Fill;
            TextEdit.EditValueChanged += RaiseValueChanged;
            this.Controls.Add(TextEdit);
            TextEdit.BringToFront();
        }

        protected internal override System.Windows.Forms.Control EditorControl { get { return TextEdit; } }

        #region 属性
        /// <summary>显示字段</summary>
        public string TextField { get; set; }
        /// <summary>值字段</summary>
        public string ValueField { get; set; }
        /// <summary>值字段(同 ValueField，两者都可设)</summary>
        public string ValueMember { get; set; }

        /// <summary>选中项的值</summary>
        public string EditValue
        {
            get
            {
                ComboxItem item = TextEdit.SelectedItem as ComboxItem;
                if (item != null) return item.Value;
                object value = TextEdit.EditValue;
                ComboxItem valueItem = value as ComboxItem;
                if (valueItem != null) return valueItem.Value;
                // With no item chosen, the raw EditValue or the typed text is returned, so a
                // free-text value set by SelectValue reads back unchanged.
                return value == null || value == DBNull.Value ? (TextEdit.Text ?? "") : value + "";
            }
        }

        public override string EditText
        {
            get { return EditValue; }
            set { SelectValue(value); }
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
        #endregion

        #region 方法
        /// <summary>
        /// 绑定下拉数据
        /// </summary>
        public void SetDataSource(DataTable table)
        {
            // The current value is kept before clearing so it can be reselected among the new
            // items.
            string oldValue = EditValue;
            TextEdit.Properties.Items.Clear();
            // A null table leaves the list empty and does not restore the old value.
            if (table == null) return;
            string valueField = !string.IsNullOrEmpty(ValueField) ? ValueField : ValueMember;
            string textField = TextField;
            // Defaults when no fields are set: with columns (id, name, code), the value is id and
            // the text is name; a one-column table uses that column for both.
            if (string.IsNullOrEmpty(valueField) && table.Columns.Count > 0) valueField = table.Columns[0].ColumnName;
            if (string.IsNullOrEmpty(textField)) textField = table.Columns.Count > 1 ? table.Columns[1].ColumnName : valueField;
            foreach (DataRow row in table.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                ComboxItem item = new ComboxItem();
                // A missing value column gives an empty value, and a missing text column shows the
                // value instead.
                item.Value = table.Columns.Contains(valueField) ? row[valueField] + "" : "";
                item.Text = table.Columns.Contains(textField) ? row[textField] + "" : item.Value;
                item.Row = row;
                TextEdit.Properties.Items.Add(item);
            }
            if (!string.IsNullOrEmpty(oldValue)) SelectValue(oldValue);
        }

        /// <summary>
        /// 固定下拉项(值与文本相同，或 "值:文本")
        /// </summary>
        internal void SetItems(string[] items)
        {
            TextEdit.Properties.Items.Clear();
            foreach (string text in items)
            {
                // Splits at every ':', so "1:Open" gives value "1" and text "Open", while "a:b:c"
                // gives text "b" and drops "c".
                string[] parts = text.Split(':');
                ComboxItem item = new ComboxItem();
                item.Value = parts[0].Trim();
                item.Text = parts.Length > 1 ? parts[1].Trim() : item.Value;
                TextEdit.Properties.Items.Add(item);
            }
        }

        /// <summary>
        /// 按值(或文本)选中；找不到时作为文本显示
        /// </summary>
        private void SelectValue(string value)
        {
            value = value ?? "";
            for (int i = 0; i < TextEdit.Properties.Items.Count; i++)
            {
                ComboxItem item = TextEdit.Properties.Items[i] as ComboxItem;
                // The first pass requires an exact, case-sensitive match on the value.
                if (item != null && item.Value == value)
                {
                    TextEdit.SelectedIndex = i;
                    return;
                }
            }
            // The second pass compares the displayed text, so a caption also selects its item.
            for (int i = 0; i < TextEdit.Properties.Items.Count; i++)
            {
                object item = TextEdit.Properties.Items[i];
                if (item != null && item.ToString() == value)
                {
                    TextEdit.SelectedIndex = i;
                    return;
                }
            }
            // With no match, the selection is cleared and the raw string is kept as EditValue,
            // which the EditValue getter then returns.
            TextEdit.SelectedIndex = -1;
            TextEdit.EditValue = value;
        }
        #endregion
    }
}
