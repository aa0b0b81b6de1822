/*
 * Modal prompt that shows the message passed to the constructor and collects free text. Both
 * buttons close through DialogResult without checks, so PromptMsg may be empty; it is always
 * returned trimmed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Control;

namespace Talsanix.PubBill
{
    /// <summary>
    /// 提交提示：显示存储过程返回的提示信息，输入说明后确定，说明由 PromptMsg 取回
    /// </summary>
    public class FrmPrompt : BaseForm
    {
        #region 变量
        private Label lblMsg;
        private TextBox txtPrompt;
        private Button btnOk;
        private Button btnCancel;
        private Panel plBottom;
        #endregion

        public FrmPrompt(string msg)
        {
            InitializeComponent();
            lblMsg.Text = msg;
        }

        /// <summary>
        /// 输入的说明
        /// </summary>
        public string PromptMsg
        {
            get { return txtPrompt.Text.Trim(); }
        }

        #region 界面
        /// <summary>
        /// The text box is added first so it fills whatever space the label and bottom panel leave.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblMsg = new Label();
            this.txtPrompt = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.plBottom = new Panel();
            this.SuspendLayout();
            this.lblMsg.Dock = DockStyle.Top;
            this.lblMsg.Height = 48;
            this.lblMsg.Padding = new Padding(6);
            this.txtPrompt.Dock = DockStyle.Fill;
            this.txtPrompt.Multiline = true;
            this.txtPrompt.ScrollBars = ScrollBars.Vertical;
            this.btnOk.Text = "确定";
            this.btnOk.Size = new Size(70, 26);
            this.btnOk.Location = new Point(130, 5);
            this.btnOk.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnCancel.Text = "取消";
            this.btnCancel.Size = new Size(70, 26);
            this.btnCancel.Location = new Point(206, 5);
            this.btnCancel.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.plBottom.Dock = DockStyle.Bottom;
            this.plBottom.Size = new Size(284, 36);
            this.plBottom.Controls.Add(this.btnOk);
            this.plBottom.Controls.Add(this.btnCancel);
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(284, 161);
            this.Controls.Add(this.txtPrompt);
            this.Controls.Add(this.lblMsg);
            this.Controls.Add(this.plBottom);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmPrompt";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "提示";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
