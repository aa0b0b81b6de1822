/*
 * Hosts the module in a window filled by one ModuleEx control. On load, it works out the user's
 * privilege for the SysModel its creator assigned. It then either shows a no-permission message
 * and closes, or hands the model to the control to build its contents. A wait form is shown during
 * this work and is hidden whatever the outcome.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Model.DefineModel;

namespace Talsanix.PubModuleExcel
{
    /// <summary>
    /// 主界面
    /// </summary>
    public class FrmMain : BaseForm
    {
        private IContainer components = null;
        private Panel panel1;
        private ModuleEx moduleEx1;
        /// <summary>
        /// Must be assigned before the form loads, because OnLoad reads it without a null check.
        /// </summary>
        public DynamicExcelModel SysModel;

        /// <summary>
        /// 构造函数
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();         
        }

        /// <summary>
        /// 加载事件
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                //验证权限
                SysModel.Privilege = SysModel.Privilege.Equals("3") ? "1" : SysModel.ModuleId > 0 ? BaseImpl.GetUserPurviewsByMenuId(SysModel.ModuleId.ToString()) + "" : BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode) + "";
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    this.Close();
                }
                else
                {
                    //初始化Module
                    moduleEx1.InitControls(SysModel);
                }
            }
            catch (Exception error)
            {
                // Errors from the lookup or from InitControls are logged and shown, but the form
                // stays open.
                LogHelper.Instance.WriteError(error);
                MessageUtil.Show(error);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器方法
        /// </summary>
        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.moduleEx1 = new ModuleEx();
            this.panel1.SuspendLayout();
            this.SuspendLayout();

            this.panel1.Controls.Add(this.moduleEx1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new Size(910, 686);
            this.panel1.TabIndex = 0;

            this.moduleEx1.BackColor = SystemColors.Control;
            this.moduleEx1.Dock = DockStyle.Fill;
            this.moduleEx1.Location = new Point(0, 0);
            this.moduleEx1.Name = "moduleEx1";
            this.moduleEx1.Size = new Size(910, 686);
            this.moduleEx1.TabIndex = 0;
            this.Appearance.BackColor = SystemColors.Control;
            this.Appearance.Font = new Font("宋体", 9F);
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;

            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(910, 686);
            this.Controls.Add(this.panel1);
            this.Name = "FrmMain";
            this.Text = "Form1";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// 资源释放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

    }
}
