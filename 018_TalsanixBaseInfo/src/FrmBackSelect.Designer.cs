namespace Talsanix.BaseInfo
{
    partial class FrmBackSelect
    {
        private Talsanix.Control.FrmBackSelectEx frmBackSelectEx;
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要修改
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
            // Appearance
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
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
