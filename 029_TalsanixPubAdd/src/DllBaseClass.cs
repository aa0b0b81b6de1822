/*
 * Exposes a hosted entry point that turns a string array into a FrmMain whose Model is a
 * DynamicAddModel built from that array, and hands the form out through SubForm.
 */
using Talsanix.Model;
using System;
using System.Windows.Forms;
using Talsanix.Business;

namespace Talsanix.PubAdd
{
    public sealed class DllBaseClass : Talsanix.Util.IForm
    {
        private Form m_subForm;
        public DllBaseClass() {
        }

        /// <summary>
        /// SubForm ends up either a FrmMain with its Model set or null, so callers should check it
        /// before showing.
        /// </summary>
        public DllBaseClass(string[] obj)
        {
            try
            {
                // If building the model throws, the error is logged and SubForm is cleared.
                SubForm = new FrmMain();
                ((FrmMain)SubForm).Model =new DynamicAddModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubAdd.dll--参数错误-->" + obj.ToString(),ex);
                SubForm = null;
            }

        }
        /// <summary>
        /// 子窗体
        /// </summary>
        public Form SubForm
        {
            get { return m_subForm; }
            set { m_subForm = value; }
        }
    }
}
