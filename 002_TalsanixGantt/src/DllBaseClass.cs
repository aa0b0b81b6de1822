/*
 * Wraps a FrmMain window behind Talsanix.Util.IForm: the argument constructor creates the form,
 * exposes it through SubForm, and gives it a DynamicGanttModel built from those arguments.
 */
using System.Windows.Forms;
using Talsanix.Model;

namespace Talsanix.Gantt
{
    public class DllBaseClass: Talsanix.Util.IForm
    {
        private System.Windows.Forms.Form subForm;
        /// <summary>
        /// Leaves SubForm null until a caller assigns it.
        /// </summary>
        public DllBaseClass()
        {


        }

        public DllBaseClass(string[] args)
        {
            FrmMain f = new FrmMain();
            SubForm = f;
            f.SysModel = new DynamicGanttModel(args);
        }

        public System.Windows.Forms.Form SubForm
        {
            get
            {
                return subForm;
            }
            set
            {
                subForm = value;
            }
        }
    }
}
