/*
 * A fixed dialog showing a read-only, scrollable message whose text the caller sets through
 * TextBoxObj; the 已阅 button and Enter return OK, while 关闭 and Escape return Cancel.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Control;

namespace Talsanix.Notice
{
    /// <summary>
    /// 普通消息提示：显示消息内容，“已阅”返回 OK 后消息标记为已处理
    /// </summary>
    public class FrmNoticePrompt : BaseForm
    {
        #region 变量
        private TextBox txtMessage;
        private Button btnOk;
        private Button btnCancel;
        private Panel plBottom;
        #endregion

        public FrmNoticePrompt()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 消息内容文本框
        /// </summary>
        public TextBox TextBoxObj
        {
            get { return txtMessage; }
        }

        #region 界面
        private void InitializeComponent()
        {
            this.txtMessage = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.plBottom = new Panel();
            this.SuspendLayout();
            // txtMessage
            this.txtMessage.Dock = DockStyle.Fill;
            this.txtMessage.Multiline = true;
            this.txtMessage.ReadOnly = true;
            this.txtMessage.BackColor = Color.White;
            this.txtMessage.ScrollBars = ScrollBars.Vertical;
            this.txtMessage.Font = new Font("微软雅黑", 10F);
            // btnOk
            this.btnOk.Text = "已阅";
            this.btnOk.Size = new Size(80, 28);
            this.btnOk.Location = new Point(196, 6);
            this.btnOk.DialogResult = DialogResult.OK;
            // btnCancel
            this.btnCancel.Text = "关闭";
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.Location = new Point(286, 6);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            // plBottom
            this.plBottom.Dock = DockStyle.Bottom;
            this.plBottom.Height = 40;
            this.plBottom.Controls.Add(this.btnOk);
            this.plBottom.Controls.Add(this.btnCancel);
            // FrmNoticePrompt
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(380, 220);
            this.Controls.Add(this.txtMessage);
            this.Controls.Add(this.plBottom);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmNoticePrompt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "消息提示";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
