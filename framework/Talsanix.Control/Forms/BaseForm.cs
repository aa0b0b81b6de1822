/*
 * Base for module forms; its only effect is to open each one centred on the screen.
 */
using System;
using DevExpress.XtraEditors;

namespace Talsanix.Control
{
    /// <summary>
    /// 所有模块窗体的基类
    /// </summary>
    public class BaseForm : XtraForm
    {
        public BaseForm()
        {
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        }
    }
}
