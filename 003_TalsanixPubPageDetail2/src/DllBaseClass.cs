/*
 * Puts the page-detail form behind IForm: the array constructor builds an FrmMain, wraps the
 * arguments in a DynamicPageDetailModel and exposes the form through SubForm.
 */
using System;
using System.Windows.Forms;
using Talsanix.Util;
using Talsanix.Business;
using Talsanix.Model;

namespace Talsanix.PubPageDetail2
{
    public sealed class DllBaseClass : IForm
    {
        private Form form;

        public DllBaseClass() { }
        public DllBaseClass(string[] obj)
        {
            // Failures are logged, not thrown, and leave SubForm null, so the caller must check it.
            try
            {
                // The model has to be set before the form is shown, because FrmMain.OnLoad reads
                // it straight away.
                SubForm = new Talsanix.PubPageDetail2.FrmMain();
                ((Talsanix.PubPageDetail2.FrmMain)SubForm).Model = new DynamicPageDetailModel(obj);
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubModuleDetail.dll--参数错误-->" + obj.ToString(), ex);
                SubForm = null;
            }
        }

        public Form SubForm { get => form; set => form = value; }


    }//Class_end
}
