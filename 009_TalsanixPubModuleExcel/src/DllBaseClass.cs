/*
 * Starts the dynamic Excel module. The argument constructor creates the main form and gives it a
 * DynamicExcelModel built from the passed arguments. The form is exposed through SubForm. If
 * construction fails, the error is logged and SubForm ends up null, so callers can test it to see
 * whether the module started.
 */
using System;
using System.Windows.Forms;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Model.DefineModel;
using Talsanix.Business;

namespace Talsanix.PubModuleExcel
{
    /// <summary>
    /// 所有动态模块的启动类
    /// </summary>
    public class DllBaseClass : IForm
    {
        private Form _subForm;

        public DllBaseClass() { }
        public DllBaseClass(string[] args)
        {
            try
            {
                FrmMain frm = new FrmMain();
                // SubForm is set before the model is built; if DynamicExcelModel throws, the
                // catch clears it again.
                this.SubForm = frm;
                frm.SysModel = new DynamicExcelModel(args);
            }
            catch (Exception ex)
            {
                // A null args array is logged as an empty string instead of being passed to
                // string.Join.
                LogUtil.WriteError("Talsanix.PubModuleExcel.dll--参数错误-->" + (args == null ? "" : string.Join(",", args)), ex);
                this.SubForm = null;
            }
        }

        public Form SubForm
        {
            get { return _subForm; }
            set { _subForm = value; }
        }
    }
}
