/*
 * Shows a two-level page-detail view, with master grids in the top tab control and linked detail
 * tabs in the bottom one. OnLoad first resolves the user's privilege. It then builds the top pages
 * from the module's detail definitions and adds a nested tab control below for each top grid that
 * has a linked module. Finally it hides empty panels or headers and wires up selection. Switching
 * the top tab sets ModuleGridObj, TabIntoObj and TabObj. A row click then rebuilds every page's
 * query in TabObj from that row's values, so those fields must be set before
 * SetDetailGridDataSource runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Talsanix.Business.Impl;
using Talsanix.Model;
using Talsanix.Control;
using Talsanix.Util;
using Talsanix.Control.Model;
using Talsanix.Data;

using DevExpress.XtraTab;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace Talsanix.PubPageDetail2
{
    public partial class FrmMain : BaseForm
    {
        /// <summary>
        /// Must be assigned before load; OnLoad reads Privilege, ModuleId, ModuleCode, ControlSql
        /// and PrimaryValue from it.
        /// </summary>
        public DynamicPageDetailModel Model;//动态页面明细模型
        /// <summary>
        /// Owner of the grid on the selected top page. It is null when that page's Tag is not a
        /// grid. GetSearchSql falls back to its ParmaryKey.
        /// </summary>
        public ModuleGridEx ModuleGridObj;
        /// <summary>
        /// The tab pages that SetDetailGridDataSource walks; always TabIntoObj's own tab control.
        /// </summary>
        public XtraTabControl TabObj;
        /// <summary>
        /// The nested control matching the selected top page, or TabDetail itself when there is no
        /// match.
        /// </summary>
        public TabControlEx TabIntoObj;
        /// <summary>
        /// Overwritten on each pass of InitPageDetails, so after load it holds the module row of
        /// the last top page.
        /// </summary>
        public ModuleModel SysModel;


        public FrmMain()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                TabDetail.TabControlObj.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
                // A stored privilege of "3" becomes "1". Otherwise the user's rights are looked up
                // by menu id when ModuleId is positive, or by module code when it is not.
                // Appending "" turns either result into a string.
                Model.Privilege = Model.Privilege.Equals("3") ? "1" : Model.ModuleId > 0 ? BaseImpl.GetUserPurviewsByMenuId(Model.ModuleId + "") + ""
                    : BaseImpl.GetUserPurviewsByMenuCode(Model.ModuleCode) + ""; //权限

                tabContainer.ControlSql = this.Model.ControlSql;
                tabContainer.Model = this.Model;
                tabContainer.InitTabPages(GetDetails(Model.ModuleCode), this.Model.PrimaryValue);
                // Subscribed after the pages exist, so page creation does not fire it;
                // BindPageData runs it once by hand.
                tabContainer.TabControlObj.SelectedPageChanged += OnTabMainSelectedPageChanged;

                // The order matters: the bottom pages need the top pages, the styling needs the
                // bottom page count, and binding needs both.
                InitPageDetails();
                SetTabPageStyle();
                BindPageData();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule, LogType.File);
                MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
            finally { tabContainer.Visible = true; }


            WaitForm.HideForm();
        }

        private void SetTabPageStyle()
        {
            // With no linked detail pages, only the top panel is shown.
            if (TabDetail.TabControlObj.TabPages.Count == 0)
            {
                scc_container.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }
            // A single top page needs no tab header.
            tabContainer.TabControlObj.ShowTabHeader = tabContainer.TabControlObj.TabPages.Count == 1
                ? DevExpress.Utils.DefaultBoolean.False
                : DevExpress.Utils.DefaultBoolean.Default;
        }

        private void BindPageData()
        {
            // The handler ignores its arguments, so this sets the shared fields for the page that
            // is selected first.
            OnTabMainSelectedPageChanged(null, null);
            foreach (XtraTabPage pageItem in tabContainer.TabControlObj.TabPages)
            {
                // Only pages backed by a grid get the row-click reload; other page types are
                // skipped.
                if (pageItem.Tag is GridControlEx)
                {
                    GridControlEx gcObj = pageItem.Tag as GridControlEx;

                    //单击列,触发显示新明细
                    gcObj.GridView.RowCellClick += new RowCellClickEventHandler(GridView_RowCellClick);
                }
            }
        }

        private void InitPageDetails()
        {
            foreach (XtraTabPage tabItem in this.tabContainer.TabControlObj.TabPages)
            {
                GridDetailModel gridDetailModel = tabContainer.GetGridDetailModel(tabItem);
                // The linked module's row feeds SysModel, whose ParmaryKey becomes the nested
                // control's DrgaParentPrimaryKey.
                DataRow system_dll_tab = MainImpl.GetSystemdllTab(gridDetailModel.UnionModule);

                XtraTabPage newTabPage = new XtraTabPage();
                SysModel = new ModuleModel(system_dll_tab);

                // Top pages with no linked module, or not backed by a grid, get no bottom page.
                // Their selection then falls back to TabDetail.
                if (!string.IsNullOrEmpty(gridDetailModel.UnionModule))
                {
                    if (tabItem.Tag is GridControlEx)
                    {
                        GridControlEx parentGridEx = tabItem.Tag as GridControlEx;
                        // Reassigned on each qualifying page, so the last qualifying grid is the
                        // one that remains.
                        this.TabDetail.ParentGridEx = parentGridEx;
                        XtraTabPage tabPage = new XtraTabPage();
                        TabControlEx intoTabControl = new TabControlEx();
                        intoTabControl.Model = (tabItem.Tag as GridControlEx).Model;
                        intoTabControl.DrgaParentPrimaryKey = this.SysModel.ParmaryKey;
                        intoTabControl.ParentGridEx = parentGridEx;

                        // The nested tabs come from the detail definitions of the top grid's own
                        // module.
                        intoTabControl.InitTabPages(GetDetails(intoTabControl.Model.ModuleCode));
                        intoTabControl.Dock = DockStyle.Fill;
                        newTabPage.Text = gridDetailModel.DetailName;
                        newTabPage.Controls.Add(intoTabControl);
                        // The Tag is how OnTabMainSelectedPageChanged pairs this page with its top
                        // page, through ParentGridEx.
                        newTabPage.Tag = intoTabControl;
                        this.TabDetail.TabControlObj.TabPages.Add(newTabPage);
                    }
                }
            }
        }

        /// <summary>
        /// 主表SelectionChanged方法
        /// </summary>
        protected void OnGridViewFocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                //*刷新页面
                GridView gridViewObj = sender as GridView;
                // With no focused row this is null, and SetDetailGridDataSource then clears every
                // detail page to an empty table.
                DataRow newDataRow = gridViewObj.GetFocusedDataRow();
                SetDetailGridDataSource(null, newDataRow);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, LogType.File);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 单击新明细更新数据源
        /// </summary>
        protected void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridView gv = sender as GridView;
                DataRow newDataRow = gv.GetFocusedDataRow();
                // Passing no page reloads every page of TabObj against the focused row.
                SetDetailGridDataSource(null, newDataRow);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, LogType.File);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }


        /// <summary>
        /// 更新TabPageControlContainer明细GridView的DataSource
        /// </summary>
        /// <param name="tabPage">tabPage为空时遍历更新当前Container下所有Grid的数据源,否则更新指定tabPage里的数据源</param>
        /// <param name="rowItem">主表指定行数据</param>

        public void SetDetailGridDataSource(XtraTabPage tabPage = null, DataRow rowItem = null)
        {
            if (tabPage != null)
            {
                SetTabPageDataSource(tabPage, rowItem);
            }
            else
            {
                // TabObj comes from the last top-tab selection. A null row clears each page
                // instead of querying it.
                foreach (XtraTabPage pageItem in TabObj.TabPages)
                {
                    if (rowItem != null && pageItem != null)
                    {
                        SetTabPageDataSource(pageItem, rowItem);
                    }
                    else
                    {
                        SetTabPageDataSource(pageItem, rowItem, true);
                    }
                }
            }

        }

        protected void SetTabPageDataSource(XtraTabPage tabPage, DataRow rowItem = null, bool isNull = false)
        {
            if (isNull)
            {
                // Clearing binds a fresh empty DataTable rather than leaving the old rows.
                TabIntoObj.SetGridDataSource(tabPage, new DataTable());
            }
            else
            {
                GridDetailModel currPageModel = TabIntoObj.GetGridDetailModel(tabPage);
                if (rowItem != null && currPageModel != null)
                {
                    // The query is kept on the grid as LastSearchSql, so the grid holds the query
                    // it last ran.
                    String searchSql = GetSearchSql(currPageModel, rowItem);
                    if (tabPage.Tag is GridControlEx)
                    {
                        (tabPage.Tag as GridControlEx).LastSearchSql = searchSql;
                    }
                    TabIntoObj.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(searchSql));
                }
                else if (rowItem != null && tabPage.Tag is TabMultipledetails)
                {
                    TabMultipledetails multiple = tabPage.Tag as TabMultipledetails;
                    GridControlEx gridEx1 = multiple.SplitMain.Panel1.Tag as GridControlEx;
                    GridControlEx gridEx2 = multiple.SplitMain.Panel2.Tag as GridControlEx;
                    GridDetailModel gridEx1Page = gridEx1.Tag as GridDetailModel;
                    GridDetailModel gridEx2Page = gridEx2.Tag as GridDetailModel;
                    string ex1sql = GetSearchSql(gridEx1Page, rowItem);
                    string ex2sql = GetSearchSql(gridEx2Page, rowItem);
                    gridEx1.LastSearchSql = ex1sql;
                    gridEx2.LastSearchSql = ex2sql;
                    gridEx1.SetGridViewDataSource(BaseImpl.GetDataTableResult(ex1sql), true);
                    gridEx2.SetGridViewDataSource(BaseImpl.GetDataTableResult(ex2sql), true);
                }
            }
        }

        protected string GetSearchSql(GridDetailModel model, DataRow rowItem)
        {
            // If UnionParentField is, say, "OrderNo" and the row has that column, the key value
            // comes from it. Otherwise it comes from the master grid's primary key column.
            string field = !string.IsNullOrEmpty(model.UnionParentField) && rowItem.Table.Columns.Contains(model.UnionParentField)
                  ? model.UnionParentField
                  : ModuleGridObj.ParmaryKey;
            // Read-only and chart details run their own DetailSql; editable ones run the linked
            // module's MenuSql.
            String currTableSql = (model.IsReadOnly || model.IsChart) ? model.DetailSql : model.SystemModel.MenuSql;
            currTableSql = ReplaceHelper.ReplaceRowParam(rowItem, currTableSql);
            if (ReplaceHelper.IsSelect(currTableSql) && !string.IsNullOrEmpty(model.UnionValue))
            {//表有@参数,要过滤掉
                // Example: UnionValue "order_id" with a row value of O'1 appends " and
                // order_id='O''1'". Single quotes are doubled so the value stays inside the
                // literal.
                currTableSql = ReplaceHelper.ReplaceWhereCond(currTableSql) + string.Format(" and {0}='{1}'", model.UnionValue, (rowItem[field] + "").Replace("'", "''"));
            }
            return currTableSql;
        }


        /// <summary>
        /// Returns one model per detail-page row of the module, each with the column definitions
        /// fetched for that detail's id.
        /// </summary>
        private List<GridDetailModel> GetDetails(string moduleCode)
        {
            List<GridDetailModel> gridDetails = new List<GridDetailModel>();

            //动态取得子表数据
            DataTable detialTab = BaseModuleImpl.GetBaseDetailPages(moduleCode);
            foreach (DataRow detailRowItem in detialTab.Rows)
            {
                DataTable detailColumns = ReportImpl.GetReportDetailColumns(moduleCode, detailRowItem["id"] + "");
                gridDetails.Add(new GridDetailModel(detailRowItem, detailColumns, GridCustomColumnStruct.BaseDetailGridView, true));
            }

            return gridDetails;
        }

        /// <summary>
        /// 主表Tab切换事件,切换高层tav的同时更改低层tab
        /// </summary>
        private void OnTabMainSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            XtraTabPage topPage = this.tabContainer.TabControlObj.SelectedTabPage;
            // Matches by reference: the bottom page whose nested control's ParentGridEx is the
            // same grid that tags the top page.
            XtraTabPage downPage = topPage == null ? null : TabDetail.TabControlObj.TabPages.Cast<XtraTabPage>().FirstOrDefault(p => (p.Tag as TabControlEx).ParentGridEx == topPage.Tag);
            if (downPage != null) TabDetail.TabControlObj.SelectedTabPage = downPage;
            ModuleGridObj = topPage == null || !(topPage.Tag is GridControlEx) ? null : (topPage.Tag as GridControlEx).Parent as ModuleGridEx;
            // Without a matching bottom page, detail loading runs over TabDetail's own pages.
            TabIntoObj = downPage == null ? TabDetail : downPage.Tag as TabControlEx;
            TabObj = TabIntoObj.TabControlObj;
        }
    }//Class_end
}
