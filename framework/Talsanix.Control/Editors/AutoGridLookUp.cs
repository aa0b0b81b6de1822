/*
 * A text box that looks up a row of a DataTable as the user types and keeps that row's key as a
 * string value. Each edit runs OnLookUpTextChanged, which sets _value only when exactly one row
 * matches the text. It may also open a ListBox of partial matches placed on the top-level form.
 * Arrow keys, Enter, click and Escape drive that list, and ClosePopup writes the chosen row's key
 * and text. Text set by code goes through SetTextSilently, whose _setting flag keeps the handler
 * from resetting _value. The table comes from DataSource, or is loaded lazily from SourceSQL on
 * first use.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 自动完成的查找框：输入文字在数据表(DataSource 或 SourceSQL 的结果)中筛选，
    /// 选中行后 EditValue 为 ValueField 的值、文本为 TextMember 的值
    /// </summary>
    public class AutoGridLookUp : TextEdit
    {
        #region 字段
        /// <summary>
        /// Caps the candidate list at 50 rows; the list box is at most 10 rows high and scrolls
        /// past that.
        /// </summary>
        private const int MaxPopupRows = 50;
        private DataTable _dataSource;
        private string _value;
        /// <summary>
        /// _setting is true only while SetTextSilently assigns Text.
        /// </summary>
        private bool _setting;
        private ListBox _popup;
        #endregion

        #region 构造
        public AutoGridLookUp()
        {
            this.TextChanged += OnLookUpTextChanged;
            this.KeyDown += OnLookUpKeyDown;
            this.Leave += OnLookUpLeave;
        }
        #endregion

        #region 属性
        /// <summary>数据表；为空时取 SourceSQL 的结果</summary>
        public DataTable DataSource
        {
            get { return _dataSource; }
            set
            {
                _dataSource = value;
                // Setting a new table re-applies the current _value so the text follows the new
                // rows; if the key is not found, the text is left unchanged.
                SyncTextFromValue();
            }
        }

        /// <summary>数据来源 SQL(DataSource 为空时使用)</summary>
        public string SourceSQL { get; set; }
        /// <summary>值字段</summary>
        public string ValueField { get; set; }
        /// <summary>值字段(同 ValueField)</summary>
        public string ValueMember { get; set; }
        /// <summary>显示字段</summary>
        public string TextMember { get; set; }
        /// <summary>输入时自动弹出候选列表</summary>
        public bool AutoShowPopup { get; set; }

        /// <summary>选中行的值(字符串)；设置时按值找到行并显示其文本</summary>
        public new string EditValue
        {
            get { return _value; }
            set
            {
                _value = value;
                // A null or empty value clears _value but leaves the displayed text as it is.
                if (!string.IsNullOrEmpty(value)) SyncTextFromValue();
            }
        }

        /// <summary>当前选中的数据行</summary>
        public DataRow SelectedRow
        {
            // SelectedRow searches on every read, and returns null when no value is set or the key
            // is no longer in the table.
            get { return FindRow(_value); }
        }

        private string KeyField
        {
            // ValueField wins when both ValueField and ValueMember are set.
            get { return !string.IsNullOrEmpty(ValueField) ? ValueField : ValueMember; }
        }
        #endregion

        #region 事件
        /// <summary>候选列表关闭(已选中一行)</summary>
        public event EventHandler OnPopupClosed;
        #endregion

        #region 数据
        private DataTable Source
        {
            get
            {
                // The SQL runs only while _dataSource is null, after ReplaceUserInfo
                // substitutions, and its result is cached. A later change to SourceSQL has no
                // effect until DataSource is set back to null. A failed query is logged, and the
                // table stays null, so the next read tries the query again.
                if (_dataSource == null && !string.IsNullOrEmpty(SourceSQL))
                {
                    try
                    {
                        _dataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceUserInfo(SourceSQL));
                    }
                    catch (Exception ex)
                    {
                        LogHelper.Instance.WriteError(ex);
                    }
                }
                return _dataSource;
            }
        }

        private DataRow FindRow(string value)
        {
            DataTable table = Source;
            string key = KeyField;
            if (table == null || string.IsNullOrEmpty(value) || string.IsNullOrEmpty(key) || !table.Columns.Contains(key)) return null;
            // Compares the key column's string form ordinally, so a value of "007" does not match
            // a stored number 7, whose string is "7". Deleted rows are skipped because reading
            // their fields throws.
            return table.Rows.Cast<DataRow>().FirstOrDefault(r => r.RowState != DataRowState.Deleted && string.Equals(r[key] + "", value, StringComparison.Ordinal));
        }

        private string RowText(DataRow row)
        {
            // The display falls back to the key column when TextMember is empty or not in the
            // table, and to an empty string when neither column exists.
            string field = !string.IsNullOrEmpty(TextMember) && row.Table.Columns.Contains(TextMember) ? TextMember : KeyField;
            return string.IsNullOrEmpty(field) || !row.Table.Columns.Contains(field) ? "" : row[field] + "";
        }

        private string RowValue(DataRow row)
        {
            string key = KeyField;
            return string.IsNullOrEmpty(key) || !row.Table.Columns.Contains(key) ? "" : row[key] + "";
        }

        private void SyncTextFromValue()
        {
            DataRow row = FindRow(_value);
            if (row == null) return;
            SetTextSilently(RowText(row));
        }

        private void SetTextSilently(string text)
        {
            _setting = true;
            try
            {
                this.Text = text;
            }
            finally
            {
                _setting = false;
            }
        }

        /// <summary>
        /// 文字匹配的行：显示字段、值字段或任一文本列包含输入(不区分大小写)
        /// </summary>
        private List<DataRow> Match(string text)
        {
            DataTable table = Source;
            if (table == null) return new List<DataRow>();
            IEnumerable<DataRow> rows = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted);
            if (!string.IsNullOrEmpty(text))
            {
                // A row matches when any non-null column's text contains the input, ignoring case;
                // for example, "ab" matches "Cab".
                rows = rows.Where(r => r.ItemArray.Any(v => v != null && v != DBNull.Value && (v + "").IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0));
            }
            // The cap is applied after filtering, so the list holds the first 50 matches in table
            // order.
            return rows.Take(MaxPopupRows).ToList();
        }
        #endregion

        #region 输入与候选列表
        private void OnLookUpTextChanged(object sender, EventArgs e)
        {
            // Changes made by SetTextSilently are ignored here, so code-set text keeps the value
            // chosen with it.
            if (_setting) return;
            string text = (this.Text ?? "").Trim();
            // 输入的文字正好是一行的文本或值(或其他列，如登录账号)时，取该行的值
            DataTable table = Source;
            // Every typed change clears the value first, so text that matches no single row leaves
            // EditValue null.
            _value = null;
            if (table != null && text.Length > 0)
            {
                // First pass: rows whose display text or key equals the input, ignoring case.
                List<DataRow> exact = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted
                    && (string.Equals(RowText(r), text, StringComparison.OrdinalIgnoreCase) || string.Equals(RowValue(r), text, StringComparison.OrdinalIgnoreCase))).ToList();
                if (exact.Count == 0)
                {
                    // The second pass runs only when the first finds nothing, and accepts a row if
                    // any of its columns equals the input.
                    exact = table.Rows.Cast<DataRow>().Where(r => r.RowState != DataRowState.Deleted
                        && r.ItemArray.Any(v => string.Equals(v + "", text, StringComparison.OrdinalIgnoreCase))).ToList();
                }
                // Two or more matches leave the value null; for example, two rows named "Li" give
                // no value until one is picked from the list.
                if (exact.Count == 1) _value = RowValue(exact[0]);
            }
            // The list opens while typing only with AutoShowPopup on and the focus in this
            // control; clearing the text hides it.
            if (AutoShowPopup && this.ContainsFocus && text.Length > 0) ShowPopup(text);
            else if (text.Length == 0) HidePopup();
        }

        private void OnLookUpKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                // Down opens the list even when AutoShowPopup is off; with empty text, Match
                // returns the first 50 rows.
                if (_popup == null || !_popup.Visible) ShowPopup((this.Text ?? "").Trim());
                else if (_popup.SelectedIndex < _popup.Items.Count - 1) _popup.SelectedIndex++;
                // Marking the key handled keeps the editor from acting on the arrow itself.
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Up && _popup != null && _popup.Visible)
            {
                if (_popup.SelectedIndex > 0) _popup.SelectedIndex--;
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter && _popup != null && _popup.Visible)
            {
                ClosePopup(true);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Escape)
            {
                HidePopup();
            }
        }

        private void OnLookUpLeave(object sender, EventArgs e)
        {
            // Leave hides the list only if focus did not move into it and the mouse is not over
            // it, so clicking a candidate still reaches its Click handler.
            if (_popup != null && _popup.Visible && !_popup.Focused
                && !_popup.ClientRectangle.Contains(_popup.PointToClient(Cursor.Position))) HidePopup();
        }

        /// <summary>
        /// 显示候选列表(放在所在窗体上、本控件下方)
        /// </summary>
        public void ShowPopup(string text)
        {
            List<DataRow> rows = Match(text);
            // The list is placed on the top-level form, or on the parent when there is no form;
            // with neither, nothing is shown.
            System.Windows.Forms.Control host = this.TopLevelControl ?? this.Parent;
            if (rows.Count == 0 || host == null)
            {
                HidePopup();
                return;
            }
            if (_popup == null)
            {
                _popup = new ListBox();
                _popup.IntegralHeight = false;
                _popup.Font = this.Font;
                _popup.Click += delegate { ClosePopup(true); };
                _popup.KeyDown += delegate (object s, KeyEventArgs k)
                {
                    if (k.KeyCode == Keys.Enter) ClosePopup(true);
                    else if (k.KeyCode == Keys.Escape) HidePopup();
                };
            }
            // The list box is created once and reused, and is moved when this control now sits on
            // a different host.
            if (_popup.Parent != host) host.Controls.Add(_popup);
            _popup.Items.Clear();
            foreach (DataRow row in rows) _popup.Items.Add(new PopupItem(row, RowText(row)));
            // Converts this control's bottom-left corner from screen to host coordinates, so the
            // list appears directly under the text box.
            Point location = host.PointToClient(this.Parent == null ? this.Location : this.Parent.PointToScreen(new Point(this.Left, this.Bottom)));
            // Width is at least 160 pixels. Height fits up to 10 rows: 3 rows with ItemHeight 13
            // give 3 × 14 + 4 = 46 pixels.
            _popup.Bounds = new Rectangle(location, new Size(Math.Max(this.Width, 160), Math.Min(rows.Count, 10) * (_popup.ItemHeight + 1) + 4));
            // The first candidate is preselected, so Enter right away picks it.
            _popup.SelectedIndex = 0;
            _popup.Visible = true;
            _popup.BringToFront();
        }

        /// <summary>
        /// 关闭候选列表；accept 为真时取选中行并触发 OnPopupClosed
        /// </summary>
        public void ClosePopup(bool accept)
        {
            if (_popup == null) return;
            // The selection is read before hiding the list.
            PopupItem item = _popup.SelectedItem as PopupItem;
            HidePopup();
            // When the list is cancelled or nothing is selected, _value stays as it was and no
            // event fires.
            if (!accept || item == null) return;
            _value = RowValue(item.Row);
            // Setting the text silently keeps TextChanged from recomputing _value from the display
            // text.
            SetTextSilently(RowText(item.Row));
            if (OnPopupClosed != null) OnPopupClosed(this, EventArgs.Empty);
        }

        private void HidePopup()
        {
            if (_popup != null) _popup.Visible = false;
        }

        /// <summary>候选项</summary>
        private class PopupItem
        {
            /// <summary>
            /// Row keeps the source row, while ToString supplies the text the ListBox shows.
            /// </summary>
            public readonly DataRow Row;
            private readonly string _text;

            public PopupItem(DataRow row, string text)
            {
                Row = row;
                _text = text;
            }

            public override string ToString()
            {
                return _text;
            }
        }
        #endregion

        #region 释放
        protected override void Dispose(bool disposing)
        {
            // The list box sits in the host's Controls, so it is disposed here along with this
            // control.
            if (disposing && _popup != null)
            {
                _popup.Dispose();
                _popup = null;
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
