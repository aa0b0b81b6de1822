/*
 * A fixed confirmation dialog that shows the current user name and asks whether to continue. btnOk
 * has no DialogResult of its own: its handler logs the switch and sets the form's DialogResult to
 * OK, which closes the modal dialog. The restart happens in the hiding ShowDialog only, after the
 * dialog has closed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Main.Model;
using Talsanix.Model;

namespace Talsanix.Main.View
{
    /// <summary>
    /// 切换用户：关闭主界面和已打开的模块，回到登录界面
    /// </summary>
    public class FrmSwap : Form
    {
        public FrmSwap()
        {
            Text = "切换用户";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(320, 110);
            Controls.Add(new Label { Text = "当前用户：" + ERPInfo.Instance.UserName + "\r\n切换用户将关闭所有已打开的模块，是否继续？", Location = new Point(20, 15), Size = new Size(290, 45) });
            Button btnOk = new Button { Text = "确定", Location = new Point(130, 70) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(220, 70), DialogResult = DialogResult.Cancel };
            btnOk.Click += OnOkClick;
            Controls.Add(btnOk);
            Controls.Add(btnCancel);
            AcceptButton = btnOk;
            CancelButton = btnCancel;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            LogUtil.WriteDebug("", "切换用户", "切换用户", "系统登录");
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// 确定后，对话框返回时关闭主界面重新登录
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // Because this method hides ShowDialog with new rather than overriding it, the restart
            // runs only when the call is made through a FrmSwap-typed reference. It runs only on
            // OK, so cancelling leaves the main form open.
            DialogResult result = base.ShowDialog();
            if (result == DialogResult.OK)
            {
                Manager.ReStartMain(false);
            }
            return result;
        }
    }
}
