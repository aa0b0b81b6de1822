/*
 * A subsystem tile: a 64-by-64 picture centered above a 40-pixel name label. Enter, leave and
 * click are wired on the tile and on both children, so the whole surface reacts. The owner
 * supplies a single hover callback and a single click callback through SetHoverEvent and
 * SetClickEvent; setting either one again replaces the previous callback.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Main.Control
{
    /// <summary>
    /// 子系统磁贴：图片和名称，悬停时显示说明，点击已启用的子系统时打开它
    /// </summary>
    public class SubItem : UserControl
    {
        public delegate void HoverEventHandler(SubItem item);

        public delegate void MouseClickEventHanlder(SubItem item);

        private Label lblName;
        private PictureBox picItem;
        private HoverEventHandler _hoverEvent;
        private MouseClickEventHanlder _clickEvent;

        /// <summary>
        /// 默认背景色（HTML 颜色），鼠标离开时恢复
        /// </summary>
        public string DefaultColor { get; set; }

        /// <summary>
        /// 子系统是否启用
        /// </summary>
        public bool IsUsed { get; set; }

        public string SubName { get; set; }

        public SubItem()
        {
            picItem = new PictureBox();
            picItem.Size = new Size(64, 64);
            picItem.BackColor = Color.Transparent;
            lblName = new Label();
            lblName.Dock = DockStyle.Bottom;
            lblName.Height = 40;
            lblName.ForeColor = Color.White;
            lblName.BackColor = Color.Transparent;
            lblName.TextAlign = ContentAlignment.MiddleCenter;
            lblName.Font = new Font("微软雅黑", 12F);
            Controls.Add(picItem);
            Controls.Add(lblName);
            Cursor = Cursors.Hand;
            foreach (System.Windows.Forms.Control c in new System.Windows.Forms.Control[] { this, picItem, lblName })
            {
                c.MouseEnter += OnItemMouseEnter;
                c.MouseLeave += OnItemMouseLeave;
                c.MouseClick += OnItemMouseClick;
            }
        }

        public Label GetLabel
        {
            get { return lblName; }
        }

        public PictureBox GetPictureBox
        {
            get { return picItem; }
        }

        public void SetHoverEvent(HoverEventHandler hoverEvent)
        {
            _hoverEvent = hoverEvent;
        }

        public void SetClickEvent(MouseClickEventHanlder clickEvent)
        {
            _clickEvent = clickEvent;
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // Centers the picture in the area above the label; for a 120 by 140 tile the picture
            // lands at x = (120 - 64) / 2 = 28 and y = (140 - 40 - 64) / 2 = 18.
            picItem.Location = new Point((Width - picItem.Width) / 2, (Height - lblName.Height - picItem.Height) / 2);
        }

        private void OnItemMouseEnter(object sender, EventArgs e)
        {
            // Only enabled tiles lighten, but the hover callback runs for every tile. Moving from
            // the tile onto a child raises leave and then enter again, so the callback can run
            // several times during one hover.
            if (IsUsed)
            {
                BackColor = ControlPaint.Light(ColorTranslator.FromHtml(DefaultColor));
            }
            if (_hoverEvent != null)
            {
                _hoverEvent(this);
            }
        }

        private void OnItemMouseLeave(object sender, EventArgs e)
        {
            // Restores the base color whenever one is set, even on disabled tiles that were never
            // lightened.
            if (!string.IsNullOrEmpty(DefaultColor))
            {
                BackColor = ColorTranslator.FromHtml(DefaultColor);
            }
        }

        private void OnItemMouseClick(object sender, MouseEventArgs e)
        {
            // 未启用的子系统不能打开
            if (IsUsed && _clickEvent != null)
            {
                _clickEvent(this);
            }
        }
    }
}
