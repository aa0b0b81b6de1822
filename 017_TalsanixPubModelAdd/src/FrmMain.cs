/*
 * Hosts one BaseModelAdd control that fills the window and receives the module parameters once the
 * form loads. On load the privilege in SysModel is resolved first and then checked. A user without
 * it gets a message, and the window closes before the control is ever loaded. SysModel must be
 * assigned before the form is shown, because OnLoad reads it directly.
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

namespace Talsanix.PubModelAdd
{
    /// <summary>
    /// 引用新增主窗体(承载 BaseModelAdd)
    /// </summary>
    public class FrmMain : BaseForm
    {
        #region 变量
        private IContainer components = null;
        private BaseModelAdd baseModelAdd1;

        /// <summary>
        /// 模块参数
        /// </summary>
        public DynamicPubModelAdd SysModel;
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
                // A privilege of "3" becomes "1". Otherwise it is fetched from the user's
                // purviews: by menu id when ModuleId is positive, and by ModuleCode when ModuleId
                // is zero or negative.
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
                this.baseModelAdd1.OnLoad(SysModel);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                // Runs on every path, including the early return after a denied privilege and
                // after a logged exception.
                WaitForm.HideForm();
            }
        }
        #endregion

        #region Windows 窗体设计器生成的代码
        private void InitializeComponent()
        {
            this.baseModelAdd1 = new BaseModelAdd();
            this.SuspendLayout();
            // baseModelAdd1
            this.baseModelAdd1.Dock = DockStyle.Fill;
            this.baseModelAdd1.Name = "baseModelAdd1";
            // FrmMain
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(1249, 679);
            this.Controls.Add(this.baseModelAdd1);
            this.Name = "FrmMain";
            this.Text = "引用新增";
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
