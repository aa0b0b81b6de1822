/*
 * Wraps a FrmMain window as an IForm: the args constructor creates the form and exposes it through
 * SubForm, then either gives it a DynamicFileManagerModel built from the same args or, when a
 * required argument is blank, shows a message and closes it.
 */
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Util;

namespace Talsanix.FileManager
{
    /// <summary>
    /// 文件管理DLL基类
    /// </summary>
    public class DllBaseClass : IForm
    {
        private Form _form;

        public DllBaseClass()
        {
        }

        public DllBaseClass(string[] args)
        {
            FrmMain frm = new FrmMain();
            SubForm = frm;
            // args needs at least eight elements, or indexing throws; SubForm keeps the closed
            // form even on this early return.
            if (string.IsNullOrEmpty(args[5]) || string.IsNullOrEmpty(args[6]) || string.IsNullOrEmpty(args[7]))
            {
                MessageUtil.Show( Talsanix.Data.ResourceKeys.PhotoViewArgsError);
                SubForm.Close();
                return;
            }
            frm.SysModelObj = new Talsanix.Model.DynamicFileManagerModel(args);
        }

        public Form SubForm
        {
            get { return _form; }
            set { _form = value; }
        }
    }
}
