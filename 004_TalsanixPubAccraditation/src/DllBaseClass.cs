/*
 * Chooses and builds the window to open from an argument array, then exposes it through SubForm. A
 * filled-in argument set selects the accreditation pop-up form with its pop model. Anything else
 * falls back to the main form with the plain model. If building either model throws, the error is
 * logged and SubForm is reset to null.
 */
using DevExpress.XtraEditors.ButtonPanel;
using Talsanix.Business;
using Talsanix.Control.Control;
using Talsanix.Model;
using Talsanix.Util;
using System;
using System.Windows.Forms;

namespace Talsanix.PubAccraditation
{
    public class DllBaseClass : IForm
    {
        private System.Windows.Forms.Form _SubForm;

        /// <summary>
        /// Leaves SubForm null until something assigns it.
        /// </summary>
        public DllBaseClass()
        { }

        public DllBaseClass(string[] obj)
        {
            try
            {
                // Needs at least ten entries, with indexes 7, 8 and 9 all non-empty; a nine-entry
                // array, or an empty entry at index 8, takes the else branch.
                if (obj.Length >= 10 && !string.IsNullOrEmpty(obj[7]) && !string.IsNullOrEmpty(obj[8]) && !string.IsNullOrEmpty(obj[9]))
                {
                    FrmAccraditation main = new FrmAccraditation();
                    // Assigned before the model is built; if the model constructor throws,
                    // the error is logged and SubForm is cleared, so the caller opens no form.
                    this.SubForm = main;

                    main.SysModel = new DynamicPubAccraditionPopModel(obj);

                }
                else
                {
                    FrmMain main = new FrmMain();
                    this.SubForm = main;

                    main.SysModel = new DynamicPubAccraditionModel(obj);
                }

            }
            catch (Exception ex)
            {
                LogUtil.WriteError("Talsanix.PubAccraditation.dll--参数错误-->" + obj.ToString(), ex);
                this.SubForm = null;
            }

        }



        /// <summary>
        /// Null after the parameterless constructor or a failed model build.
        /// </summary>
        public System.Windows.Forms.Form SubForm
        {
            get
            {
                return _SubForm;
            }
            set
            {
                _SubForm = value;
            }
        }
    }
}
