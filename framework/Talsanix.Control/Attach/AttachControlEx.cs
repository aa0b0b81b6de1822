/*
 * A tile control that shows an attachment icon with its file name underneath. A click on the
 * picture, the label or the tile itself changes the selection, and a double-click is passed to the
 * host through OnMouseDoubleClickEvent. Multi-select depends on the shared static Ctrlflag. When
 * it is false, a click first raises ClearAllSelectEvent so the host can clear the other tiles. The
 * static SetAttachControlMenu builds a context menu for the panel that holds the tiles. Its
 * configured actions run against the FileDetial rows of the tiles selected when the item is
 * clicked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Control.Model;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 附件框：图标 + 文件名；单击选中(按住 Ctrl 多选)，双击打开
    /// </summary>
    public class AttachControlEx : UserControl
    {
        #region 字段与属性
        private PictureBox picImage;
        private Label lblName;
        private bool _selected;
        private bool _locked;
        /// <summary>
        /// Ctrl 键按下(多选)
        /// </summary>
        public static bool Ctrlflag;

        /// <summary>
        /// 是否选中
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Selected { get { return _selected; } }
        /// <summary>
        /// 文件编号
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int FileNo { get; set; }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string FileName { get; set; }
        /// <summary>
        /// 文件记录
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRow FileDetial { get; set; }
        /// <summary>
        /// 类别编号(文件夹框)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string Spcino { get; set; }
        /// <summary>
        /// 已锁定(文件名显示为灰色并带锁标记)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Locked
        {
            get { return _locked; }
            // Invalidating the picture makes OnImagePaint run again, which adds or removes the
            // lock badge to match the new value.
            set { _locked = value; lblName.ForeColor = value ? Color.Gray : Color.Black; picImage.Invalidate(); }
        }
        /// <summary>
        /// Raised after the selection has already changed, so handlers see the new Selected value.
        /// </summary>
        public event EventHandler OnClickEvent;
        public event EventHandler OnMouseDoubleClickEvent;
        /// <summary>
        /// Raised before this tile selects itself. A handler that clears every tile with
        /// ClearFilesSelect, this one included, is harmless because the tile selects itself
        /// straight afterwards.
        /// </summary>
        public event EventHandler ClearAllSelectEvent;
        #endregion

        #region 构造
        public AttachControlEx()
        {
            picImage = new PictureBox { Size = new Size(60, 60), Location = new Point(10, 2), SizeMode = PictureBoxSizeMode.Zoom };
            lblName = new Label { Location = new Point(0, 64), Size = new Size(80, 26), TextAlign = ContentAlignment.TopCenter, AutoEllipsis = true };
            picImage.Paint += OnImagePaint;
            // Clicks on a child control do not reach the parent UserControl, so the same handlers
            // are attached to both children and to the tile itself.
            foreach (System.Windows.Forms.Control ctrl in new System.Windows.Forms.Control[] { picImage, lblName, this })
            {
                ctrl.Click += OnTileClick;
                ctrl.DoubleClick += OnTileDoubleClick;
            }
            this.Controls.Add(picImage);
            this.Controls.Add(lblName);
            this.Size = new Size(80, 90);
        }
        #endregion

        #region 方法
        public void SetAttachImage(Image image)
        {
            picImage.Image = image;
        }

        public void SetAttachLabel(string text)
        {
            lblName.Text = text;
            // The tooltip shows the full name, because AutoEllipsis can cut it short in the
            // 80-pixel-wide label.
            new ToolTip().SetToolTip(lblName, text);
        }

        /// <summary>
        /// 选中
        /// </summary>
        public void AttachControlSelect()
        {
            _selected = true;
            // Light blue highlight. ClearFilesSelect puts the background back to Transparent.
            BackColor = Color.FromArgb(204, 232, 255);
        }

        /// <summary>
        /// 取消选中
        /// </summary>
        public static void ClearFilesSelect(AttachControlEx ctrl)
        {
            // A null tile is ignored, so the host can pass the result of a lookup without checking
            // it first.
            if (ctrl == null) return;
            ctrl._selected = false;
            ctrl.BackColor = Color.Transparent;
        }

        private void OnTileClick(object sender, EventArgs e)
        {
            // Trace: without Ctrl, the other tiles are cleared and this tile is selected, even if
            // it was already selected. With Ctrl, a selected tile is deselected and an unselected
            // one is added to the selection.
            if (!Ctrlflag && ClearAllSelectEvent != null) ClearAllSelectEvent(this, e);
            if (Ctrlflag && _selected) ClearFilesSelect(this);
            else AttachControlSelect();
            if (OnClickEvent != null) OnClickEvent(this, e);
        }

        private void OnTileDoubleClick(object sender, EventArgs e)
        {
            if (OnMouseDoubleClickEvent != null) OnMouseDoubleClickEvent(this, e);
        }

        private void OnImagePaint(object sender, PaintEventArgs e)
        {
            // The badge is drawn only when the tile is locked. It is a 14x14 translucent orange
            // square, 2 pixels in from the bottom-right corner of the 60x60 picture, with white
            // text drawn over it.
            if (!_locked) return;
            using (Brush brush = new SolidBrush(Color.FromArgb(200, Color.DarkOrange)))
            {
                e.Graphics.FillRectangle(brush, picImage.Width - 16, picImage.Height - 16, 14, 14);
            }
            e.Graphics.DrawString("锁", Font, Brushes.White, picImage.Width - 16, picImage.Height - 17);
        }

        /// <summary>
        /// 附件区右键菜单：附加的固定菜单 + 配置菜单(对选中的文件记录执行)
        /// </summary>
        public static void SetAttachControlMenu(Panel panel, object menus, DynamicModel model, EventHandler callback, MyControl searchObj, ContextMenuStrip otherMenus)
        {
            if (panel == null) return;
            ContextMenuStrip strip = new ContextMenuStrip();
            if (otherMenus != null)
            {
                // The items are copied to a list first. Adding an item to another ToolStrip
                // removes it from otherMenus, which would change the collection while it is being
                // enumerated.
                foreach (ToolStripItem item in otherMenus.Items.Cast<ToolStripItem>().ToList()) strip.Items.Add(item);
            }
            List<GridRightMenuModel> menuModels = GridExtend.BuildMenuModels(menus, model);
            // A separator is added only when both fixed items and configured items are present.
            if (strip.Items.Count > 0 && menuModels.Count > 0) strip.Items.Add(new ToolStripSeparator());
            foreach (GridRightMenuModel menuModel in menuModels)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(menuModel.MenuName);
                // Items are disabled when the model is in view mode. With no model they are always
                // enabled.
                item.Enabled = model == null || !model.IsView;
                item.Click += delegate
                {
                    // Rows are collected when the item is clicked, not when the menu is built, so
                    // the current selection is used. Tiles without a FileDetial are skipped, so
                    // the array may be empty.
                    DataRow[] rows = panel.Controls.OfType<AttachControlEx>().Where(c => c.Selected && c.FileDetial != null).Select(c => c.FileDetial).ToArray();
                    BaseRightMenu exec = new BaseRightMenu();
                    exec.Model = model;
                    // The refresh happens only when the action succeeds and the menu item asks for
                    // it. A callback takes priority over searchObj.SearchLastGrid.
                    if (exec.ExecRightMenu(menuModel, rows) && menuModel.Refresh)
                    {
                        if (callback != null) callback(panel, EventArgs.Empty);
                        else if (searchObj != null) searchObj.SearchLastGrid();
                    }
                };
                strip.Items.Add(item);
            }
            panel.ContextMenuStrip = strip;
            foreach (System.Windows.Forms.Control ctrl in panel.Controls) ctrl.ContextMenuStrip = strip;
            // Controls added to the panel later also receive the strip, so the menu survives when
            // the panel is refilled with new tiles.
            panel.ControlAdded += delegate (object sender, ControlEventArgs e) { e.Control.ContextMenuStrip = strip; };
        }
        #endregion
    }
}
