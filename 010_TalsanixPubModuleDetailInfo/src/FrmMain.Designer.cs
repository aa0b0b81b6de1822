using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Control.Expand;

namespace Talsanix.PubModuleDetailInfo
{
    partial class FrmMain
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private IContainer components = null;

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
            mControl = new ModuleEx();
            SuspendLayout();
            // 
            // mControl
            // 
            mControl.BackColor = SystemColors.Control;
            mControl.Dock = DockStyle.Fill;
            mControl.Location = new Point(0, 0);
            mControl.Name = "mControl";
            mControl.Size = new Size(963, 712);
            mControl.TabIndex = 1;
            mControl.Visible = false;
            // 
            // FrmMain
            // 
            AutoScaleDimensions = new SizeF(6F, 12F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(963, 712);
            Controls.Add(mControl);
            Name = "FrmMain";
            Text = "FrmMain";
            FormClosed += OnFormClosed;
            ResumeLayout(false);
        }

        #endregion

        private ModuleEx mControl;
        
    }
}
