/*
 * A clickable skin tile: a stretched thumbnail fills the control and the skin name label is docked
 * below it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Main.Control
{
    /// <summary>
    /// 皮肤磁贴：缩略图和皮肤名称，点击时引发 OnSkinItemClick（发送者的文本即皮肤名）
    /// </summary>
    public class SkinItem : UserControl
    {
        private PictureBox picSkin;
        private Label lblSkin;

        public event EventHandler OnSkinItemClick;

        /// <summary>
        /// 皮肤名称（SetSkinStyle 使用的名称）
        /// </summary>
        public string SkinTag { get; set; }

        public SkinItem()
        {
            picSkin = new PictureBox();
            picSkin.Dock = DockStyle.Fill;
            picSkin.SizeMode = PictureBoxSizeMode.StretchImage;
            lblSkin = new Label();
            lblSkin.Dock = DockStyle.Bottom;
            lblSkin.TextAlign = ContentAlignment.MiddleCenter;
            Controls.Add(picSkin);
            Controls.Add(lblSkin);
            // Clicks on either child are routed to this control's OnClick, so the whole tile
            // raises OnSkinItemClick with the SkinItem itself as sender rather than the inner
            // picture or label.
            picSkin.Click += (s, e) => OnClick(e);
            lblSkin.Click += (s, e) => OnClick(e);
        }

        public Image SkinImage
        {
            get { return picSkin.Image; }
            set { picSkin.Image = value; }
        }

        public string SkinText
        {
            get { return lblSkin.Text; }
            set { lblSkin.Text = value; }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            if (OnSkinItemClick != null)
            {
                OnSkinItemClick(this, e);
            }
        }

        /// <summary>
        /// Returns SkinTag, not the displayed SkinText, so a handler that turns the sender into
        /// text gets the tag; it is null until SkinTag is set.
        /// </summary>
        public override string ToString()
        {
            return SkinTag;
        }
    }
}
