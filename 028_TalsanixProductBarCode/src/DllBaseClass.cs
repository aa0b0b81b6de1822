/*
 * Turns the host's argument array into a DynamicBarCodeModel on a new FrmMain and hands the form
 * out through SubForm. If either step throws, the arguments are logged joined with "/" and SubForm
 * stays null.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.ProductBarCode
{
    /// <summary>
    /// 产品条码DLL结构：args[0..4] 标题、用户ID、用户名、权限、单据模块编码；args[7] 单据号；args[8] 条码模块编码；
    /// args[9] 新增标志；args[10] 红冲标志；args[11] 新增语句；args[12] 生成语句；args[13] 关闭语句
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
                form.SysModel = new DynamicBarCodeModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.ProductBarCode.dll--参数错误-->" + string.Join("/", obj ?? new string[0]), ex);
                // Also undoes the SubForm set before the model was built, so callers see either a
                // fully initialised form or null, never a form missing SysModel.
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
