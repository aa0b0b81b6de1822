using System;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.BaseAccraditation
{
    /// <summary>
    /// 基础审批DLL结构
    /// </summary>
    public class DllBaseClass:IForm
    {
        //构造函数
        public DllBaseClass()
        {
        }

        /// <summary>
        /// args[0] 参数分隔符类型无需传
        /// args[1] 系统模块编码无需传
        /// args[2] 步骤无需传
        /// args[3] 审批主键进来为空无需传
        /// args[4] 区别是主键主表还是暂存无需传
        /// args[5] 模块ID必须传
        /// args[6] 菜单编码 必须传
        /// args[7] ?弹出页面支持表名（可以不传，也可以传NULL）
        /// </summary>
        /// <param name="obj"></param>
        public DllBaseClass(string[] obj)
        {
            try
            {
                // Opens the popup dialog only with at least 8 args and args 5, 6 and 7 all
                // non-empty; anything else, including a null args[7], opens the list form.
                if (obj.Length >= 8 && !string.IsNullOrEmpty(obj[5]) && !string.IsNullOrEmpty(obj[6]) && !string.IsNullOrEmpty(obj[7]))
                {
                    FrmBaseAccraditation form = new FrmBaseAccraditation();
                    // Set before the model is built; if the model constructor throws, the catch
                    // clears SubForm again.
                    SubForm = form;  //子窗体传递
                    form.SysModel = new DynamicBaseAccraditionPopModel(obj);
                }
                else
                {
                    FrmMain form = new FrmMain();
                    SubForm = form;  //子窗体传递
                    form.SysModel = new DynamicBaseAccraditionModel(obj);
                }
            }
            catch (Exception ex)
            {
                // Logs only non-empty args, each followed by "/": {"a", "", "b"} logs
                // "...-->a/b/".
                string strMsg = "Talsanix.BaseAccraditation.dll--参数错误-->";
                foreach (var item in obj)
                {
                    if (!string.IsNullOrEmpty(item))
                        strMsg += item + "/";
                }
                LogUtil.WriteError(strMsg, ex);
                SubForm = null;
            }
        }

        //子窗体接口
        private System.Windows.Forms.Form _SubForm;
        public System.Windows.Forms.Form SubForm
        {
            get { return _SubForm; }
            set { this._SubForm = value; }
        }
    }
}
