/*
 * Shows a two-level master/detail page: the upper tab container holds grids for the module's
 * detail pages, and the lower one holds the detail pages of their union modules. On load it
 * resolves the privilege, builds the upper tabs, builds the lower tabs, adjusts panel and header
 * visibility, and hooks row-cell clicks on the upper grids. A click runs one query per lower tab,
 * filtered by values from the clicked row, and binds the results. TabObj and TabIntoObj are set
 * only in BindPageData, so details can load only after OnLoad has run.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Collections.Generic;

using Talsanix.Util;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Business.Impl;

using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace Talsanix.PubPageDetail
{
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// Must be assigned before the form loads, because OnLoad reads it at once.
        /// </summary>
        public DynamicPageDetailModel Model;
        /// <summary>
        /// Set on each upper-grid click; GetSearchSql falls back to its primary key.
        /// </summary>
        public ModuleGridEx ModuleGridObj;
        public XtraTabControl TabObj;
        public TabControlEx TabIntoObj;

        private SplitContainerControl scc_container;
        private TabControlEx tabContainer;
        private TabControlEx tabContainer2;
        private System.ComponentModel.IContainer components = null;

        public FrmMain()
        {
            InitializeComponent();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //加载滚动框
            WaitForm.ShowForm();
            // This step order matters: lower pages exist before SetTabPageStyle counts them, and
            // click handlers are attached last.
            try
            {
                //参数赋值
                Model.Privilege = Model.Privilege.Equals("3") ? "1" : Model.ModuleId > 0
                         ? Convert.ToString(BaseImpl.GetUserPurviewsByMenuId(Model.ModuleId.ToString()))
                         : Convert.ToString(BaseImpl.GetUserPurviewsByMenuCode(Model.ModuleCode));
                tabContainer.ControlSql = Model.ControlSql;
                tabContainer.Model = Model;
                //绑定PAGE
                tabContainer.InitTabPages(GetDetails(Model.ModuleCode), Model.PrimaryValue);
                //初始化事件
                InitPageDetails();
                //设置PAGE样式
                SetTabPageStyle();
                //绑定GRID事件
                BindPageData();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModule);
                MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
            }
            finally
            {
                // The upper tabs are shown even when loading failed, so the error message and a
                // partial page stay visible.
                this.tabContainer.Visible = true;
            }

            //关闭滚动框
            WaitForm.HideForm();
        }

        private void SetTabPageStyle()
        {
            // With no lower pages, only the upper panel is shown.
            if (this.tabContainer2.TabControlObj.TabPages.Count == 0)
            {
                scc_container.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            // A single page hides its header, so 1 page gives False and 2 give Default.
            tabContainer.TabControlObj.ShowTabHeader = tabContainer.TabControlObj.TabPages.Count == 1 ? DefaultBoolean.False : DefaultBoolean.Default;
            tabContainer2.TabControlObj.ShowTabHeader = tabContainer2.TabControlObj.TabPages.Count == 1 ? DefaultBoolean.False : DefaultBoolean.Default;
        }

        private void BindPageData()
        {
            // The detail-loading methods read these two fields, so they must be set before any
            // click.
            TabIntoObj = tabContainer2;
            TabObj = TabIntoObj.TabControlObj;
            //绑定GRID分类点击事件
            foreach (XtraTabPage tabPage in this.tabContainer.TabControlObj.TabPages)
            {
                if (tabPage.Tag is GridControlEx)
                {
                    (tabPage.Tag as GridControlEx).GridView.RowCellClick += new RowCellClickEventHandler(GridView_RowCellClick);
                }
            }
        }

        private void InitPageDetails()
        {
            foreach (XtraTabPage tabPage in tabContainer.TabControlObj.TabPages)
            {
                GridDetailModel detailItem = this.tabContainer.GetGridDetailModel(tabPage);
                // Each upper page with a UnionModule reloads tabContainer2, so its parent grid and
                // model come from the last such page.
                if (!String.IsNullOrEmpty(detailItem.UnionModule))
                {
                    if (tabPage.Tag is GridControlEx)
                    {
                        GridControlEx dgControl = tabPage.Tag as GridControlEx;
                        this.tabContainer2.ParentGridEx = dgControl;
                    }
                    this.tabContainer2.Model = (tabPage.Tag as GridControlEx).Model;
                    //主明细分页创建
                    this.tabContainer2.InitTabPages(GetDetails(detailItem.UnionModule));
                }
            }
        }

        #region 事件绑定
        /// <summary>
        /// Reloads details for the newly focused row; unlike the click handler, it leaves
        /// ModuleGridObj unchanged.
        /// </summary>
        protected void OnGridViewFocusedRowObjectChanged(object sender, FocusedRowObjectChangedEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridView gridView = sender as GridView;
                DataRow selectRow = gridView.GetFocusedDataRow();
                SetDetailGridDataSource(null, selectRow);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        protected void GridView_RowCellClick(object sender, RowCellClickEventArgs e)
        {
            try
            {
                WaitForm.ShowForm();
                GridView gridView = sender as GridView;
                // The owning ModuleGridEx is the grid control's grandparent; this is null when
                // there is no parent or the grandparent is another type.
                ModuleGridObj = gridView.GridControl.Parent == null ? null : gridView.GridControl.Parent.Parent as ModuleGridEx;
                DataRow selectRow = gridView.GetFocusedDataRow();
                SetDetailGridDataSource(null, selectRow);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("加载明细数据失败!" + ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        /// <summary>
        /// Given a page, only that page loads; otherwise every lower page loads, and a null row
        /// clears each one.
        /// </summary>
        public void SetDetailGridDataSource(XtraTabPage tabPage = null, DataRow rowItem = null)
        {
            if (tabPage != null)
            {
                SetTabPageDataSource(tabPage, rowItem);
            }
            else
            {
                foreach (XtraTabPage obj in this.TabObj.TabPages)
                {
                    if (rowItem != null && obj != null)
                    {
                        SetTabPageDataSource(obj, rowItem);
                    }
                    else
                    {
                        SetTabPageDataSource(obj, rowItem, true);
                    }
                }
            }
        }

        protected void SetTabPageDataSource(XtraTabPage tabPage, DataRow rowItem = null, bool isNull = false)
        {
            // Clearing binds an empty DataTable rather than null, so the grid stays bound.
            if (isNull)
            {
                this.TabIntoObj.SetGridDataSource(tabPage, new DataTable());
                return;
            }
            GridDetailModel detailItem = this.TabIntoObj.GetGridDetailModel(tabPage);
            // When the row or the page's detail model is missing, the grid keeps its current data.
            if (rowItem != null && detailItem != null)
            {
                // The SQL is stored on the grid so later paging can rerun the same query.
                string sql = GetSearchSql(detailItem, rowItem);
                //设置最后执行分页SQL
                if (tabPage.Tag is GridControlEx)
                {
                    (tabPage.Tag as GridControlEx).LastSearchSql = sql;
                }
                this.TabIntoObj.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(sql));
            }
        }

        protected string GetSearchSql(GridDetailModel model, DataRow rowItem)
        {
            //主表关联字段
            string unionParentField = !(String.IsNullOrEmpty(model.UnionParentField) || !rowItem.Table.Columns.Contains(model.UnionParentField))
                ? model.UnionParentField
                : ModuleGridObj.ParmaryKey;
            //数据源
            string selectSql = !(!model.IsReadOnly && !model.IsChart) ? model.DetailSql : model.SystemModel.MenuSql;
            //替换参数
            selectSql = ReplaceHelper.ReplaceRowParam(rowItem, selectSql);
            //文本框修改条件
            if (ReplaceHelper.IsSelect(selectSql) && !String.IsNullOrEmpty(model.UnionValue))
            {
                // Adds an equality filter on UnionValue, with single quotes doubled, so O'Neil
                // becomes 'O''Neil'.
                selectSql = ReplaceHelper.ReplaceWhereCond(selectSql) + String.Format(" and {0}='{1}'", model.UnionValue, Convert.ToString(rowItem[unionParentField]).Replace("'", "''"));
            }
            //生成GRID查询SQL
            return selectSql;
        }

        /// <summary>
        /// Builds one detail model per configured page row, fetching that page's columns by its id;
        /// an empty page table gives an empty list.
        /// </summary>
        private List<GridDetailModel> GetDetails(string moduleCode)
        {
            List<GridDetailModel> detailModels = new List<GridDetailModel>();
            //获取自定义Module
            DataTable dt = BaseModuleImpl.GetBaseDetailPages(moduleCode);
            foreach (DataRow row in dt.Rows)
            {
                DataTable dtColumns = ReportImpl.GetReportDetailColumns(moduleCode, Convert.ToString(row["id"]));
                detailModels.Add(new GridDetailModel(row, dtColumns, GridCustomColumnStruct.BaseDetailGridView, true));
            }
            return detailModels;
        }

        /// <summary>
        /// Disposes the designer container, which is created only when components are added.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The split is vertical: tabs on top and below, the splitter at 300 pixels, and the lower
        /// panel collapsible.
        /// </summary>
        private void InitializeComponent()
        {
            this.scc_container = new SplitContainerControl();
            this.tabContainer = new TabControlEx();
            this.tabContainer2 = new TabControlEx();
            ((System.ComponentModel.ISupportInitialize)(this.scc_container)).BeginInit();
            this.scc_container.SuspendLayout();
            this.SuspendLayout();
            // 
            // scc_container
            // 
            this.scc_container.CollapsePanel = SplitCollapsePanel.Panel2;
            this.scc_container.Dock = DockStyle.Fill;
            this.scc_container.Horizontal = false;
            this.scc_container.Location = new System.Drawing.Point(0, 0);
            this.scc_container.Name = "scc_container";
            this.scc_container.Panel1.Controls.Add(this.tabContainer);
            this.scc_container.Panel1.Text = "Panel1";
            this.scc_container.Panel2.Controls.Add(this.tabContainer2);
            this.scc_container.Panel2.Text = "Panel2";
            this.scc_container.Size = new System.Drawing.Size(924, 618);
            this.scc_container.SplitterPosition = 300;
            this.scc_container.TabIndex = 1;
            // 
            // tabContainer
            // 
            this.tabContainer.Dock = DockStyle.Fill;
            this.tabContainer.Location = new System.Drawing.Point(0, 0);
            this.tabContainer.Name = "tabContainer";
            this.tabContainer.Size = new System.Drawing.Size(924, 300);
            this.tabContainer.TabIndex = 1;
            // 
            // tabContainer2
            // 
            this.tabContainer2.Dock = DockStyle.Fill;
            this.tabContainer2.Location = new System.Drawing.Point(0, 0);
            this.tabContainer2.Name = "tabContainer2";
            this.tabContainer2.Size = new System.Drawing.Size(924, 313);
            this.tabContainer2.TabIndex = 1;
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(924, 618);
            this.Controls.Add(this.scc_container);
            this.Name = "FrmMain";
            this.Text = "FrmMain";
            ((System.ComponentModel.ISupportInitialize)(this.scc_container)).EndInit();
            this.scc_container.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
