/*
 * Checks the user's rights for the configured module, then hands the model to the embedded bill
 * module. The wait form is hidden in the finally block, so this also happens after the early
 * return when rights are missing. Any exception is logged and shown rather than escaping OnLoad.
 */
using System;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubBill
{
    public partial class FrmMain : BaseForm
    {
        /// <summary>
        /// Must be assigned before the form loads, because OnLoad reads it without a null check.
        /// </summary>
        public DynamicBillModel SysModel;
        public FrmMain()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                WaitForm.ShowForm(null);
                // A positive ModuleId selects the lookup by id. Otherwise ModuleCode is used, so
                // ModuleId 0 looks up by code.
                SysModel.Privilege = SysModel.ModuleId > 0 ? BaseImpl.GetUserPurviewsByMenuId(SysModel.ModuleId + "") + "" : BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode) + "";//存储权限.
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    this.Close();
                    return;
                }

                this.billModule1.OnLoad(SysModel);
                if (!string.IsNullOrEmpty(SysModel.BillMasterSql) || !string.IsNullOrEmpty(SysModel.BillDetailSql) || !string.IsNullOrEmpty(SysModel.BillOrderNo))
                    this.Text = this.billModule1.BillModel.TypeName;

            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
    }
}
