/*
 * Creates the bill module's FrmMain from the host's argument array, publishes it through SubForm,
 * and then attaches a DynamicBillModel parsed from the same arguments.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubBill
{
    /// <summary>
    /// 单据DLL结构：args[0..4] 标题、用户ID、用户名、权限、模块编码；args[5] 模块ID；args[6] 模块编码；
    /// args[12] 主表语句；args[13] 明细语句；args[14] 单据编号
    /// </summary>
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
                FMain.SysModel = new DynamicBillModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubBill.dll--参数错误-->" + (obj == null ? "" : string.Join(",", obj)), ex);
                // SubForm was already set before the model was built, so it is cleared here. A
                // failed load therefore always yields a null SubForm, never a form without a
                // model.
                this.SubForm = null;
            }
        }

        public Form SubForm
        {
            get { return subForm; }
            set { subForm = value; }
        }
    }
}
