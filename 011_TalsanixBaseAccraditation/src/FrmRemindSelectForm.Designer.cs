namespace Talsanix.BaseAccraditation
{
    partial class FrmRemindSelectForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        public string KeyValue;
        //当前主键字段
        public string MenuCode; //模块编码
        public string ConfirmOpers = string.Empty;
        public string RemindOpers = string.Empty; //提醒动作
        private Talsanix.Control.FrmRemindSelectEx frmRemindSelectEx;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.frmRemindSelectEx = new Talsanix.Control.FrmRemindSelectEx();
            this.SuspendLayout();
            // 
            // frmRemindSelectEx
            // 
            this.frmRemindSelectEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmRemindSelectEx.EditText = null;
            this.frmRemindSelectEx.LabelText = null;
            this.frmRemindSelectEx.Location = new System.Drawing.Point(0, 0);
            this.frmRemindSelectEx.Name = "frmRemindSelectEx";
            this.frmRemindSelectEx.NullText = null;
            this.frmRemindSelectEx.ReadOnly = false;
            this.frmRemindSelectEx.Required = false;
            this.frmRemindSelectEx.Size = new System.Drawing.Size(784, 585);
            this.frmRemindSelectEx.TabIndex = 0;
            // 
            // appearance
            // 
            this.Appearance.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(207)))), ((int)(((byte)(221)))), ((int)(((byte)(238)))));
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            // 
            // FrmRemindSelectForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 585);
            this.Controls.Add(this.frmRemindSelectEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmRemindSelectForm";
            this.Text = "选择";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
