// Stand-in for the camera capture module (Talsanix.CmCapture.dll) that 013's 启动拍照 loads by file name: a camera is a
// device and is not rebuilt here, so its entry class hands over a plain window that says so and takes no photo.
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Util;

namespace Talsanix.CmCapture
{
    public class DllBaseClass : IForm
    {
        /// <summary>args: DefaultArgs, then the attachment directory id and the category code.</summary>
        public DllBaseClass(string[] args)
        {
            Form form = new Form { Text = "拍照", ClientSize = new Size(320, 120), StartPosition = FormStartPosition.CenterParent };
            Button close = new Button { Text = "关闭", DialogResult = DialogResult.Cancel, Location = new Point(235, 85) };
            form.Controls.Add(new Label { Text = "没有可用的摄像头。", AutoSize = true, Location = new Point(20, 30) });
            form.Controls.Add(close);
            form.CancelButton = close;
            SubForm = form;
        }

        public Form SubForm { get; set; }
    }
}
