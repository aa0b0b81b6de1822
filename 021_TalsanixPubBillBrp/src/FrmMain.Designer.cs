namespace Talsanix.PubBillBrp
{
    partial class FrmMain
    {
        private Talsanix.PubBill.BillModule billModule1;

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
            this.billModule1 = new Talsanix.PubBill.BillModule();
            this.SuspendLayout();
            // 
            // billModule1
            // 
            this.billModule1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.billModule1.Location = new System.Drawing.Point(0, 0);
            this.billModule1.Name = "billModule1";
            this.billModule1.Size = new System.Drawing.Size(1164, 760);
            this.billModule1.TabIndex = 0;
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1164, 760);
            this.Controls.Add(this.billModule1);
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            this.ResumeLayout(false);
        }
    }
}
