/*
 * Shows a tab control with one tab of pending records per approval step, followed by a final tab
 * of finished records. SectionAccradit must be set before InitializeSetting, which builds the step
 * tabs from it and then loads them through RefreshTabPage. RefreshTabPage queries each step grid
 * with the module's menu SQL, narrowed by the step field and the menu condition. The finished tab
 * never queries by itself. Its search raises OnBtnSearchCallBack with a condition string for the
 * host to run. Double-clicks on both kinds of grid are forwarded through events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTab;
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 审批面板：每个流程步骤一页待审记录(页内表格 Tag 为该步骤的 AccraditationModel)，最后一页为已审记录(可按条件查询)
    /// </summary>
    public class AuditPanelEx : UserControl
    {
        #region 字段
        private XtraTabControl xtc_audit;
        private XtraTabPage page_finish;
        private PanelControl pl_cond;
        private TextBox txt_cond;
        private CheckBox chk_cancel;
        private SimpleButton btn_search;
        private GridControlEx grid_finish;
        private BaseAuditCommonModel _commonModel;
        private DynamicModel _model;
        private BaseAccraditationModel _auditModel;
        private ModuleModel _systemModel;
        /// <summary>
        /// Holds the step grids in tab order for RefreshTabPage to walk. It is emptied together
        /// with the tabs on every re-initialisation.
        /// </summary>
        private readonly List<GridControlEx> _stepGrids = new List<GridControlEx>();
        #endregion

        #region 属性
        /// <summary>
        /// 已审表格
        /// </summary>
        public GridControlEx FinishGridObj { get { return grid_finish; } }
        /// <summary>
        /// 审批步骤(DataTable：stepCode、stepName …)
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object SectionAccradit { get; set; }
        /// <summary>
        /// 主键字段
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public object KeyValue { get; set; }
        /// <summary>
        /// 已审页是否显示条件栏
        /// </summary>
        public bool PanelCondVisible { get { return pl_cond.Visible; } }
        /// <summary>
        /// The host runs the finished-record query itself, using CancelFlag and Cond from the
        /// arguments.
        /// </summary>
        public event EventHandler<BtnSearchGridFinishArgs> OnBtnSearchCallBack;
        public event EventHandler OnGridViewDoubleCallBack;
        public event EventHandler OnGridFinshViewDoubleCallBack;
        #endregion

        #region 构造
        public AuditPanelEx()
        {
            xtc_audit = new XtraTabControl { Dock = DockStyle.Fill };
            page_finish = new XtraTabPage { Text = "已审核" };
            pl_cond = new PanelControl { Dock = DockStyle.Top, Height = 34 };
            txt_cond = new TextBox { Location = new Point(70, 6), Width = 260 };
            chk_cancel = new CheckBox { Text = "含已撤销", Location = new Point(340, 6), AutoSize = true };
            btn_search = new SimpleButton { Text = "查询", Location = new Point(440, 4), Size = new Size(75, 26) };
            pl_cond.Controls.Add(new Label { Text = "关键字:", Location = new Point(8, 9), AutoSize = true });
            pl_cond.Controls.AddRange(new System.Windows.Forms.Control[] { txt_cond, chk_cancel, btn_search });
            grid_finish = new GridControlEx { Dock = DockStyle.Fill };
            // The sender passed on is the grid view, not this panel.
            grid_finish.GridView.DoubleClick += delegate (object sender, EventArgs e) { if (OnGridFinshViewDoubleCallBack != null) OnGridFinshViewDoubleCallBack(sender, e); };
            btn_search.Click += OnSearchClick;
            page_finish.Controls.Add(grid_finish);
            // The condition bar is added after the Fill grid, so it is docked first and takes the
            // top edge, leaving the grid to fill the space below it.
            page_finish.Controls.Add(pl_cond);
            // The finished page is not added to the tab control here. InitializeSetting adds it
            // after the step pages.
            this.Controls.Add(xtc_audit);
            this.Size = new Size(800, 500);
        }
        #endregion

        #region 初始化
        /// <summary>
        /// 生成各步骤待审页和已审页，并读出待审记录
        /// </summary>
        public void InitializeSetting(BaseAuditCommonModel commonModel, DynamicModel model, BaseAccraditationModel auditModel)
        {
            _commonModel = commonModel;
            _model = model;
            _auditModel = auditModel;
            // Without a module row, _systemModel stays null and RefreshTabPage returns at once, so
            // the step grids remain empty.
            DataRow sysRow = MainImpl.GetSystemdllTab(model.ModuleCode);
            _systemModel = sysRow == null ? null : new ModuleModel(sysRow);
            // Clearing removes page_finish as well. It is added back at the end so that it always
            // stays the last tab.
            xtc_audit.TabPages.Clear();
            _stepGrids.Clear();
            DataTable columns = BaseModuleImpl.GetBaseGridColumns(model.ModuleCode);
            // The layout key comes from the form key, or from the module code when there is no
            // module row. The finished grid appends "_finish" so its layout is saved separately.
            string layoutKey = GridCustomColumnStruct.AuditMainGridView + (_systemModel == null ? model.ModuleCode : _systemModel.FormKey);
            // If SectionAccradit is not a DataTable, no step tabs are built and only the finished
            // tab appears.
            DataTable steps = SectionAccradit as DataTable;
            if (steps != null)
            {
                foreach (DataRow step in steps.Rows)
                {
                    AccraditationModel stepModel = new AccraditationModel(step);
                    XtraTabPage page = new XtraTabPage();
                    page.Text = ConfigRow.Str(step, "stepName");
                    GridControlEx grid = new GridControlEx { Dock = DockStyle.Fill, Model = model };
                    grid.SetReadOnlyColumns(columns, layoutKey);
                    grid.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(model.ModuleCode));
                    // The view's Tag holds the step model and the grid's Tag holds the raw step
                    // row, which RefreshTabPage reads back.
                    grid.GridView.Tag = stepModel;
                    grid.Tag = step;
                    grid.GridView.DoubleClick += delegate (object sender, EventArgs e) { if (OnGridViewDoubleCallBack != null) OnGridViewDoubleCallBack(sender, e); };
                    page.Tag = grid;
                    page.Controls.Add(grid);
                    xtc_audit.TabPages.Add(page);
                    _stepGrids.Add(grid);
                }
            }
            grid_finish.Model = model;
            grid_finish.SetReadOnlyColumns(columns, layoutKey + "_finish");
            xtc_audit.TabPages.Add(page_finish);
            // Pending records are loaded as soon as the tabs exist.
            RefreshTabPage();
        }
        #endregion

        #region 数据
        /// <summary>
        /// 重新读出各步骤待审记录，页标题显示条数
        /// </summary>
        public void RefreshTabPage()
        {
            if (_systemModel == null) return;
            foreach (GridControlEx grid in _stepGrids)
            {
                try
                {
                    DataRow step = grid.Tag as DataRow;
                    string stepCode = ConfigRow.Str(step, "stepCode");
                    string sql = ReplaceHelper.ReplaceUserInfo(_systemModel.MenuSql);
                    string stepField = _auditModel == null ? "" : _auditModel.TmpStepField + "";
                    // Step and menu conditions are appended only when the SQL is a select.
                    // Otherwise every step runs the same SQL unchanged.
                    if (ReplaceHelper.IsSelect(sql))
                    {
                        sql = ReplaceHelper.ReplaceWhereCond(sql);
                        // Trace: step field FlowStep and step code 2 append " and FlowStep='2'".
                        // Any single quotes in the code are doubled.
                        if (!string.IsNullOrEmpty(stepField)) sql += string.Format(" and {0}='{1}'", stepField, stepCode.Replace("'", "''"));
                        if (_auditModel != null && !string.IsNullOrEmpty(_auditModel.MenuCond)) sql += " and " + ReplaceHelper.ReplaceUserInfo(_auditModel.MenuCond);
                    }
                    grid.LastSearchSql = sql;
                    grid.SetGridViewDataSource(BaseImpl.GetDataTableResult(sql), true);
                    XtraTabPage page = grid.Parent as XtraTabPage;
                    if (page != null)
                    {
                        // The title becomes, for example, the step name followed by "(3)". It
                        // turns red whenever the step has pending records.
                        page.Text = ConfigRow.Str(step, "stepName") + "(" + grid.GridView.DataRowCount + ")";
                        page.Appearance.Header.ForeColor = grid.GridView.DataRowCount > 0 ? Color.Red : Color.Black;
                    }
                }
                catch (Exception ex)
                {
                    // A failure in one step is logged, and the remaining steps still load.
                    LogHelper.Instance.WriteError(ex);
                }
            }
            // The finished tab is refreshed only if it has already been loaded once, so opening
            // the panel does not query finished records.
            if (grid_finish.GridControl.DataSource != null) OnSearchClick(this, EventArgs.Empty);
        }

        /// <summary>
        /// 已审查询
        /// </summary>
        private void OnSearchClick(object sender, EventArgs e)
        {
            // Without a subscriber the button does nothing.
            if (OnBtnSearchCallBack == null) return;
            BtnSearchGridFinishArgs args = new BtnSearchGridFinishArgs();
            args.CancelFlag = chk_cancel.Checked ? "1" : "0";
            string keyWord = txt_cond.Text.Trim().Replace("'", "''");
            string keyField = _auditModel == null ? "" : _auditModel.KeyField;
            //关键字按主键模糊查询(已审数据的主表别名为 t)
            args.Cond = keyWord.Length == 0 || string.IsNullOrEmpty(keyField) ? "" : string.Format(" and t.{0} like '%{1}%'", keyField, keyWord);
            OnBtnSearchCallBack(this, args);
        }
        #endregion
    }
}
