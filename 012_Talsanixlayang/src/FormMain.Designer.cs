namespace Talsanix.layang
{
    partial class FormMain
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

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.qs_panel = new DevExpress.XtraEditors.PanelControl();
            this.qsld_panel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.jtld_panel = new DevExpress.XtraEditors.PanelControl();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.qs_panel)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.qsld_panel)).BeginInit();
            this.qsld_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.jtld_panel)).BeginInit();
            this.jtld_panel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.SuspendLayout();
            // 
            // qs_panel
            // 
            this.qs_panel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.HotFlat;
            this.qs_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.qs_panel.Location = new System.Drawing.Point(66, 0);
            this.qs_panel.Name = "qs_panel";
            this.qs_panel.Size = new System.Drawing.Size(603, 153);
            this.qs_panel.TabIndex = 1;
            // 
            // qsld_panel
            // 
            this.qsld_panel.Controls.Add(this.labelControl5);
            this.qsld_panel.Controls.Add(this.labelControl4);
            this.qsld_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.qsld_panel.Location = new System.Drawing.Point(66, 153);
            this.qsld_panel.Name = "qsld_panel";
            this.qsld_panel.Size = new System.Drawing.Size(603, 110);
            this.qsld_panel.TabIndex = 2;
            // 
            // labelControl5
            // 
            this.labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl5.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl5.Location = new System.Drawing.Point(4, 55);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(50, 55);
            this.labelControl5.TabIndex = 1;
            this.labelControl5.Text = "重\r\n量";
            // 
            // labelControl4
            // 
            this.labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl4.Location = new System.Drawing.Point(4, 0);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(50, 55);
            this.labelControl4.TabIndex = 0;
            this.labelControl4.Text = "次\r\n数";
            // 
            // jtld_panel
            // 
            this.jtld_panel.Controls.Add(this.labelControl7);
            this.jtld_panel.Controls.Add(this.labelControl6);
            this.jtld_panel.Dock = System.Windows.Forms.DockStyle.Top;
            this.jtld_panel.Location = new System.Drawing.Point(66, 263);
            this.jtld_panel.Name = "jtld_panel";
            this.jtld_panel.Size = new System.Drawing.Size(603, 118);
            this.jtld_panel.TabIndex = 3;
            // 
            // labelControl7
            // 
            this.labelControl7.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl7.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl7.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl7.Location = new System.Drawing.Point(4, 59);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(50, 55);
            this.labelControl7.TabIndex = 2;
            this.labelControl7.Text = "重\r\n量";
            // 
            // labelControl6
            // 
            this.labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl6.Location = new System.Drawing.Point(4, 4);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(50, 55);
            this.labelControl6.TabIndex = 1;
            this.labelControl6.Text = "次\r\n数";
            // 
            // labelControl8
            // 
            this.labelControl8.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl8.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl8.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl8.Location = new System.Drawing.Point(2, 2);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(62, 151);
            this.labelControl8.TabIndex = 3;
            this.labelControl8.Text = "确\r\n色\r\n拉\r\n样";
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.labelControl2);
            this.panelControl1.Controls.Add(this.labelControl1);
            this.panelControl1.Controls.Add(this.labelControl8);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(66, 383);
            this.panelControl1.TabIndex = 0;
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl2.Location = new System.Drawing.Point(2, 263);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(62, 114);
            this.labelControl2.TabIndex = 6;
            this.labelControl2.Text = "机\r\n台\r\n大\r\n张";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new System.Drawing.Font("Tahoma", 12F, System.Drawing.FontStyle.Bold);
            this.labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Flat;
            this.labelControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.labelControl1.Location = new System.Drawing.Point(2, 153);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(62, 110);
            this.labelControl1.TabIndex = 5;
            this.labelControl1.Text = "确\r\n色\r\n大\r\n张";
            // 
            // FormMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(669, 383);
            this.Controls.Add(this.jtld_panel);
            this.Controls.Add(this.qsld_panel);
            this.Controls.Add(this.qs_panel);
            this.Controls.Add(this.panelControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "FormMain";
            this.Text = "确色拉样";
            ((System.ComponentModel.ISupportInitialize)(this.qs_panel)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.qsld_panel)).EndInit();
            this.qsld_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.jtld_panel)).EndInit();
            this.jtld_panel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl qs_panel;
        private DevExpress.XtraEditors.PanelControl qsld_panel;
        private DevExpress.XtraEditors.PanelControl jtld_panel;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.LabelControl labelControl1;        
    }
}
