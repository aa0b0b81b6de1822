/*
 * A tile control that layers three children: a flat button with a hand cursor that fills the tile,
 * a caption docked along the bottom, and a red count badge in the top-right corner. Callers set
 * the caption, the normal image, the hover image and the count through setters, and get the button
 * itself from GetButton to wire up clicks. On hover the button shows the hover image, but only if
 * one is set; when the mouse leaves, the normal image returns. Resizing the tile and setting the
 * radius both rebuild a rounded clip region, and a resize also makes the caption a quarter of the
 * height and moves the badge back to the corner.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talsanix.Main.Model
{
    /// <summary>
    /// 主窗体的菜单磁贴：图标按钮、标题和待办数量
    /// </summary>
    public class Menu_Item : UserControl
    {
        private Button btnMenu;
        private Label lblCaption;
        private Label lblNum;
        private Image _menuImg;
        private Image _menuHoverImg;
        /// <summary>
        /// Used as both the width and height of each corner arc's bounding box; 0 or less keeps the
        /// tile rectangular.
        /// </summary>
        private int _roundRadius;

        /// <summary>
        /// 固定所在行（从 1 开始，0 为自动排列）
        /// </summary>
        public int menuRow;

        /// <summary>
        /// 所属菜单分组（MenuStruct 前两位）
        /// </summary>
        public string menuNode;

        public Menu_Item()
        {
            btnMenu = new Button();
            btnMenu.FlatStyle = FlatStyle.Flat;
            btnMenu.FlatAppearance.BorderSize = 0;
            btnMenu.BackgroundImageLayout = ImageLayout.Stretch;
            btnMenu.Cursor = Cursors.Hand;
            btnMenu.Dock = DockStyle.Fill;
            // A null hover image leaves the current image in place, so tiles without a hover image
            // never flicker.
            btnMenu.MouseEnter += (s, e) => { if (_menuHoverImg != null) btnMenu.BackgroundImage = _menuHoverImg; };
            btnMenu.MouseLeave += (s, e) => { btnMenu.BackgroundImage = _menuImg; };
            lblCaption = new Label();
            lblCaption.Dock = DockStyle.Bottom;
            lblCaption.TextAlign = ContentAlignment.MiddleCenter;
            lblCaption.ForeColor = Color.White;
            lblCaption.BackColor = Color.Transparent;
            lblCaption.Font = new Font("微软雅黑", 10F);
            lblNum = new Label();
            lblNum.AutoSize = true;
            lblNum.BackColor = Color.Red;
            lblNum.ForeColor = Color.White;
            lblNum.Visible = false;
            // lblNum is added first, so it is at the top of the z-order and draws over the button.
            // lblCaption is added last, so it is docked first: its Bottom strip is reserved before
            // btnMenu's Fill takes the remaining area.
            Controls.Add(lblNum);
            Controls.Add(btnMenu);
            Controls.Add(lblCaption);
            BackColor = Color.Transparent;
        }

        public Button GetButton()
        {
            return btnMenu;
        }

        public void SetMenuCaption(string caption)
        {
            lblCaption.Text = caption;
        }

        public void SetMenuImg(Image img)
        {
            _menuImg = img;
            btnMenu.BackgroundImage = img;
        }

        public void SetMenuHoverImg(Image img)
        {
            _menuHoverImg = img;
        }

        /// <summary>
        /// 显示待办数量，0 时隐藏
        /// </summary>
        public void SetMenuNum(int num)
        {
            // A count of 3 shows "3"; 0 or a negative count hides the badge. BringToFront keeps
            // the badge above the button.
            lblNum.Text = num + "";
            lblNum.Visible = num > 0;
            lblNum.BringToFront();
        }

        /// <summary>
        /// 圆角半径
        /// </summary>
        public int SetRoundRadius
        {
            get { return _roundRadius; }
            set
            {
                _roundRadius = value;
                SetRegion();
            }
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            SetRegion();
            // For example, a height of 120 gives a 30-pixel caption. The badge's x is worked out
            // only here, from the badge's width at the moment of the resize.
            lblCaption.Height = Height / 4;
            lblNum.Location = new Point(Width - lblNum.Width, 0);
        }

        private void SetRegion()
        {
            // Does nothing when the radius is not smaller than both sides, for example radius 20
            // at width 20, so any earlier Region stays as it was.
            if (_roundRadius <= 0 || Width <= _roundRadius || Height <= _roundRadius)
            {
                return;
            }
            GraphicsPath path = new GraphicsPath();
            // Adds the corners clockwise from the top-left. For radius 20 on a 100x80 tile the arc
            // boxes sit at (0,0), (80,0), (80,60) and (0,60); CloseFigure then joins the last arc
            // back to the first.
            path.AddArc(0, 0, _roundRadius, _roundRadius, 180, 90);
            path.AddArc(Width - _roundRadius, 0, _roundRadius, _roundRadius, 270, 90);
            path.AddArc(Width - _roundRadius, Height - _roundRadius, _roundRadius, _roundRadius, 0, 90);
            path.AddArc(0, Height - _roundRadius, _roundRadius, _roundRadius, 90, 90);
            path.CloseFigure();
            // The region clips both painting and mouse hit-testing to the rounded shape.
            Region = new Region(path);
        }
    }
}
