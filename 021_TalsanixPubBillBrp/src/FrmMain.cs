/*
 * Hosts a bill module in a form and exposes it to a loader through DllBaseClass, which builds the
 * form and its DynamicBillBrpModel from string arguments. SysModel must be assigned before the
 * form loads, because OnLoad resolves the privilege, checks it, and only then hands the model to
 * the bill module.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Util;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.PubBill;
namespace Talsanix.PubBillBrp
{
    public partial class FrmMain : BaseForm
    {
        public DynamicBillBrpModel SysModel;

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

                // A stored privilege of "3" becomes "1"; otherwise it is looked up by menu id when
                // ModuleId is positive, else by ModuleCode.
                SysModel.Privilege = SysModel.Privilege.Equals("3") ? "1" :
                    SysModel.ModuleId > 0 ? string.Concat(BaseImpl.GetUserPurviewsByMenuId(string.Concat(SysModel.ModuleId))) :
                        string.Concat(BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode));
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    // The return skips module setup, but the finally block still hides the wait
                    // form.
                    this.Close();
                    return;
                }

                billModule1.OnLoad(SysModel);
                billModule1.MainBottomInputObj.Visible = false;
                billModule1.MainBottomTempleteObj.Visible = true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex.StackTrace);
            }
            finally { WaitForm.HideForm(); }
        }

    }

    public class DllBaseClass : IForm
    {
        private Form subForm;
        public DllBaseClass()
        {

        }
        public DllBaseClass(string[] obj)
        {
            try
            {
                
                FrmMain FMain = new FrmMain();
                this.SubForm = FMain;
                // Assigned after construction, but before the form is shown, so OnLoad can read
                // it.
                FMain.SysModel = new DynamicBillBrpModel(obj);
            }
            catch (Exception ex)
            {
                // The arguments are logged comma-joined, or as empty text when null.
                LogUtil.WriteError("Talsanix.PubBill.dll--参数错误-->" + (obj == null ? "" : string.Join(",", obj)), ex);
            }

        }

        public Form SubForm
        {
            get { return subForm; }
            set { subForm = value; }
        }
    }
}
