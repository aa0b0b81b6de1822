/*
 * White 168x50 control with a 48x48 hand-cursor panel above a one-pixel red line.
 */
using System.Windows.Forms;
using Talsanix.Workflow.Properties;

namespace Talsanix.Workflow.Control
{
    public partial class StepItemAdd : UserControl
    {
        public StepItemAdd()
        {
            this.InitializeComponent();
        }
    }
}
