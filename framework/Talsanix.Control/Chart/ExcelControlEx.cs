/*
 * Shows an Excel worksheet in a grid, lets the user edit it, and writes it back out. Reading goes
 * through GridExtend.ReadExcel and writing through GridExtend.ExportExcel. The toolbar buttons run
 * OpenFile and ExportFile, which show a file dialog and pass the chosen path to LoadFile or
 * SaveFile; callers can also use those two public methods directly. _table and FileName hold the
 * state between calls: LoadFile replaces both, and SaveFile writes _table and records the new
 * path. Errors on the dialog paths are logged and shown to the user, while the public methods let
 * them propagate.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Talsanix.Data;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// Excel 控件：打开 .xls/.xlsx 的第一张表显示和编辑，导出为 Excel 文件
    /// </summary>
    public class ExcelControlEx : UserControl
    {
        #region 字段与属性
        private ToolStrip toolStrip;
        private DataGridView dataGrid;
        private DataTable _table;

        /// <summary>
        /// 当前表
        /// </summary>
        public DataTable DataSource { get { return _table; } }
        /// <summary>
        /// 当前文件
        /// </summary>
        public string FileName { get; private set; }
        #endregion

        #region 构造
        public ExcelControlEx()
        {
            toolStrip = new ToolStrip { Dock = DockStyle.Top };
            toolStrip.Items.Add(new ToolStripButton("打开", null, delegate { OpenFile(); }));
            toolStrip.Items.Add(new ToolStripButton("导出", null, delegate { ExportFile(); }));
            // AllowUserToAddRows keeps an empty new-row line at the bottom, and rows typed there
            // are committed into the bound table.
            dataGrid = new DataGridView { Dock = DockStyle.Fill, AllowUserToAddRows = true, AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.DisplayedCells };
            // The fill-docked grid is added before the top-docked toolbar so the toolbar is laid
            // out first and takes the top strip. Reversing the order would let the grid extend
            // under the toolbar.
            this.Controls.Add(dataGrid);
            this.Controls.Add(toolStrip);
            this.Size = new Size(600, 400);
        }
        #endregion

        #region 方法
        /// <summary>
        /// 显示数据表
        /// </summary>
        public void SetDataSource(DataTable table)
        {
            _table = table;
            // The grid is bound to the same table object, so cell edits change DataSource in
            // place.
            dataGrid.DataSource = table;
        }

        /// <summary>
        /// 读入 Excel 文件
        /// </summary>
        public void LoadFile(string fileName)
        {
            // FileName is recorded only after the read succeeds; if the read throws, the previous
            // table and name stay.
            SetDataSource(GridExtend.ReadExcel(fileName));
            FileName = fileName;
        }

        /// <summary>
        /// 写出 Excel 文件
        /// </summary>
        public void SaveFile(string fileName)
        {
            // EndEdit commits the cell still being edited, so the last typed value reaches _table
            // before it is exported.
            dataGrid.EndEdit();
            // With no table loaded, an empty DataTable is exported rather than passing null.
            GridExtend.ExportExcel(null, _table ?? new DataTable(), fileName);
            FileName = fileName;
        }

        private void OpenFile()
        {
            OpenFileDialog ofd = new OpenFileDialog { Title = "打开Excel", Filter = "Excel文件(*.xls;*.xlsx)|*.xls;*.xlsx" };
            // Cancelling the dialog changes nothing.
            if (ofd.ShowDialog() != DialogResult.OK) return;
            try
            {
                LoadFile(ofd.FileName);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        private void ExportFile()
        {
            // The first export suggests "导出.xls"; after a load it suggests the loaded file's name
            // without its folder.
            SaveFileDialog sfd = new SaveFileDialog { Title = "导出Excel", Filter = "Excel文件(*.xls)|*.xls|Excel文件(*.xlsx)|*.xlsx", FileName = string.IsNullOrEmpty(FileName) ? "导出.xls" : Path.GetFileName(FileName) };
            if (sfd.ShowDialog() != DialogResult.OK) return;
            try
            {
                SaveFile(sfd.FileName);
                // The success message appears only after SaveFile returns without throwing.
                MessageUtil.Show(ResourceKeys.OperSuccess);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion
    }
}
