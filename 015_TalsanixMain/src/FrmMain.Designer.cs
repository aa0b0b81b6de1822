namespace Talsanix.Main
{
    partial class FrmMain
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.mainPanelControlEx = new Talsanix.Main.Control.MainPanelControlEx();
            this.SuspendLayout();
            // 
            // mainPanelControlEx
            // 
            this.mainPanelControlEx.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanelControlEx.Location = new System.Drawing.Point(0, 0);
            this.mainPanelControlEx.Name = "mainPanelControlEx";
            this.mainPanelControlEx.Size = new System.Drawing.Size(1275, 696);
            this.mainPanelControlEx.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1275, 696);
            this.Controls.Add(this.mainPanelControlEx);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "用户登录";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);
        }

        private Talsanix.Main.Control.MainPanelControlEx mainPanelControlEx;
    }
}
