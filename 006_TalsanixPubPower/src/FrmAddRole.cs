/*
 * A fixed-size dialog that collects one role name: OK closes with DialogResult.OK only when the
 * trimmed text is non-empty, Cancel closes through the cancel button, and the caller reads
 * RoleName afterwards and may change the prompt text through LabelObj.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Control;

namespace Talsanix.PubPower
{
    /// <summary>
    /// 新增/修改角色：输入角色名称，确定后由 RoleName 取回
    /// </summary>
    public class FrmAddRole : BaseForm
    {
        #region 变量
        private Label lblTitle;
        private TextBox txtRoleName;
        private Button btnOk;
        private Button btnCancel;
        #endregion

        public FrmAddRole()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 提示标签
        /// </summary>
        public Label LabelObj
        {
            get { return lblTitle; }
        }

        /// <summary>
        /// 输入的角色名称
        /// </summary>
        public string RoleName
        {
            get { return txtRoleName.Text.Trim(); }
        }
        #endregion

        #region 事件
        private void OnOkClick(object sender, EventArgs e)
        {
            // RoleName trims the text, so input made only of spaces counts as empty and keeps the
            // dialog open.
            if (string.IsNullOrEmpty(RoleName))
            {
                MessageUtil.Show("角色名称不能为空!");
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
        #endregion

        #region 界面
        private void InitializeComponent()
        {
            this.lblTitle = new Label();
            this.txtRoleName = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(20, 20);
            this.lblTitle.Text = "请输入角色名称：";
            this.txtRoleName.Location = new Point(20, 45);
            this.txtRoleName.Size = new Size(280, 21);
            this.btnOk.Text = "确定";
            this.btnOk.Location = new Point(130, 85);
            this.btnOk.Size = new Size(80, 28);
            this.btnOk.Click += new EventHandler(this.OnOkClick);
            this.btnCancel.Text = "取消";
            this.btnCancel.Location = new Point(220, 85);
            this.btnCancel.Size = new Size(80, 28);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(320, 125);
            this.Controls.Add(this.lblTitle);
            this.Controls.Add(this.txtRoleName);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmAddRole";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "角色";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
