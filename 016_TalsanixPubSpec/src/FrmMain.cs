/*
 * A specification module form whose ModuleEx fills the client area. The caller must set Model
 * before the form loads. OnLoad works out the privilege and closes with a message when there is
 * none. Otherwise it uses Model.FormText as the caption when that is non-empty and passes Model to
 * moduleEx1.InitControls. A wait form covers the whole load and is hidden in finally, even after
 * an error, which is logged and shown.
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

namespace Talsanix.PubSpec
{
    /// <summary>
    /// 规格模块主界面：按模块配置生成左侧类别、规格表格和明细
    /// </summary>
    public class FrmMain : BaseForm
    {
        #region 变量
        private IContainer components = null;
        private ModuleEx moduleEx1;

        /// <summary>
        /// 模块参数
        /// </summary>
        public DynamicSpecModel Model;
        #endregion

        #region 构造函数
        public FrmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region 系统事件
        /// <summary>
        /// 加载：验证权限后初始化模块
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                // Model.Privilege must be non-null, since Equals is called on it. "3" becomes "1"
                // with no lookup. Otherwise the privilege is looked up by ModuleId when it is
                // above 0, else by ModuleCode; for example, ModuleId 0 uses the code. The result
                // is turned into a string.
                Model.Privilege = Model.Privilege.Equals("3") ? "1" : Model.ModuleId > 0
                    ? BaseImpl.GetUserPurviewsByMenuId(Model.ModuleId + "") + ""
                    : BaseImpl.GetUserPurviewsByMenuCode(Model.ModuleCode) + "";
                if (!Model.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    // Closing from inside OnLoad still runs finally; the return skips
                    // InitControls, so the module is never built.
                    this.Close();
                    return;
                }
                this.Text = !string.IsNullOrEmpty(Model.FormText) ? Model.FormText : this.Text;
                moduleEx1.InitControls(Model);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.moduleEx1 = new ModuleEx();
            this.SuspendLayout();
            // moduleEx1
            this.moduleEx1.Dock = DockStyle.Fill;
            this.moduleEx1.Name = "moduleEx1";
            this.moduleEx1.Size = new Size(910, 686);
            // FrmMain
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(910, 686);
            this.Controls.Add(this.moduleEx1);
            this.Name = "FrmMain";
            this.Text = "规格设置";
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
