/*
 * Input strip for adding a barcode detail line. InitControls builds entry controls from the detail
 * module's layout and keeps an SQL template. The Add button fills that template with the entered
 * values into addbtnSql and then raises OnAddGridCallback. The owning form must run addbtnSql
 * inside its handler, because the controls are reset right after the handler returns.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Model;

namespace Talsanix.ProductBarCode
{
    /// <summary>
    /// 条码明细新增栏：按明细模块的控件布局生成录入控件，“添加”时把控件值代入新增语句(addbtnSql)后通知窗体执行
    /// </summary>
    public class addControl : UserControl
    {
        #region 变量
        /// <summary>
        /// 代入控件值后的新增语句；未初始化或校验未通过时为 null
        /// </summary>
        public string addbtnSql;
        /// <summary>
        /// 新增语句模板
        /// </summary>
        private string mAddSql;
        private MyControl mControlObj;
        private Panel plFields;
        private Button btnAdd;
        #endregion

        /// <summary>
        /// 点击“添加”后触发，窗体执行 addbtnSql
        /// </summary>
        public event EventHandler OnAddGridCallback;

        public addControl()
        {
            InitializeComponent();
        }

        #region 方法
        /// <summary>
        /// 初始化录入控件
        /// </summary>
        /// <param name="model">明细模块参数</param>
        /// <param name="addSql">新增语句（含 {#字段} 控件值参数）</param>
        public void InitControls(DynamicModuleModel model, string addSql)
        {
            try
            {
                mAddSql = addSql;
                ModuleModel module = new ModuleModel(MainImpl.GetSystemdllTab(model.ModuleCode));
                mControlObj = new MyControl(module.MenuSql);
                plFields.Controls.Clear();
                DataTable dtFields = BaseModuleImpl.GetControlLocation(module.FormKey, model.ModuleCode);
                mControlObj.InitControl(dtFields, plFields);
            }
            catch (Exception ex)
            {
                // Failures are only logged. mControlObj then stays null if it was never built, and
                // later Add clicks return without doing anything.
                LogUtil.WriteError("Talsanix.ProductBarCode.dll--新增栏初始化失败", ex);
            }
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            try
            {
                // Cleared first so a rejected click never leaves the previous statement for a
                // listener to read.
                addbtnSql = null;
                if (string.IsNullOrEmpty(mAddSql) || mControlObj == null || !mControlObj.VerifyNull())
                {
                    return;
                }
                addbtnSql = mControlObj.ReplaceControlValue(mAddSql);
                if (OnAddGridCallback != null)
                {
                    OnAddGridCallback(this, e);
                }
                // Runs only after the handler returns. If the handler throws, the entered values
                // are kept and the error is shown.
                mControlObj.ResetControlValue();
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.ProductBarCode.dll--新增失败", ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion

        #region 界面
        private void InitializeComponent()
        {
            this.plFields = new Panel();
            this.btnAdd = new Button();
            this.SuspendLayout();
            this.plFields.Dock = DockStyle.Fill;
            this.plFields.AutoScroll = true;
            this.btnAdd.Dock = DockStyle.Right;
            this.btnAdd.Width = 80;
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.OnAddClick);
            this.Controls.Add(this.plFields);
            this.Controls.Add(this.btnAdd);
            this.Name = "addControl";
            this.Size = new Size(1071, 47);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
