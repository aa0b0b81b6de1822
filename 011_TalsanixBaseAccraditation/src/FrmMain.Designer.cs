namespace Talsanix.BaseAccraditation
{
    partial class FrmMain
    {
        public Talsanix.Model.BaseAccraditationModel BaseAuditModelObj; //基础审批模型
        public Talsanix.Control.Model.BaseAuditCommonModel BaseComModelObj; //审批公共类
        public Talsanix.Model.DynamicBaseAccraditionModel SysModel; //系统扩展参数

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Talsanix.Control.AuditPanelEx auditPanelObj;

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
            this.auditPanelObj = new Talsanix.Control.AuditPanelEx();
            this.SuspendLayout();
            // 
            // auditPanelObj
            // 
            this.auditPanelObj.BackColor = System.Drawing.Color.Transparent;
            this.auditPanelObj.Dock = System.Windows.Forms.DockStyle.Fill;
            this.auditPanelObj.Location = new System.Drawing.Point(0, 0);
            this.auditPanelObj.Name = "auditPanelObj";
            this.auditPanelObj.Size = new System.Drawing.Size(1078, 676);
            this.auditPanelObj.TabIndex = 0;
            // 
            // appearance
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1078, 676);
            this.Controls.Add(this.auditPanelObj);
            this.Name = "FrmMain";
            this.Text = "审核";
            this.ResumeLayout(false);

        }

        #endregion
    }
}
