using System;
using System.Windows.Forms;
using Talsanix.Util;
using Talsanix.Model;
using Talsanix.Business;

namespace Talsanix.PubSpec
{
    public class DllBaseClass : IForm
    {
        /// <summary>
        /// Leaves SubForm null; no window is created.
        /// </summary>
        public DllBaseClass()
        {
        }

        /// <summary>
        /// obj为父窗口传过来的对象
        /// </summary>
        /// <param name="obj"></param>
        public DllBaseClass(string[] obj)
        {
            try
            {
                FrmMain frm = new FrmMain();
                // SubForm is set before the model is built; if DynamicSpecModel throws, the catch
                // clears it again.
                this.SubForm = frm;
                frm.Model = new DynamicSpecModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubSpec.dll--参数错误-->" + obj.ToString(), ex);
                this.SubForm = null;
            }
        }

        #region IForm 成员
        /// <summary>
        /// 返回子窗体的引用
        /// </summary>
        public Form SubForm
        {
            get;
            set;
        }
        #endregion
    }
}
