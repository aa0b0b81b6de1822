/*
 * Builds a clickable tile with a zoomed picture above a 24-pixel caption strip. Clicks on the
 * picture, the caption or the tile itself all go to one handler. That handler raises OnClick with
 * the tile as sender, and only while the tile is enabled.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Control
{
    /// <summary>
    /// 工具按钮：上图下文字，点击触发 OnClick(sender 为按钮本身)
    /// </summary>
    public class ToolButton : UserControl
    {
        #region 字段
        private readonly PictureBox _picture;
        private readonly Label _title;
        #endregion

        #region 构造
        public ToolButton()
        {
            _picture = new PictureBox();
            _picture.Dock = DockStyle.Fill;
            _picture.SizeMode = PictureBoxSizeMode.Zoom;
            _title = new Label();
            _title.Dock = DockStyle.Bottom;
            _title.Height = 24;
            _title.TextAlign = ContentAlignment.MiddleCenter;
            this.Controls.Add(_picture);
            this.Controls.Add(_title);
            this.Size = new Size(90, 90);
            this.Cursor = Cursors.Hand;
            _picture.Click += OnPartClick;
            _title.Click += OnPartClick;
            this.Click += OnPartClick;
        }
        #endregion

        #region 事件
        /// <summary>按钮点击</summary>
        public new event EventHandler OnClick;

        /// <summary>
        /// The sender is replaced by this, so subscribers see the ToolButton rather than the inner
        /// PictureBox or Label that was actually clicked.
        /// </summary>
        private void OnPartClick(object sender, EventArgs e)
        {
            if (this.Enabled && OnClick != null) OnClick(this, e);
        }
        #endregion

        #region 方法
        /// <summary>标题</summary>
        public void SetTitle(object title)
        {
            // Concatenating with an empty string turns a null title into an empty caption and any
            // other object into its ToString text.
            _title.Text = title + "";
            this.Text = _title.Text;
        }

        /// <summary>图片</summary>
        public void SetImage(Image image)
        {
            _picture.Image = image;
        }
        #endregion
    }
}
