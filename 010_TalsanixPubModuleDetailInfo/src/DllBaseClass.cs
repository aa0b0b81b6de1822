/*
 * Builds the detail-module form from a string argument array and exposes it through SubForm. If
 * the form or its model cannot be built, it logs the error and leaves SubForm null, so callers
 * must check for null.
 */
using System;
using System.Windows.Forms;
using Talsanix.Util;
using Talsanix.Model;

namespace Talsanix.PubModuleDetailInfo
{
    public sealed class DllBaseClass : IForm
    {
        private Form _subForm;

        public DllBaseClass()
        {
        }

        /// <summary>
        /// The arguments go straight to DynamicModuleDetailModelInfo, and the form's Model is set
        /// before anything can show the form.
        /// </summary>
        public DllBaseClass(String[] obj)
        {
            try
            {
                SubForm = new FrmMain();
                (SubForm as FrmMain).Model = new DynamicModuleDetailModelInfo(obj);
            }
            catch (Exception e)
            {
                Business.LogUtil.WriteError(@"Talsanix.PubModuleDetail.dll--参数错误-->" + obj.ToString(), e);
                // A form whose model failed to build is dropped instead of being returned half set
                // up.
                SubForm = null;
            }
        }

        public Form SubForm
        {
            get { return _subForm; }
            set { _subForm = value; }
        }
    }
}
