/*
 * Main window of the detail module. On load it works out the user's privilege for the module and
 * closes itself when access is denied. Otherwise it passes SysModel to the single ProductionMain
 * control that fills the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubModuleDetail3
{
    /// <summary>
    /// 三栏明细模块主窗体(承载 ProductionMain)
    /// </summary>
    public class FrmMain : BaseForm
    {
        #region 变量
        private IContainer components = null;
        private ProductionMain productionMain1;

        /// <summary>
        /// 模块参数
        /// </summary>
        public DynamicModuleDetailModel SysModel;
        #endregion

        #region 构造函数
        public FrmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region 系统事件
        /// <summary>
        /// 加载：验证权限后载入模块控件
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // Privilege "3" becomes "1" with no lookup. Otherwise rights are queried by
                // ModuleId when it is positive, else by ModuleCode, and the result is stored as
                // text for HasPrivilege to test.
                SysModel.Privilege = SysModel.Privilege.Equals("3") ? "1" : SysModel.ModuleId > 0
                    ? BaseImpl.GetUserPurviewsByMenuId(SysModel.ModuleId + "") + ""
                    : BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode) + "";
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    this.Close();
                    return;
                }
                this.Text = !string.IsNullOrEmpty(SysModel.FormText) ? SysModel.FormText : this.Text;
                //明细页(isdrag)的行双击或拖到主表格时生成主表记录
                this.productionMain1.IsDragDetail = true;
                this.productionMain1.OnLoad(SysModel);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                // Runs on every exit path, including the denied-privilege return and caught
                // errors, so the wait dialog is always hidden.
                WaitForm.HideForm();
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.productionMain1 = new ProductionMain();
            this.SuspendLayout();
            // productionMain1
            this.productionMain1.Dock = DockStyle.Fill;
            this.productionMain1.Name = "productionMain1";
            // FrmMain
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1249, 679);
            this.Controls.Add(this.productionMain1);
            this.Name = "FrmMain";
            this.Text = "明细模块";
            this.ResumeLayout(false);
        }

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
