namespace Talsanix.BaseAccraditation
{
    partial class FrmBackSelect
    {
        public int SelectStepCode; //选择的步骤
        public string ComfirmMsg;   //确认消息
        //系统扩展参数
        public Talsanix.Model.DynamicBaseAccraditionPopModel Sysmodel;
        public Talsanix.Model.BaseAuditModel ModuleModelObj;
        private Talsanix.Control.Model.BaseAuditCommonModel _baseAuditModelObj; //审批公共类

        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Talsanix.Control.FrmBackSelectEx frmBackSelectEx;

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
            this.frmBackSelectEx = new Talsanix.Control.FrmBackSelectEx();
            this.SuspendLayout();
            // 
            // frmBackSelectEx
            // 
            this.frmBackSelectEx.BackColor = System.Drawing.Color.Transparent;
            this.frmBackSelectEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.frmBackSelectEx.Location = new System.Drawing.Point(0, 0);
            this.frmBackSelectEx.Name = "frmBackSelectEx";
            this.frmBackSelectEx.Size = new System.Drawing.Size(401, 218);
            this.frmBackSelectEx.TabIndex = 0;
            // 
            // appearance
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            // 
            // FrmBackSelect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(401, 218);
            this.Controls.Add(this.frmBackSelectEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBackSelect";
            this.Text = "选择返退步骤";
            this.ResumeLayout(false);

        }
       

        #endregion
    }
}
