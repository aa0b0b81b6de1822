/*
 * Creates the module's FrmMain from the string array the host passes in and exposes it through
 * SubForm. The parameterless constructor leaves SubForm null.
 */
using System;
using System.Windows.Forms;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubPower
{
    /// <summary>
    /// 权限设置DLL结构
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
                form.PubPowerModel = new DynamicPowerModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubPower.dll--参数错误-->" + string.Join("/", obj ?? new string[0]), ex);
                // Reached when the form or DynamicPowerModel throws on obj. Clearing SubForm
                // discards the form assigned just before, so the host receives null rather than a
                // form without its model.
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
