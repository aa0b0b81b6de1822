using System;
using System.Windows.Forms;

using Talsanix.Util;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;

using DevExpress.XtraGrid;
using DevExpress.XtraTab;

namespace Talsanix.PubPageDetail
{
    /// <summary>
    /// Plug-in entry point that hands the host a detail form built from the host's string
    /// arguments.
    /// </summary>
    public sealed class DllBaseClass : IForm
    {
        private Form subForm = null;

        public DllBaseClass()
        { }

        public Form SubForm
        {
            get { return subForm; }
            set { subForm = value; }
        }

        public DllBaseClass(string[] obj)
        {
            try
            {
                FrmMain frmMain = new FrmMain();
                // SubForm is assigned before the model is built; if building the model fails,
                // the catch clears it again, so the host gets no form.
                this.SubForm = frmMain;
                frmMain.Model = new DynamicPageDetailModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubModuleDetail.dll--参数错误-->" + obj.ToString(), ex);
                this.SubForm = null;
            }
        }
    }
}
