/*
 * A user control for picking the people who confirm and the people who are reminded when something
 * is submitted for audit. InitializeSetting fills both checked lists from the employee table and
 * pre-checks, as confirmers, the people named in the current flow step's operators.
 * GetClosingSelectOpers reads the checked names back as comma-joined strings. The OK button checks
 * the note when Required is set and then raises OnOkCallback, so the host usually reads the
 * selections inside its callback.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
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
    /// 提交审核时选择确认人和提醒人；当前步骤配置的处理人默认勾选为确认人
    /// </summary>
    public class FrmRemindSelectEx : UserControl
    {
        #region 字段与属性
        private LabelControl lblConfirm;
        private LabelControl lblRemind;
        private CheckedListBox clbConfirm;
        private CheckedListBox clbRemind;
        private LabelControl lblText;
        private TextBox txtEdit;
        private SimpleButton btnOk;

        /// <summary>
        /// 附言标题
        /// </summary>
        public string LabelText { get { return lblText.Text; } set { lblText.Text = value; } }
        /// <summary>
        /// 附言
        /// </summary>
        public string EditText { get { return txtEdit.Text; } set { txtEdit.Text = value; } }
        /// <summary>
        /// Message shown when Required is set and the note is blank; when it is empty, the text
        /// "请填写" followed by LabelText is shown instead.
        /// </summary>
        public string NullText { get; set; }
        public bool ReadOnly { get { return txtEdit.ReadOnly; } set { txtEdit.ReadOnly = value; } }
        /// <summary>
        /// When true, OnOkClick will not raise OnOkCallback while the note is empty or only
        /// whitespace.
        /// </summary>
        public bool Required { get; set; }
        public event EventHandler OnOkCallback;
        #endregion

        #region 构造
        public FrmRemindSelectEx()
        {
            lblConfirm = new LabelControl { Text = "确认人:", Location = new Point(10, 8), AutoSize = true };
            lblRemind = new LabelControl { Text = "提醒人:", Location = new Point(300, 8), AutoSize = true };
            // The two lists sit side by side at x=10 and x=300, each 280 wide. They are anchored
            // top and bottom so they grow taller with the control, while the note row and the
            // button stay pinned to the bottom edge.
            clbConfirm = new CheckedListBox { Location = new Point(10, 28), Size = new Size(280, 300), CheckOnClick = true, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom };
            clbRemind = new CheckedListBox { Location = new Point(300, 28), Size = new Size(280, 300), CheckOnClick = true, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Bottom };
            lblText = new LabelControl { Text = "附言:", Location = new Point(10, 340), AutoSize = true, Anchor = AnchorStyles.Left | AnchorStyles.Bottom };
            txtEdit = new TextBox { Location = new Point(60, 337), Width = 430, Anchor = AnchorStyles.Left | AnchorStyles.Bottom | AnchorStyles.Right };
            btnOk = new SimpleButton { Text = "确定", Size = new Size(80, 26), Location = new Point(500, 335), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            btnOk.Click += OnOkClick;
            this.Size = new Size(600, 380);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { lblConfirm, lblRemind, clbConfirm, clbRemind, lblText, txtEdit, btnOk });
        }
        #endregion

        #region 方法
        /// <summary>
        /// 加载人员，默认勾选当前流程步骤的处理人
        /// </summary>
        public void InitializeSetting(string keyValue, string menuCode)
        {
            // Both lists are cleared first, so calling this again reloads the lists instead of
            // appending to them.
            clbConfirm.Items.Clear();
            clbRemind.Items.Clear();
            DataTable users = MainImpl.GetEmployeeList();
            List<string> operators = new List<string>();
            // If reading the flow fails, the error is only logged and operators stays empty, so
            // people still load with nothing pre-checked.
            try
            {
                DataRow flow = BaseAuditImpl.GetFlowOperators(menuCode, keyValue);
                // Operators may be separated by commas or semicolons; entries are trimmed and
                // blanks are dropped, so "a01; b02," gives ["a01","b02"].
                if (flow != null) operators = ConfigRow.Str(flow, "operators").Split(',', ';').Select(s => s.Trim()).Where(s => s.Length > 0).ToList();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
            // With no employee table, both lists are left empty.
            if (users == null) return;
            foreach (DataRow row in users.Rows)
            {
                UserItem item = new UserItem(ConfigRow.Str(row, "UserId"), ConfigRow.Str(row, "UserName"));
                // A person is pre-checked as a confirmer when either their UserId or their
                // UserName exactly matches an operator entry; the match is case-sensitive. The
                // same UserItem instance goes into both lists.
                clbConfirm.Items.Add(item, operators.Contains(item.Id) || operators.Contains(item.Name));
                clbRemind.Items.Add(item, false);
            }
        }

        /// <summary>
        /// 取选中的确认人、提醒人(姓名，逗号分隔，审批按姓名查找人员)
        /// </summary>
        public void GetClosingSelectOpers(ref string confirmOpers, ref string remindOpers)
        {
            // Names are joined, not ids. With nothing checked the result is an empty string. Both
            // ref arguments are always overwritten.
            confirmOpers = string.Join(",", clbConfirm.CheckedItems.Cast<UserItem>().Select(u => u.Name).ToArray());
            remindOpers = string.Join(",", clbRemind.CheckedItems.Cast<UserItem>().Select(u => u.Name).ToArray());
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (Required && string.IsNullOrWhiteSpace(txtEdit.Text))
            {
                // The validation message replaces the callback: returning here means OnOkCallback
                // is not raised for this click.
                MessageUtil.Show(string.IsNullOrEmpty(NullText) ? "请填写" + LabelText : NullText);
                return;
            }
            if (OnOkCallback != null) OnOkCallback(this, EventArgs.Empty);
        }

        /// <summary>
        /// ToString returns Name, so the list boxes display names, while Id is kept only for
        /// matching against the flow operators.
        /// </summary>
        private class UserItem
        {
            public string Id;
            public string Name;
            public UserItem(string id, string name) { Id = id; Name = name; }
            public override string ToString() { return Name; }
        }
        #endregion
    }
}
