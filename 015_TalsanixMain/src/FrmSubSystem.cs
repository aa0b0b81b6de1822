/*
 * A borderless, draggable window that lists subsystems as colored tiles and returns the user's
 * choice. On load, rows from MainImpl.GetSubSystems become SubItem tiles, eight per page in a grid
 * of two rows by four. A row of page dots switches which eight are visible. Hovering a tile shows
 * its tip text. Clicking a tile stores its id and name on ERPInfo.Instance and closes the window
 * with DialogResult.OK.
 */
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Main.Control;
using Talsanix.Main.Model;
using Talsanix.Model;
using Talsanix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Talsanix.Main
{
    public partial class FrmSubSystem : Form
    {
        /// <summary>
        /// Title-bar drag state: set on mouse down, used and rebased on mouse move, cleared on
        /// mouse up.
        /// </summary>
        private bool _isMouseDown = false;
        private Point _mousePostion;

        private string _unUseColor = "#8d9aaa";
        private List<SubItem> _menuList = new List<SubItem>();
        /// <summary>
        /// Tile colors and images are picked by row index modulo 8, so both arrays must keep
        /// exactly eight entries.
        /// </summary>
        private string[] _defaultColors = new string[]
        {
            "#55bf07","#01caa2","#bb6aee","#199efb","#33b4fe","#8bc91e","#1cabed","#0fc37d"
        };
        private Bitmap[] _defaultImages = new Bitmap[]
        {
            Talsanix.Main.Properties.Resources.sub_pzjk,Talsanix.Main.Properties.Resources.sub_scgx,Talsanix.Main.Properties.Resources.sub_khgl,Talsanix.Main.Properties.Resources.sub_cggl,Talsanix.Main.Properties.Resources.sub_gdzc,Talsanix.Main.Properties.Resources.sub_sczw,Talsanix.Main.Properties.Resources.sub_khgx,Talsanix.Main.Properties.Resources.sub_scl
        };
        /// <summary>
        /// The page dot currently marked selected; the click handler compares against it and swaps
        /// images.
        /// </summary>
        private PictureBox _defaultSelectPage;

        public FrmSubSystem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The wait form is hidden in finally, so it closes whether or not loading throws. Any
        /// exception from loading is shown to the user instead of being rethrown.
        /// </summary>
        private void FrmSubSystem_Load(object sender, EventArgs e)
        {
            try
            {
                WaitForm.ShowForm(null);
                this.pictureEdit1.Properties.ContextMenu = new ContextMenu();
                this.pl_bg.BackgroundImage = BitMapHelper.getBitmap(BitMapEnum.submenubg);
                this.pictureEdit1.Image = BitMapHelper.getBitmap(BitMapEnum.submenubg_tip);
                // This is a reference comparison, so the tip box stays visible only when the
                // helper hands back that same resource instance.
                if (this.pictureEdit1.Image != Talsanix.Main.Properties.Resources.sub_tip_backgound)
                {
                    this.rtbTip.Visible = false;
                }
                lblTip.Text = string.Format("今天是{0} {1}", DateTime.Now.ToString("yyyy年MM月dd日"), DateHelper.GetDayOfWeek());
                InitSubItem(MainImpl.GetSubSystems());
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 初始化子系统菜单
        /// </summary>
        /// <param name="itemTable"></param>
        private void InitSubItem(DataTable itemTable)
        {
            SubItem.HoverEventHandler hoverHandler = null;
            SubItem.MouseClickEventHanlder clickHandler = null;
            // Tile size scales with screen DPI. At 96 DPI the width is Convert.ToInt32(174.72) =
            // 175 and the height is Convert.ToInt32(155.52) = 156.
            Graphics g = this.CreateGraphics();
            float dpix = g.DpiX;
            float dpiy = g.DpiY;
            int width = Convert.ToInt32(dpix * 1.82f);
            int hight = Convert.ToInt32(dpiy * 1.62f);
            int x = 0;
            int y = 0;
            for (int i = 0; i < itemTable.Rows.Count; i++)
            {
                DataRow dr = itemTable.Rows[i];
                SubItem item = new SubItem();
                //先对X坐标进行判断
                if (i > 3 && i % 4 == 0)
                {
                    // Every fourth tile starts the second row. At 96 DPI that row sits at y = 167,
                    // from 96 × 1.74 = 167.04.
                    x = 0;
                    y = Convert.ToInt32(dpiy * 1.74f);
                }
                if (i > 7 && i % 8 == 0)
                {
                    // Every eighth tile starts a new page back at the top row. Tiles from index 8
                    // on are hidden by the Visible assignment below.
                    y = 0;
                    item.Visible = false;
                }
                // The UseEd value must read as "True" or "False" to Convert.ToBoolean. Anything
                // else throws, and the Load catch then stops building the tiles.
                string isUsed = dr["UseEd"] + "";
                item.Location = new Point(x, y);
                item.Size = new Size(width, hight);
                item.GetLabel.Text = dr["SubSysName"] + "";
                item.GetPictureBox.BackgroundImage = _defaultImages[i % 8];
                item.GetPictureBox.BackgroundImageLayout = ImageLayout.Stretch;
                item.BackColor = Convert.ToBoolean(isUsed) ? ColorTranslator.FromHtml(_defaultColors[i % 8]) : ColorTranslator.FromHtml(_unUseColor);
                item.DefaultColor = Convert.ToBoolean(isUsed) ? _defaultColors[i % 8] : _unUseColor;
                item.Visible = i < 8;
                item.Tag = dr;
                item.IsUsed = Convert.ToBoolean(isUsed);
                item.SubName = dr["SubSysName"] + "";
                hoverHandler += SwapMenuTip;
                item.SetHoverEvent(hoverHandler);
                clickHandler += OpenMainSystem;
                item.SetClickEvent(clickHandler);
                // Inside the loop, so it runs only when there is at least one row. It always shows
                // the first row's tip.
                this.rtbTip.Text = "       " + itemTable.Rows[0]["SubSysTip"];
                // Tiles step right by their width plus an 11-pixel gap, which is 186 at 96 DPI.
                x += width + 11;
                this.plSubMenus.Controls.Add(item);
                _menuList.Add(item);
            }
            //初始化分页器
            var pagecount = itemTable.Rows.Count / 8 + 1;
            // Centers the dots around the form's midpoint. With 10 rows there are 10/8+1 = 2
            // pages, so left = 500 - 30 = 470 and the dots sit at 470 and 500.
            int left = this.Width / 2 - (pagecount / 2) * 30;
            for (int i = 0; i < pagecount; i++)
            {
                PictureBox pb = new PictureBox();
                pb.BackColor = Color.Transparent;
                pb.BackgroundImage = i == 0 ? Talsanix.Main.Properties.Resources.sub_page_select : Talsanix.Main.Properties.Resources.sub_page_default;
                pb.Size = new Size(30, 30);
                pb.Location = new Point(left + i * 30, 0);
                pb.MouseClick += subpage_MouseClick;
                pb.MouseMove += subpage_MouseMove;
                // The page index is encoded in the name and parsed back by subpage_MouseClick.
                pb.Name = "subpage_" + i;
                if (i == 0)
                {
                    this._defaultSelectPage = pb;
                }
                this.plSubPages.Controls.Add(pb);
            }
        }

        /// <summary>
        /// The DataRow stored in Tag at creation supplies the tip text.
        /// </summary>
        void SwapMenuTip(SubItem item)
        {
            try
            {
                DataRow dr = item.Tag as DataRow;
                if (dr != null)
                {
                    this.rtbTip.Text = "       " + dr["SubSysTip"];
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
            }
        }

        void subpage_MouseMove(object sender, MouseEventArgs e)
        {
            (sender as PictureBox).Cursor = Cursors.Hand;
        }
        void subpage_MouseClick(object sender, MouseEventArgs e)
        {
            PictureBox pbt = sender as PictureBox;
            if (pbt != this._defaultSelectPage)
            {
                pbt.BackgroundImage = Talsanix.Main.Properties.Resources.sub_page_select;
                this._defaultSelectPage.BackgroundImage = Talsanix.Main.Properties.Resources.sub_page_default;
                // Page n shows tiles n*8 through n*8+7; for example, page 1 shows indexes 8 to 15.
                int page = Convert.ToInt32(pbt.Name.Replace("subpage_", ""));
                for (int i = 0; i < this._menuList.Count; i++)
                {
                    SubItem item = this._menuList[i];
                    //打开当前页的菜单
                    item.Visible = (i >= page * 8 && i < (page + 1) * 8) ? true : false;
                }
                this._defaultSelectPage = pbt;
            }
        }

        //打开子系统
        private void OpenMainSystem(SubItem item)
        {
            // The selection is stored on the shared ERPInfo instance. DialogResult is set to OK
            // before closing, so a ShowDialog caller receives OK.
            DataRow dr = item.Tag as DataRow;
            if (dr != null)
            {
                ERPInfo.Instance.SubSysId = dr["SubSysId"] + "";
                ERPInfo.Instance.SubSysName = dr["SubSysName"]+"";
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        #region 退出程序

        private void btnMin_Click(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
        }

        private void btnMin_MouseLeave(object sender, EventArgs e)
        {
            this.btnMin.BackgroundImage = Talsanix.Main.Properties.Resources.sub_btn_min;
        }

        private void btnMin_MouseMove(object sender, MouseEventArgs e)
        {
            this.btnMin.Cursor = Cursors.Hand;
            this.btnMin.BackgroundImage = Talsanix.Main.Properties.Resources.sub_btn_min_select;
        }

        private void btnColse_Click(object sender, EventArgs e)
        {
            // Nothing happens unless the user confirms. After the window closes, processes of one
            // name are killed only when NoticeExit is set. The other process name is always killed
            // after the log entry is written.
            if (MessageUtil.Show(ResourceKeys.IsExit, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                this.Close();
                if (DBConfig.Instance.NoticeExit)
                {
                    Process[] goodkill = Process.GetProcessesByName("PeldeVia");
                    foreach (Process good in goodkill)
                    {
                        good.Kill();
                    }
                }
                LogUtil.WriteDebug("", "退出软件", "软件退出", "系统登录");
                Process[] myProcess = Process.GetProcessesByName("VelmeVio");
                foreach (Process myProc in myProcess)
                {
                    myProc.Kill();
                }
            }

        }

        private void btnColse_MouseLeave(object sender, EventArgs e)
        {
            this.btnColse.BackgroundImage = Talsanix.Main.Properties.Resources.sub_btn_default;
        }

        private void btnColse_MouseMove(object sender, MouseEventArgs e)
        {
            this.btnColse.Cursor = Cursors.Hand;
            this.btnColse.BackgroundImage = Talsanix.Main.Properties.Resources.sub_btn_select;
        }
        #endregion

        #region 界面拖动
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.Style |= 0x20000;    //使窗体具有最小化动画效果
                return cp;
            }
        }

        private void plTop_MouseDown(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Screen coordinates are used, so the drag offset stays valid while the form itself
            // moves under the cursor.
            _mousePostion = Cursor.Position;
            _isMouseDown = true;
        }

        private void plTop_MouseUp(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _isMouseDown = false;
            this.Focus();
        }

        private void plTop_MouseMove(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_isMouseDown == true)
            {
                Point currentPosition = Cursor.Position;
                // The form moves by the cursor delta since the last event. A move from (100,50) to
                // (110,55) shifts the window by (+10,+5). The stored point is then rebased so the
                // next delta starts from here.
                this.Location = new Point((this.Location.X + (currentPosition.X - _mousePostion.X)), (this.Location.Y + (currentPosition.Y - _mousePostion.Y)));
                _mousePostion = Cursor.Position;
            }
        }
        #endregion
    }
}
