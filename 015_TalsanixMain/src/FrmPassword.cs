/*
 * A code-built dialog that changes one user's password. OnOkClick checks, in order, the old
 * password when required, a non-empty new password, a matching confirmation and, if SystemInfo
 * asks for it, the strength pattern. Only then is the password saved, the session's stored value
 * refreshed when the user is the logged-in one, and the dialog closed with OK. Any failed check
 * shows a message and leaves the dialog open for correction.
 */
using System;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Main
{
    /// <summary>
    /// 修改密码窗体：登录时密码为空或强度不够必须修改；也用于主界面的修改密码（需输入原密码）
    /// </summary>
    public class FrmPassword : Form
    {
        /// <summary>
        /// 与登录窗体的密码强度规则相同：数字、字母、符号，8 到 18 位
        /// </summary>
        private static readonly Regex _strength = new Regex(@"^(?=.*[0-9])(?=.*[a-zA-Z])(?=.*[^a-zA-Z0-9]).{8,18}$");

        protected TextBox txtOldPassword = new TextBox();
        protected TextBox txtPassword = new TextBox();
        protected TextBox txtConfirm = new TextBox();
        private Label lblOldPassword = new Label();
        private Button btnOk = new Button();
        private Button btnCancel = new Button();

        public string UserId { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// 是否需要先验证原密码
        /// </summary>
        protected bool RequireOldPassword
        {
            get { return txtOldPassword.Visible; }
            // The flag is kept as the visibility of the old-password box and its label, so reading
            // it reflects the setting only while the form is shown, as it is in OnOkClick.
            set { txtOldPassword.Visible = lblOldPassword.Visible = value; }
        }

        public FrmPassword()
        {
            Text = "修改密码";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 170);
            AddRow(lblOldPassword, "原密码：", txtOldPassword, 15);
            AddRow(new Label(), "新密码：", txtPassword, 50);
            AddRow(new Label(), "确认密码：", txtConfirm, 85);
            btnOk.Text = "确定";
            btnOk.Location = new Point(130, 125);
            btnOk.Click += OnOkClick;
            btnCancel.Text = "取消";
            btnCancel.Location = new Point(220, 125);
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
            RequireOldPassword = false;
        }

        private void AddRow(Label label, string caption, TextBox box, int top)
        {
            label.Text = caption;
            // Each row puts the caption at x 20, 3 pixels below the top of the box, and the masked
            // box at x 100; the rows sit at 15, 50 and 85.
            label.Location = new Point(20, top + 3);
            label.AutoSize = true;
            box.PasswordChar = '*';
            box.Location = new Point(100, top);
            box.Width = 195;
            Controls.Add(label);
            Controls.Add(box);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                if (RequireOldPassword && !MainImpl.CheckPassword(UserId, txtOldPassword.Text.Trim()))
                {
                    MessageUtil.Show("原密码不正确！");
                    return;
                }
                // Both entries are trimmed before they are compared and saved, so leading or
                // trailing spaces never become part of the password.
                string password = txtPassword.Text.Trim();
                if (string.IsNullOrEmpty(password))
                {
                    MessageUtil.Show("新密码不能为空！");
                    return;
                }
                if (password != txtConfirm.Text.Trim())
                {
                    MessageUtil.Show("两次输入的密码不一致！");
                    return;
                }
                // For example, abc12345 fails because it has no symbol, abc1234! passes with 8
                // characters, and a 19-character entry fails on length.
                if (SystemInfo.Instance.VerfyPasswordStrength && !_strength.IsMatch(password))
                {
                    MessageUtil.Show("密码必须包含数字、字母和符号，长度8到18位！");
                    return;
                }
                if (!MainImpl.UpdatePassword(UserId, password))
                {
                    MessageUtil.Show("密码修改失败！");
                    return;
                }
                if (UserId == ERPInfo.Instance.UserId)
                {
                    // Only the logged-in user's in-memory password is replaced, with the value
                    // from SHAHelper.EncryptPassword; changing another user's password leaves the
                    // session untouched.
                    ERPInfo.Instance.Password = SHAHelper.EncryptPassword(password);
                }
                LogUtil.WriteDebug("", "修改密码", "修改密码", "系统登录");
                MessageUtil.Show("密码修改成功！");
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
    }
}
