/*
 * Creates the production FrmMain and gives it a DynamicProductionModel built from the argument
 * array; the host reads the form from SubForm. The parameterless constructor creates no form.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Production
{
    /// <summary>
    /// 生产工序DLL结构：args[0..4] 标题、用户ID、用户名、权限、模块编码；args[5] 模块ID；args[6] 模块编码；args[7..] 额外参数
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
                form.SysModel = new DynamicProductionModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.Production.dll--参数错误-->" + string.Join("/", obj ?? new string[0]), ex);
                // The form is published before its model is built, so a throw from
                // DynamicProductionModel would otherwise leave a model-less form. Resetting to
                // null gives the host nothing to show.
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
