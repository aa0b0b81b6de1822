/*
 * Provides two split layouts with detail grids stacked top and bottom. TabAddControl shows the
 * first detail config as a read-only GridControlEx and the second as an editable ModuleGridEx,
 * linked to its parent through the union fields. It hides the bottom half when there is no second
 * config with a loaded SystemModel. TabMultipledetails builds two read-only grids from two
 * configs. In both, a panel's Tag holds its grid and the grid's Tag holds the GridDetailModel, so
 * handlers can climb from a control back to its configuration.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 二级明细：上面只读表格(第一个明细页)，下面可编辑模块表格(第二个明细页)
    /// </summary>
    public class TabAddControl : UserControl
    {
        #region 字段与属性
        private readonly SplitContainerControl _split;
        /// <summary>
        /// 第一层明细表格
        /// </summary>
        public GridControlEx gridEx;
        /// <summary>
        /// 第二层明细模块表格
        /// </summary>
        public ModuleGridEx gridEx2;
        /// <summary>
        /// 父表主键
        /// </summary>
        public string PrimaryKey { get; set; }
        #endregion

        public TabAddControl()
        {
            _split = new SplitContainerControl();
            _split.Dock = DockStyle.Fill;
            // Horizontal false stacks the panels vertically; the top panel starts 200 pixels high.
            _split.Horizontal = false;
            _split.SplitterPosition = 200;
            gridEx = new GridControlEx();
            gridEx.Dock = DockStyle.Fill;
            gridEx2 = new ModuleGridEx();
            gridEx2.Dock = DockStyle.Fill;
            _split.Panel1.Controls.Add(gridEx);
            _split.Panel2.Controls.Add(gridEx2);
            // Panel Tags point to the grids, so code holding only a panel can reach its grid.
            _split.Panel1.Tag = gridEx;
            _split.Panel2.Tag = gridEx2;
            this.Controls.Add(_split);
            this.Size = new Size(600, 400);
        }

        #region 初始化
        /// <summary>
        /// 按明细配置初始化两层表格
        /// </summary>
        public void InitTabPages(List<GridDetailModel> details)
        {
            try
            {
                // A null or empty list leaves both grids blank and both panels shown.
                if (details == null || details.Count == 0) return;
                GridDetailModel first = details[0];
                gridEx.Tag = first;
                gridEx.SetReadOnlyColumns(first.GridColumns, first.GridCustomColumnKey);
                gridEx.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(first.FormKey));
                // No DynamicModel is passed for the right-click menus here, unlike in
                // TabMultipledetails.
                GridExtend.SetGridRightMenus(gridEx, BaseModuleImpl.GetBaseGridRightMenus(first.FormKey, ModuleType.None), null);
                _split.Panel1.Text = first.DetailName;
                // The editable half needs the second config's SystemModel, which is null when the
                // config has no UnionModule or its lookup failed.
                if (details.Count > 1 && details[1].SystemModel != null)
                {
                    GridDetailModel second = details[1];
                    // Values are passed in this order: page name, user id, user name, "1", detail
                    // module code, "0".
                    DynamicModel model = new DynamicModel(new string[] { second.DetailName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", second.UnionModule, "0" });
                    gridEx2.IsDetail = true;
                    // The parent link field falls back to the detail module's ParmaryKey when
                    // UnionParentField is empty.
                    gridEx2.ParentKeyField = string.IsNullOrEmpty(second.UnionParentField) ? second.SystemModel.ParmaryKey : second.UnionParentField;
                    gridEx2.DetailKeyField = second.UnionValue;
                    gridEx2.InitializeControl(second.SystemModel, model);
                    gridEx2.GridControlObj.Tag = second;
                    _split.Panel2.Text = second.DetailName;
                }
                else
                {
                    // Without a usable second config, only the top grid is shown.
                    _split.PanelVisibility = SplitPanelVisibility.Panel1;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and shown, and the grids stay as far as they were set up.
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion
    }

    /// <summary>
    /// 多明细页：一个页面内上下两个表格，SplitMain.Panel1/Panel2 的 Tag 为表格，表格 Tag 为明细模型
    /// </summary>
    public class TabMultipledetails : UserControl
    {
        /// <summary>
        /// 分割容器
        /// </summary>
        public SplitContainerControl SplitMain;

        public TabMultipledetails()
        {
            SplitMain = new SplitContainerControl();
            SplitMain.Dock = DockStyle.Fill;
            SplitMain.Horizontal = false;
            SplitMain.SplitterPosition = 200;
            this.Controls.Add(SplitMain);
            this.Size = new Size(600, 400);
        }

        /// <summary>
        /// 按两个明细配置生成上下两个只读表格
        /// </summary>
        public void InitDetails(GridDetailModel top, GridDetailModel bottom, DynamicModel model)
        {
            // Cleared first so that repeated calls replace the grids instead of stacking them.
            SplitMain.Panel1.Controls.Clear();
            SplitMain.Panel2.Controls.Clear();
            SplitMain.Panel1.Tag = CreateGrid(top, model, SplitMain.Panel1);
            SplitMain.Panel2.Tag = CreateGrid(bottom, model, SplitMain.Panel2);
        }

        /// <summary>
        /// Always returns a grid bound to model. With a null detail the grid gets no columns,
        /// colors, menus or Tag, but the panel Tag is still set.
        /// </summary>
        private static GridControlEx CreateGrid(GridDetailModel detail, DynamicModel model, System.Windows.Forms.Control parent)
        {
            GridControlEx grid = new GridControlEx();
            grid.Dock = DockStyle.Fill;
            grid.Model = model;
            if (detail != null)
            {
                grid.Tag = detail;
                grid.SetReadOnlyColumns(detail.GridColumns, detail.GridCustomColumnKey);
                grid.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(detail.FormKey));
                GridExtend.SetGridRightMenus(grid, BaseModuleImpl.GetBaseGridRightMenus(detail.FormKey, ModuleType.None), model);
            }
            parent.Controls.Add(grid);
            return grid;
        }
    }
}
