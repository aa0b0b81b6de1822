namespace Talsanix.Workflow.Control
{
    partial class StepItemAdd
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.PlAdd = new System.Windows.Forms.Panel();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Red;
            this.label1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.label1.Location = new System.Drawing.Point(0, 49);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(168, 1);
            this.label1.TabIndex = 9;
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // PlAdd
            // 
            this.PlAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.PlAdd.BackColor = System.Drawing.Color.Transparent;
            this.PlAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.PlAdd.Cursor = System.Windows.Forms.Cursors.Hand;
            this.PlAdd.Location = new System.Drawing.Point(61, 0);
            this.PlAdd.Name = "PlAdd";
            this.PlAdd.Size = new System.Drawing.Size(48, 48);
            this.PlAdd.TabIndex = 8;
            // 
            // StepItemAdd
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.PlAdd);
            this.Name = "StepItemAdd";
            this.Size = new System.Drawing.Size(168, 50);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel PlAdd;
        /// <summary>
        /// Panel对象
        /// </summary>
        public System.Windows.Forms.Panel AddPanelObj
        {
            get { return this.PlAdd; }
        }
    }
}
