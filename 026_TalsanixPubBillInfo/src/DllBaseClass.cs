/*
 * Creates the bill-view FrmMain, parses the argument array into a DynamicBillInfoModel for it and
 * returns the form through SubForm. A failure in either step logs the arguments and yields null.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubBillInfo
{
    /// <summary>
    /// 单据查看DLL结构：args[0..4] 标题、用户ID、用户名、权限、模块编码；args[5] 模块编码；args[6] 单据号；args[7] 标题；args[8] 步骤
    /// </summary>
    public class DllBaseClass : IForm
    {
        private Form _subForm;

        public DllBaseClass()
        {
        }

        public DllBaseClass(string[] obj)
        {
            try
            {
                FrmMain form = new FrmMain();
                SubForm = form;  //子窗体传递
                // This assignment runs after SubForm is already set, so an exception here leaves a
                // form without a SysModel. The catch below then clears SubForm.
                form.SysModel = new DynamicBillInfoModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubBillInfo.dll--参数错误-->" + string.Join("/", obj ?? new string[0]), ex);
                SubForm = null;
            }
        }

        //子窗体接口
        public Form SubForm
        {
            get { return _subForm; }
            set { _subForm = value; }
        }
    }
}
