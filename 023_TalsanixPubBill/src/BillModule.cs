/*
 * A WinForms screen for entering one bill: a header of generated controls, an editable detail
 * grid, and a left panel of source tabs whose rows can be pulled into the details. OnLoad runs
 * InitializeSetting, which builds BillModel and the print settings, then InitializeControl, which
 * creates the menus, header, grid and source tabs. When the header finishes binding, its callback
 * calls SetBillStatus to show a saved bill or start a new one. Rows reach the grid through
 * AddRowToGridView. BillSave turns header and grid into SQL for BillImpl, and BillModel.SaveState
 * and lblOrderNo.Text carry the bill's identity between these steps.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Drawing;

using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.PubBill.Model;
using Talsanix.Business.Impl;
using Talsanix.Business;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTab;
using DevExpress.XtraBars;
using DevExpress.Data;

namespace Talsanix.PubBill
{
    /// <summary>
    /// Everything this control shows depends on OnLoad being called once after construction. The
    /// constructor only builds the designer layout, and nearly every handler reads SysModel,
    /// BillModel or ControlObj, which OnLoad and its init steps create.
    /// </summary>
    public class BillModule : UserControl
    {
        /// <summary>
        /// 初始化完成标识
        /// </summary>
        private bool _isInitFinish = false;
        /// <summary>
        /// 是否已选择模版
        /// </summary>
        private bool _isSelectedTemplete = false;
        /// <summary>
        /// 是否已打印模板
        /// </summary>
        private bool _isExcPrint = false;

        /// <summary>
        /// Main print SQL that GetPrintOtherParam takes from BillModel.PrintSql after the
        /// "&gt;&gt;" marker. OnPrintItemClick fills its row placeholders and passes the result to
        /// the report and into slot 5 of _printSaveParams.
        /// </summary>
        private string mMainPrintSql;
        /// <summary>
        /// 分配纪录ID
        /// </summary>
        private string mRecordPrimaryField;

        /// <summary>
        /// 右侧控件是否加载
        /// </summary>
        private bool _isLoadRightControlValue = true;

        /// <summary>
        /// 单据明细有个自定义的 guid
        /// </summary>
        private string guidField = "xxxxx_guid";

        /// <summary>
        /// True when the screen was opened with a DynamicBillBrpModel. It decides whether the
        /// template combo is filled at init and whether the header's brpId value selects a template
        /// when a bill is loaded.
        /// </summary>
        protected bool IsBrpTemplete
        {
            get
            {
                return SysModel is DynamicBillBrpModel;
            }
        }

        /// <summary>
        /// Master row of the saved bill currently shown. It is assigned only when SetBillStatus
        /// receives a row, and VerfyBillUpdated and OnToolsClick evaluate their conditions against
        /// it.
        /// </summary>
        protected DataRow BillRowItem;
        /// <summary>
        /// Header control manager created in InitializeBillInfo. Besides holding the header, it
        /// resolves {#field} placeholders in conditions and defaults, checks required fields, and
        /// supplies the values written by GetAddRecord and GetUpdateRecord.
        /// </summary>
        protected MyControl ControlObj;
        /// <summary>
        /// Set first in OnLoad. Its ModuleCode keys the bill settings, menus, columns, sources and
        /// saved splitter positions.
        /// </summary>
        protected DynamicBillModel SysModel;
        /// <summary>
        /// Rebuilt from the master prefix and the current row whenever the bill state changes.
        /// OnLabelTitlePaint draws its Text, Print and Collect stamps on the title, and
        /// CanAddDetailRow refuses new detail rows while its Text contains "已终审".
        /// </summary>
        private WaterMark _waterMark;

        /// <summary>
        /// Kept as a field so SetBillStatus and the copy handlers can enable it only while the
        /// shown bill is editable.
        /// </summary>
        private BarButtonItem _itemImport;
        /// <summary>
        /// Enabled and disabled together with _itemImport.
        /// </summary>
        private BarButtonItem _itemImportUpdate;

        /// <summary>
        /// 打印机模式条件
        /// </summary>
        private string _printModeCond;
        /// <summary>
        /// 保存打印纪录的参数;0-表名,1-表前缀,2-主键,3-主键值,4-打印模块,5主打印表
        /// </summary>
        private List<string> _printSaveParams = null;

        private bool IsCopying = false;
        /// <summary>
        /// 单据参数模型
        /// </summary>
        public BillModel BillModel = null;

        /// <summary>
        /// 入库单位指向库存中桥梁
        /// </summary>
        public string NumberMc;

        /// <summary>
        /// 明细表的表结构
        /// </summary>
        private DataTable _detailColumns = null;

        /// <summary>
        /// Red-bill popup code filled by InitializeUnionCode. SetBillStatus and OnRedStateClick
        /// copy it into BillModel.PopupUnionCode when the bill is red, which in turn drives btnFP
        /// visibility and the allocation dialog.
        /// </summary>
        public string rdRedUnionCode = null;
        /// <summary>
        /// Blue-bill counterpart of rdRedUnionCode, copied into BillModel.PopupUnionCode when the
        /// bill is blue.
        /// </summary>
        public string rdBlueUnionCode = null;

        /// <summary>
        /// Only the designer layout is built here; the control is not usable until OnLoad supplies
        /// the module model.
        /// </summary>
        public BillModule()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="Model"></param>
        /// <returns></returns>
        public void OnLoad(DynamicBillModel Model)
        {
            // An exception during setup is logged and its stack trace shown. The remaining init
            // steps are then skipped, so menus, grid columns or source tabs may be only partly
            // built.
            try
            {
                // Assigned before any init step because InitializeSetting reads ModuleCode and
                // ModuleId from it.
                SysModel = Model;
                // Cleared so the splitter and tab-change handlers ignore the positions and pages
                // set while the screen is being built.
                _isInitFinish = false;
                // The main split stays hidden while controls are created and is shown again in
                // finally.
                this.ssc_main.Visible = false;
                // Order matters here: InitializeSetting creates BillModel, which InitializeControl
                // and InitlizeSpiltLocation both read.
                InitializeSetting();
                InitializeControl();
                // Runs after InitializeStatus has set the left splitter to PanelWidth, so a width
                // saved in the ini file replaces the configured one.
                InitlizeSpiltLocation();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                LogUtil.WriteError("单据初始化窗体失败!", ex);
                MessageUtil.Show(ex.StackTrace);
            }
            finally
            {
                // Set in finally so that saving splitter moves and switching source tabs still
                // work when setup failed.
                _isInitFinish = true;
                this.ssc_main.Visible = true;
            }
        }

        #region 初始化界面元素
        /// <summary>
        /// 初始化分隔条位置
        /// </summary>
        private void InitlizeSpiltLocation()
        {
            // Saved positions are kept per module. A bad stored value only logs an error and
            // leaves the current positions.
            try
            {
                // A PanelWidth of 0 hides the left source panel, which also makes
                // InitializeControl skip building the source tabs.
                if (BillModel.PanelWidth == 0) ssc_main_top.PanelVisibility = SplitPanelVisibility.Panel2;
                else
                {
                    // The key is "bill_width_" plus the module code, the same key
                    // OnTopSplitterMoved writes; module M01 reads bill_width_M01. Convert.ToInt32
                    // throws on a non-numeric value, and the catch below logs it.
                    string strWitdh = IniHelper.Read(string.Format("bill_width_{0}", SysModel.ModuleCode));
                    if (!string.IsNullOrEmpty(strWitdh)) ssc_main_top.SplitterPosition = Convert.ToInt32(strWitdh);
                }
                // A PanelHeight of 0 shows only Panel1, which hides the bottom attachment tabs.
                if (BillModel.PanelHeight == 0) ssc_main.PanelVisibility = SplitPanelVisibility.Panel1;
                else
                {
                    // Read back from the key that OnMainSplitterMoved writes.
                    string strHeight = IniHelper.Read(string.Format("bill_height_{0}", SysModel.ModuleCode));
                    if (!string.IsNullOrEmpty(strHeight)) ssc_main.SplitterPosition = Convert.ToInt32(strHeight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// 初始化参数设置
        /// </summary>
        private void InitializeSetting()
        {

            // Loads the bill settings for the module. The master and detail column prefixes come
            // from the table names, and the detail order column is the detail prefix plus
            // "lsidx_id".
            BillModel = new BillModel(BillImpl.GetBillInfo(SysModel.ModuleCode));
            if (BillModel != null)
            {
                // A normal open takes the title from the form text. When a master SQL was passed
                // in, the TypeName loaded with the bill info is kept.
                BillModel.TypeName = string.IsNullOrEmpty(SysModel.BillMasterSql) ? SysModel.FormText : this.BillModel.TypeName;
                BillModel.MasterPreFix = BaseImpl.GetColumnPrefix(BillModel.MasterTable);
                BillModel.DetailPreFix = BaseImpl.GetColumnPrefix(BillModel.DetailTable);
                // For a detail prefix of "d_" this gives "d_lsidx_id", the column that
                // InitNewRowMethod, AddRowToGridView and OnDeleteClick pass to OrderBy.
                BillModel.DetailOrderField = BillModel.DetailPreFix + "lsidx_id";
            }
            // Menu configuration row for this module. Its columns may be absent, so each one is
            // checked before use.
            DataRow dr = BaseImpl.GetMenuConfigTab(this.SysModel.ModuleId);
            if (dr != null)
            {
                // Leading and trailing commas are trimmed, so ",3,5," becomes "3,5" before
                // BillImpl.GetSources receives it.
                BillModel.BillSourceIds = dr.Table.Columns.Contains("BillSourceIds") ? string.Concat(dr["BillSourceIds"]).Trim(',') : string.Empty;
                // A missing or empty BillFlag becomes -1, which InitializeStatus treats as a free
                // choice between blue and red. A flag of 0 fixes blue and 1 fixes red. A
                // non-numeric value makes Convert.ToInt32 throw, which ends OnLoad's setup.
                BillModel.BillFlag = dr.Table.Columns.Contains("BillFlag") && !string.IsNullOrEmpty(string.Concat(dr["BillFlag"])) ? Convert.ToInt32(string.Concat(dr["BillFlag"])) : -1;
            }
            // Must follow the BillModel setup because it parses BillModel.PrintSql.
            GetPrintOtherParam();
            BillImpl.InitBillSetting(BillModel);
        }

        /// <summary>
        /// 初始化唯一码活动
        /// </summary>
        private void InitializeUnionCode()
        {
            // 0,1 分别为蓝字、红字单据活动
            if (BillModel.PopupUnionCode.Contains(","))
            {
                // PopupUnionCode holds "blue,red". For "A,B", a red bill (BillFlag 1) uses "B" and
                // any other flag uses "A". In both cases rdBlueUnionCode becomes "A" and
                // rdRedUnionCode "B", ready for later colour switches.
                string[] popupCodes = BillModel.PopupUnionCode.Split(new char[] { ',' });
                if (popupCodes.Length >= 1)
                {
                    BillModel.PopupUnionCode = BillModel.BillFlag != 1 ? popupCodes[0] ?? "" : popupCodes[1] ?? "";

                    this.rdBlueUnionCode = popupCodes[0] ?? "";
                    this.rdRedUnionCode = popupCodes[1] ?? "";
                }

            }
            else
            {
                // Without a comma, the same code serves both colours.
                this.rdBlueUnionCode = this.rdRedUnionCode = BillModel.PopupUnionCode;
            }
        }
        /// <summary>
        /// 初始化控件信息
        /// </summary>
        private void InitializeControl()
        {
            // The template combo is filled before the header is built, so later
            // SetTempleteSelectedValue calls can find its entries.
            if (IsBrpTemplete) InitializeTemplete();
            InitializeStatus();
            InitializeOper();
            // Creates ControlObj and the detail grid. The source tabs built next attach drag
            // handlers to gcMain, so this step must come first.
            InitializeBillInfo();
            // Source tabs are built only when the left panel has a width; with 0 the left tab
            // control stays empty.
            if (BillModel.PanelWidth > 0)
                InitializeBillSource();
        }

        /// <summary>
        /// 设置单据初始化状态
        /// </summary>
        private void InitializeStatus()
        {
            // BillFlag 0 fixes a blue bill and hides the red choice, and 1 fixes a red bill and
            // hides the blue one. A flag of -1 leaves both radios usable, with blue checked by the
            // designer.
            if (BillModel.BillFlag == 0)
            {
                this.rdBlue.Checked = true;
                this.rdRed.Checked = false;
                this.lbTitle.ForeColor = Color.Blue;
                this.pl_red.Visible = false;
            }
            if (BillModel.BillFlag == 1)
            {
                this.rdRed.Checked = true;
                this.rdBlue.Checked = false;
                this.lbTitle.ForeColor = Color.Red;
                this.pl_blue.Visible = false;
            }
            // With DefaultAddEmptyRow the grid shows its new-item row at the bottom.
            // InitializeBillInfo also hooks FocusedRowChanged so that focusing this row creates a
            // real data row.
            if (BillModel.DefaultAddEmptyRow) this.gcMain.GridView.OptionsView.NewItemRowPosition = NewItemRowPosition.Bottom;

            this.dpCopyBill.Enabled = BillModel.CanCopy;
            // One dropdown serves both import and export, so it is enabled if either is allowed;
            // InitializeOper adds only the allowed items.
            this.dpbImport.Enabled = BillModel.CanImport || BillModel.CanExport;
            // When HasReadPrivilege returns true, the whole bottom button bar is disabled,
            // including save and print.
            if (SysModel.HasReadPrivilege()) this.pl_main_bottom.Enabled = false;
            // Applies the configured width first; InitlizeSpiltLocation may then replace it with
            // the user's saved width.
            this.ssc_main_top.SplitterPosition = BillModel.PanelWidth;
            // The union codes are resolved before btnFP visibility is decided from the chosen
            // code.
            InitializeUnionCode();
            this.btnFP.Visible = !string.IsNullOrWhiteSpace(BillModel.PopupUnionCode);
        }

        /// <summary>
        /// 初始化操作功能
        /// </summary>
        private void InitializeOper()
        {
            // The copy actions fill the dpCopyBill dropdown; both work on the bill already on
            // screen.
            BarButtonItem copyHeaderItem = new BarButtonItem()
            {
                Caption = "复制表头信息"
            };
            copyHeaderItem.ItemClick += OnCopyMasterItemClick;

            BarButtonItem copyAllItem = new BarButtonItem()
            {
                Caption = "复制整单信息"
            };
            copyAllItem.ItemClick += OnCopyAllItemClick;

            BarButtonItem exportItem = new BarButtonItem()
            {
                Caption = "导出Excel文件"
            };
            exportItem.ItemClick += OnExportItemClick;

            // The import items are kept in fields because the edit state toggles them later.
            _itemImport = new BarButtonItem()
            {
                Caption = "导入Excel文件"
            };
            _itemImport.ItemClick += OnImportItemClick;

            _itemImportUpdate = new BarButtonItem()
            {
                Caption = "导入Excel文件(更新)"
            };
            _itemImportUpdate.ItemClick += OnImportUpdateItemClick;
            //右侧模版复制按钮
            pmBill.AddItems(new BarItem[] { copyHeaderItem, copyAllItem });
            //导入导出模版
            if (BillModel.CanExport) pmBillExp.AddItem(exportItem);
            // Both import variants are added together, and only when import is allowed.
            if (BillModel.CanImport) pmBillExp.AddItems(new BarItem[] { _itemImport, _itemImportUpdate });
            //打印模板
            string[] printFiles = BillModel.PrintFile.Split(new char[] { '|' });
            // PrintFile is a "|" list. "a.frx|b.rmf|" yields items captioned "a" and "b", each
            // tagged with its full file name for OnPrintItemClick, and empty segments are skipped.
            // RefreshPrindMenu may rebuild this menu later.
            for (int pfi = 0; pfi < printFiles.Length; pfi++)
            {
                string printFile = printFiles[pfi];
                if (!string.IsNullOrWhiteSpace(printFile))
                {
                    BarButtonItem printItem = new BarButtonItem();
                    printItem.Caption = printFiles[pfi].Replace(".rmf", "").Replace(".frx", "");
                    printItem.Tag = printFiles[pfi];
                    printItem.ItemClick += OnPrintItemClick;
                    pMprint.AddItem(printItem);
                }
            }

            // Operation menus configured for the module. Each item keeps its config row in Tag;
            // OnToolsClick reads MenuCond from it and OnCommonItemClick hands it to CommonMenu.
            DataTable dtOper = BaseModuleImpl.GetBaseGridRightMenus(SysModel.ModuleCode, ModuleType.Oper);
            foreach (DataRow drOper in dtOper.Rows)
            {
                BarButtonItem operItem = new BarButtonItem()
                {
                    Caption = string.Concat(drOper["menuname"])
                };
                operItem.Tag = drOper;
                operItem.ItemClick += OnCommonItemClick;

                pMenu.AddItem(operItem);
            }
        }

        /// <summary>
        /// 初始化单据信息
        /// </summary>
        private void InitializeBillInfo()
        {
            // Layout rows and group rows for the header controls, both keyed by the bill's
            // FormKey.
            DataTable dtLocation = BaseModuleImpl.GetControlLocation(this.BillModel.FormKey, this.SysModel.ModuleCode);
            DataTable dtGroup = BaseModuleImpl.GetAddGroupData(this.BillModel.FormKey);
            ControlObj = new MyControl();
            ControlObj.OtherParams = this.SysModel.OtherParams();
            // Generates the header controls inside the scrollable master panel.
            ControlObj.InitControl(dtLocation, pl_main_center_master, dtGroup);
            // A refresh request from the header reloads the selected source tab, and the
            // bind-complete callback loads the bill itself.
            ControlObj.OnSourceRefrshCallBack += OnRefreshBillSource;
            ControlObj.OnDataSourceBindCallBack += OnInitializeHeaderCallBack;

            // Caps the header panel at ParentHeight minus 36. With ParentHeight 150, a 164-high
            // panel shrinks to 114; with ParentHeight 250, it stays 164.
            this.pl_main_center_master.Height = BillModel.ParentHeight - 36 > this.pl_main_center_master.Height ? this.pl_main_center_master.Height : BillModel.ParentHeight - 36;

            // A banded layout replaces the designer grid: the panel is emptied and a new
            // BandedGridControlEx becomes gcMain. Every later reference to gcMain, including the
            // drag targets in InitializeBillSource, therefore uses the new instance.
            if (SysModel.GridEnumObj == GridEnum.BandGridView)
            {
                pl_main_center_detail.Controls.Clear();
                gcMain = new BandedGridControlEx();
                gcMain.Model = SysModel;
                gcMain.Dock = DockStyle.Fill;
                pl_main_center_detail.Controls.Add(gcMain);
            }
            // Editable column definitions, kept for InitNewRowMethod's defaults and
            // OnCopyAllItemClick's canCopy rules.
            _detailColumns = BillImpl.GetDetailColumns(SysModel.ModuleCode);
            gcMain.Model = this.SysModel;
            gcMain.ParentControl = this.ControlObj;
            // The column layout is stored under BillDetailGridView plus FormKey.
            gcMain.SetEditColumns(_detailColumns, GridCustomColumnStruct.BillDetailGridView + BillModel.FormKey);
            gcMain.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors("BILLDETAIL_" + BillModel.FormKey));
            // The cast sends the banded grid to the matching SetGridRightMenus overload. Both
            // branches register OnGridViewRightCallBack, which reloads the bill after a menu
            // action.
            if (gcMain is BandedGridControlEx)
            {
                GridExtend.SetGridRightMenus(gcMain as BandedGridControlEx, BaseModuleImpl.GetBaseGridRightMenus("BILLDETAIL_" + SysModel.ModuleCode, ModuleType.Grid), SysModel, OnGridViewRightCallBack, ControlObj);
            }
            else
            {
                GridExtend.SetGridRightMenus(gcMain, BaseModuleImpl.GetBaseGridRightMenus("BILLDETAIL_" + SysModel.ModuleCode, ModuleType.Grid), SysModel, OnGridViewRightCallBack, ControlObj);
            }
            gcMain.GridView.DoubleClick += OnGridViewDoubleClick;
            // ShowingEditor applies UpdateDetailCond to each attempt to edit a cell.
            gcMain.GridView.ShowingEditor += OnGridViewShowingEditor;
            // The focus hook that turns the new-item row into a data row is needed only when that
            // row is shown.
            if (BillModel.DefaultAddEmptyRow)
            {
                gcMain.GridView.MouseDown += GridView_MouseDown;
                gcMain.GridView.FocusedRowChanged += GridView_FocusedRowChanged;
            }
        }
        /// <summary>
        /// 表头绑定完成数据加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnInitializeHeaderCallBack(object sender, EventArgs e)
        {
            // A set BillOrderNo means an existing bill was opened. The bill is read by its primary
            // key and shown; an unknown number falls back to the new-bill state.
            if (!string.IsNullOrEmpty(SysModel.BillOrderNo))
            {
                // " where 1=1" lets the key filter be appended with " and".
                string strSql = "select * from " + this.BillModel.MasterTable + " where 1=1";
                string strWhere = string.Format(" and {0}='{1}'", this.BillModel.PrimaryKey, SysModel.BillOrderNo);
                DataTable dtCopy = BaseImpl.GetDataTableResult(strSql + strWhere);
                SetBillStatus(dtCopy.Rows.Count > 0 ? dtCopy.Rows[0] : null);
            }
            else
            {
                // With no bill number, a new bill is started and then optionally prefilled.
                SetBillStatus(null);

                //右键新增表头表体数据
                if (!string.IsNullOrEmpty(SysModel.BillMasterSql))
                {
                    // A right-click create passes a master SQL and a detail SQL. The first row of
                    // the master SQL fills the header and, for template bills, its brpId selects
                    // the template.
                    DataRow drMaster = BaseImpl.GetDataRowResult(SysModel.BillMasterSql);
                    if (drMaster != null)
                    {
                        this.ControlObj.SetAllControlValue(drMaster, true);
                        
                        //用brpid 确定模版的相关信息
                        if (IsBrpTemplete)
                        {
                            SetTempleteSelectedValue(string.Concat(drMaster["brpId"]));
                        }
                    }

                    // Detail rows are added through the DataTable overload with no source model,
                    // so neither DetailEnableCond nor BOM expansion applies. A null result adds
                    // nothing.
                    AddMultiRowToGridView(BaseImpl.GetDataTableResult(SysModel.BillDetailSql));
                }
            }
        }

        /// <summary>
        /// 显示编辑控件条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            try
            {
                // Row being edited; its values fill the row placeholders of UpdateDetailCond.
                DataRow drEditRow = gcMain.GridView.GetDataRow(gcMain.GridView.FocusedRowHandle);
                // Without an UpdateDetailCond, every cell stays editable.
                if (!string.IsNullOrWhiteSpace(BillModel.UpdateDetailCond))
                {

                    // Header control placeholders are filled first, then the row's own fields, and
                    // ReplaceHelper.EvalCond evaluates the finished text.
                    string cond = ControlObj.ReplaceParentControlValue(BillModel.UpdateDetailCond);
                    cond = ReplaceHelper.ReplaceRowParam(drEditRow, cond);

                    if (!ReplaceHelper.EvalCond(cond))
                    {
                        // A false condition blocks the editor for this cell. An exception is only
                        // logged, so the edit is allowed in that case.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }
        /// <summary>
        /// 初始化新 数据行时处理的方法
        /// </summary>
        /// <param name="sender"></param>
        private void InitNewRowMethod(object sender)
        {
            // Creates a detail row and fills its defaults from _detailColumns. It is called for
            // the grid's InitNewRow and when the new-item row gains focus.
            DataTable dtBill = (gcMain.GridControl.DataSource as DataTable).TrimDeleteRows();
            DataRow rowItem = dtBill.NewRow();
            dtBill.Rows.Add(rowItem);

            GridColumnModel columnModel;
            string defaultValue;
            //遍历编辑字段信息
            foreach (DataRow item in _detailColumns.Rows)
            {
                columnModel = new GridColumnModel(item, true);

                // Each column falls into one of three cases. A default containing "{#" is resolved
                // against the header controls and written only if non-empty. Any other non-empty
                // default without "{ROW" is written after BaseImpl.GetDefaultValue evaluates it.
                // An empty default, or one containing "{ROW", leaves the cell empty.
                defaultValue = BaseImpl.GetDefaultValue(columnModel.DefaultValue);

                if (columnModel.DefaultValue.Contains("{#"))
                {
                    defaultValue = ControlObj.ReplaceParentControlValue(columnModel.DefaultValue);
                    if (!string.IsNullOrEmpty(defaultValue))
                    {
                        rowItem[columnModel.FieldName] = defaultValue;
                    }
                }
                else if (!string.IsNullOrEmpty(columnModel.DefaultValue) && !columnModel.DefaultValue.Contains("{ROW"))
                {
                    rowItem[columnModel.FieldName] = defaultValue;
                }
            }
            // Rows are ordered by the detail order column before the first-row number is set.
            dtBill.OrderBy(BillModel.DetailOrderField);
            // The new row is already added, so the first row of the bill makes the count 1.
            if (rowItem.Table.Columns.Contains(BillModel.DetailOrderField) && dtBill.Rows.Count == 1)
            {
                // This method numbers only the first detail row, giving it 1; later rows keep
                // whatever their default supplied.
                rowItem[BillModel.DetailOrderField] = 1;
            }

            // Commits the new row to the data source and opens its editor.
            gcMain.GridView.UpdateCurrentRow();
            gcMain.GridView.ShowEditor();
        }
        /// <summary>
        /// 焦点改变时初始化新行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Fires only when DefaultAddEmptyRow is on. A negative focus handle means the new-item
            // row received focus.
            DataTable dataSource = gcMain.GridControl.DataSource as DataTable;
            dataSource = dataSource.TrimDeleteRows();//不统计空行
            int nowRowHandle = gcMain.GridView.FocusedRowHandle;//当前行
            int lastRowHandle = e.PrevFocusedRowHandle;//上次的所在行
            int rowCount = gcMain.GridView.RowCount;
            // The previous handle is compared with the number of kept rows. With 3 rows and focus
            // moving from handle 1 to the new-item row, 1 differs from 3, so a row is created and
            // focus goes to the RowCount read before the addition, minus one.
            if (nowRowHandle < 0 && lastRowHandle != dataSource.Rows.Count)
            {
                InitNewRowMethod(sender);
                gcMain.GridView.FocusedRowHandle = rowCount - 1;
            }
        }

        /// <summary>
        /// gridView 点击方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GridView_MouseDown(object sender, MouseEventArgs e)
        {
        }
        #endregion

        #region 添加源头TAB信息
        /// <summary>
        /// 初始化查询页面
        /// </summary>
        private void InitializeBillSource()
        {
            // Builds one left tab per configured source. Each tab's Tag holds a
            // BillSourceUnionModel that bundles its source model, list control, detail grid and
            // search control, and the handlers below reach the source through that Tag.
            this.xtc_left_container.TabPages.Clear();
            List<GridDetailModel> tabs = GetAttachTabs();
            // GetSources returns a Hashtable with a "master" table of source definitions and a
            // "detail" table of their detail columns, keyed by sourceId.
            Hashtable htSource = BillImpl.GetSources(SysModel.ModuleCode, this.BillModel.BillSourceIds);
            DataTable dtSourceGrid = htSource["master"] as DataTable;
            DataTable dtSourceDetail = htSource["detail"] as DataTable;

            // Attachment tabs go to the bottom tab control. Without them its headers are hidden,
            // leaving the source detail page on its own.
            if (tabs.Count > 0)
            {
                tb_buttom.Model = SysModel;
                tb_buttom.InitTabPages(tabs);
            }
            else
            {
                tb_buttom.TabControlObj.ShowTabHeader = DevExpress.Utils.DefaultBoolean.False;
            }

            for (int i = 0; i < dtSourceGrid.Rows.Count; i++)
            {
                BillSourceModel modelObj = new BillSourceModel(dtSourceGrid.Rows[i]);
                BillSourceUnionModel unionModelObj = new BillSourceUnionModel();

                DataTable dtCustomQuery = BaseModuleImpl.GetCustomQueryFields(modelObj.FormKey);

                //创建TAB
                XtraTabPage xtp = new XtraTabPage();
                xtp.Text = modelObj.UserName;

                //添加输入快速信息
                if (!string.IsNullOrWhiteSpace(modelObj.CodeInputSql) && !string.IsNullOrWhiteSpace(modelObj.CodeInputCaption))
                {
                    // A source joins the quick-input combo only when it has both an input SQL and
                    // a caption. The combo item carries the source model and union model that
                    // InputGridView needs.
                    ComboBoxEditModel cb = new ComboBoxEditModel()
                    {
                        ValuemMeber = "id",
                        TextMember = "CodeInputCaption",
                        RowItem = dtSourceGrid.Rows[i],
                        SourceModel = modelObj,
                        UnionModel = unionModelObj
                    };
                    this.cb_input.Properties.Items.Add(cb);
                }

                GridControlEx contentGrid = null;
                TreeViewEx contentTree = null;
                // SourceType 1 shows a plain tree; selecting a node reloads the detail grid
                // through OnTreeNodeSelectAfter.
                if (modelObj.SourceType == 1)
                {
                    //添加树形列表
                    contentTree = new TreeViewEx();
                    contentTree.BorderStyle = BorderStyle.None;
                    contentTree.Dock = DockStyle.Fill;
                    contentTree.TreeNodeKeyField = modelObj.SourceKeyField;
                    contentTree.TreeNodeTextField = modelObj.SourceResult;
                    contentTree.BindTreeView(BaseImpl.GetDataTableResult(modelObj.SourceSql));
                    contentTree.TreeNodeSelectAfter += OnTreeNodeSelectAfter;
                    xtp.Controls.Add(contentTree);
                }
                else if (modelObj.SourceType == 3 || modelObj.SourceType == 4)
                {
                    //添加树形数据列表
                    contentGrid = new TreeGridControlEx();
                    // Types 3 and 4 use a tree grid. Its focused node drives RefreshSourceDetail,
                    // which for type 3 can also reload the header.
                    contentGrid.Dock = DockStyle.Fill;
                    contentGrid.BorderStyle = BorderStyle.None;
                    contentGrid.Model = SysModel;
                    contentGrid.SetReadOnlyColumns(BillImpl.GetSourceColumns(modelObj.Id), GridCustomColumnStruct.BillSourceGridView + modelObj.FormKey);
                    contentGrid.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors("BILLSOURCE_" + modelObj.FormKey));//初始化行颜色
                    GridExtend.SetGridRightMenus(contentGrid, BaseModuleImpl.GetBaseGridRightMenus("BILLSOURCE_" + modelObj.FormKey, ModuleType.Grid), SysModel, OnGridControlRightCallback);
                    // Stored separately because RefreshSourceDetail reads the focused node from
                    // the tree grid.
                    unionModelObj.TreeGridControlObj = contentGrid as TreeGridControlEx;
                    unionModelObj.TreeGridControlObj.TreeListObj.FocusedNodeChanged += OnTreeListObjFocusedNodeChanged;
                    xtp.Controls.Add(contentGrid);
                }
                else
                {
                    //添加数据列表
                    contentGrid = new GridControlEx();
                    // All other types use a flat grid, and a cell click reloads its detail grid.
                    contentGrid.BorderStyle = BorderStyle.None;
                    contentGrid.Model = SysModel;
                    contentGrid.Dock = DockStyle.Fill;
                    contentGrid.SetReadOnlyColumns(BillImpl.GetSourceColumns(modelObj.Id), GridCustomColumnStruct.BillSourceGridView + modelObj.FormKey);
                    contentGrid.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors("BILLSOURCE_" + modelObj.FormKey));//初始化行颜色
                    GridExtend.SetGridRightMenus(contentGrid, BaseModuleImpl.GetBaseGridRightMenus("BILLSOURCE_" + modelObj.FormKey, ModuleType.Grid), SysModel, OnGridControlRightCallback);

                    contentGrid.GridView.RowCellClick += OnGridViewRowCellClick;
                    // Rows of a type 0 grid can be dragged onto the detail grid.
                    // OnDragMainGridCompleted then copies the dragged row into the header and can
                    // add its detail rows.
                    if (modelObj.SourceType == 0)
                    {
                        GridDragGrid gridDrag = new GridDragGrid(contentGrid.GridView, gcMain.GridView);
                        gridDrag.OnDragComplete += OnDragMainGridCompleted;
                    }
                    xtp.Controls.Add(contentGrid);
                }

                //第二级Tab
                XtraTabPage xtp2 = new XtraTabPage();
                // Detail column definitions for this source. When none match, an empty table is
                // used, because CopyToDataTable throws on an empty sequence.
                DataRow[] rows = dtSourceDetail.Select("sourceId=" + modelObj.Id);

                //添加详细列表
                GridControlEx contentGridDetail = new GridControlEx();
                contentGridDetail.Model = SysModel;
                contentGridDetail.Dock = DockStyle.Fill;
                contentGridDetail.SetReadOnlyColumns(rows == null || rows.Length == 0 ? new DataTable() : rows.CopyToDataTable(), GridCustomColumnStruct.BillSourceDetailGridView + modelObj.FormKey);
                contentGridDetail.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors("SOURCEDETAIL_" + modelObj.FormKey));//初始化行颜色
                GridExtend.SetGridRightMenus(contentGridDetail, BaseModuleImpl.GetBaseGridRightMenus("BILLSOURCEDT_" + modelObj.FormKey, ModuleType.Grid), SysModel, OnGridDetailRightMenuCallback);
                contentGridDetail.GridView.DoubleClick += OnGridDetailDoubleClick;

                contentGridDetail.Parent = xtp2;
                contentGridDetail.BorderStyle = BorderStyle.None;

                // Only the first source's detail grid is placed in bottom tab 0 at build time.
                // OnTabSelectedPageChanged swaps in the grid of whichever source tab is selected
                // later.
                if (i == 0)
                {
                    this.tb_buttom.TabControlObj.TabPages.Insert(0, xtp2);
                    this.tb_buttom.TabControlObj.SelectedTabPageIndex = 0;
                    if (tabs.Count > 0) this.tb_buttom.TabControlObj.TabPages[0].Text = modelObj.UserName + "-明细";
                }

                // Rows dragged from a source detail grid go through OnDragDetailGridCompleted.
                GridDragGrid dragGrid = new GridDragGrid(contentGridDetail.GridView, gcMain.GridView);
                dragGrid.OnDragComplete += OnDragDetailGridCompleted;
                //如果现实模式为单据模式并且没有查询字段
                if (modelObj.SourceType == 1 && (dtCustomQuery == null || dtCustomQuery.Rows.Count == 0))
                {
                    // A tree source with no custom query fields reuses the shared designer search
                    // panel, whose field combo and text box RefreshSourceDetail reads. Only
                    // columns whose isVisible is null or 0 are offered as fields. The panel is
                    // moved into this tab, so only one tab can hold it.
                    DataTable dtt = dtSourceDetail.Select("sourceId=" + modelObj.Id + " and isnull(isVisible,0)=0").CopyToDataTable();
                    lceCombobox.ValueMember = lceCombobox.ValueField = "fieldName";
                    lceCombobox.TextField = "userName";
                    lceCombobox.SetDataSource(dtt);
                    this.lceCombobox.TextEdit.SelectedIndex = 0;
                    this.pl_treeview_detault_search.Dock = DockStyle.Bottom;
                    this.pl_treeview_detault_search.Visible = true;
                    xtp.Controls.Add(this.pl_treeview_detault_search);
                }
                else
                {
                    // Tree sources search their detail SQL with the "{speciesno}" placeholder
                    // removed case-insensitively; other sources search their own SourceSql.
                    string sql = modelObj.SourceType == 1 ? Regex.Replace(modelObj.DetailSql, "{speciesno}", "", RegexOptions.IgnoreCase) : modelObj.SourceSql;

                    PanelControl plSearch = new PanelControl();
                    // The search control targets the source grid, or the detail grid when the
                    // source has none, as with trees.
                    MyControl myControl = new MyControl(sql, contentGrid == null ? contentGridDetail : contentGrid, contentTree, null, null);
                    // These callbacks turn _isLoadRightControlValue off and back on around a
                    // search, then refresh the grid afterwards.
                    myControl.OnSearchBeforeCallBack += OnSearchBefore;
                    myControl.OnSearchAfterCallBack += OnSearchAfterd;

                    if (i == 0)
                    {
                        // Only the first tab reacts to its initial bind, refreshing the selected
                        // source once data is present.
                        myControl.OnDataSourceBindCallBack += OnFirstPageDataSourceBindCallBack;
                    }
                    myControl.ParentUnionField = modelObj.SourceKeyField;
                    plSearch.Dock = DockStyle.Bottom;
                    plSearch.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
                    plSearch.BackColor = Color.Transparent;
                    plSearch.Parent = xtp;
                    // The search panel takes the height that InitSearchControl reports for its
                    // fields.
                    plSearch.Height = myControl.InitSearchControl(dtCustomQuery, plSearch);

                    unionModelObj.SearchObj = myControl;
                }
                unionModelObj.GridControlObj = contentGrid;
                unionModelObj.GridDetailControlObj = contentGridDetail;
                unionModelObj.ModelObj = modelObj;
                unionModelObj.TreeViewObj = contentTree;
                xtp.Tag = unionModelObj;
                this.xtc_left_container.TabPages.Add(xtp);
            }
            // The quick-input panel appears only when some source offered quick input, and the
            // first entry is preselected.
            if (this.cb_input.Properties.Items.Count > 0)
            {
                this.pl_input.Visible = true;
                this.cb_input.SelectedIndex = 0;
            }
        }
        #endregion

        #region 设置状态方法 SetBillStatus
        /// <summary>
        /// 验证单据是否修改
        /// </summary>
        private void VerfyBillUpdated()
        {
            //判断表体是否已经更新
            bool isDetailChanged = false;
            // Any detail row whose state is not Unchanged counts as an edit. Together with
            // ControlObj.VerifyUpdated, this decides whether a save is offered.
            DataTable dtMain = this.gcMain.gridControl.DataSource as DataTable;
            if (dtMain != null && dtMain.Rows.Count > 0)
            {
                DataRow dr = dtMain.Rows.Cast<DataRow>().FirstOrDefault(x => x.RowState != DataRowState.Unchanged);
                isDetailChanged = dr != null;
            }

            // A save is offered only for a loaded saved bill that has no ModifyCond or passes it.
            if (BillRowItem != null && (ControlObj.VerifyUpdated() || isDetailChanged))
            {
                bool canModify = string.IsNullOrEmpty(BillModel.ModifyCond) || ReplaceHelper.ReplaceRowParamCond(BillRowItem, BillModel.ModifyCond);
                if (canModify)
                {
                    if (MessageUtil.Show(ResourceKeys.DataChanged, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        BillSave();
                    }
                }
            }
        }

        /// <summary>
        /// 设置表头状态及相應控件
        /// </summary>
        /// <param name="rowItem"></param>
        private void SetBillStatus(DataRow rowItem)
        {
            // Central state switch. A row shows that saved bill, read-only when ModifyCond fails;
            // null resets to a new bill with a fresh number. Loading, saving, applying and
            // starting a bill all end here.
            if (rowItem != null)
            {
                // The bill counts as audited when a ModifyCond exists and the row fails it. For a
                // condition such as "{status}=0" and a row with status 1, the bill becomes
                // read-only.
                bool isAudited = !string.IsNullOrEmpty(BillModel.ModifyCond) && !ReplaceHelper.ReplaceRowParamCond(rowItem, BillModel.ModifyCond);
                // Control logic is turned off while the header values are loaded, and turned back
                // on afterwards.
                ControlObj.CanExecControl = false;

                this.lbTitle.Text = BillModel.TypeName + "(修改)";
                this.lblOrderNo.Text = string.Concat(rowItem[BillModel.PrimaryKey]);
                // The red flag column holds "0" for blue and "1" for red; any other value leaves
                // both radios unchecked.
                this.rdBlue.Checked = "0".Equals(string.Concat(rowItem[BillModel.RtagidKey]));
                this.rdRed.Checked = "1".Equals(string.Concat(rowItem[BillModel.RtagidKey]));
                // SaveState true makes the next BillSave build an update instead of an insert.
                this.BillModel.SaveState = true;
                // A saved bill can no longer switch colour.
                this.rdRed.Enabled = this.rdBlue.Enabled = false;

                this._itemImport.Enabled = this._itemImportUpdate.Enabled = !isAudited;
                ControlObj.SetReadOnlyAllControl(isAudited, true);
                ControlObj.SetAllControlValue(rowItem, false);

                this.btnFP.Enabled = this.btnDelete.Enabled = this.btnBillSave.Enabled = this.btnBillApply.Enabled = !isAudited;

                ControlObj.CanExecControl = true;

                this.cb_input.Enabled = this.txt_input.Enabled = this.btn_input.Enabled = !isAudited;
                BillRowItem = rowItem;

                //设置模板值
                if (IsBrpTemplete)
                {
                    SetTempleteSelectedValue(string.Concat(rowItem["brpId"]));
                    this.cb_templete.Enabled = !isAudited;
                }

                //设置随意单据的活动唯一码
                this.BillModel.PopupUnionCode = this.rdBlue.Checked ? this.rdBlueUnionCode : this.rdRedUnionCode;
                // The popup code follows the loaded bill's colour rather than the module's
                // BillFlag, and btnFP shows only when that code is set.
                this.btnFP.Visible = !string.IsNullOrWhiteSpace(BillModel.PopupUnionCode);

                this.lbTitle.ForeColor = this.lblOrderNo.ForeColor = this.labelControl1.ForeColor = this.rdBlue.Checked ? Color.Blue : Color.Red;
                this.gcMain.GridView.OptionsBehavior.Editable = !isAudited;
                // The detail rows are reloaded from DetailSql with this row's values filled in,
                // replacing any unsaved grid rows.
                this.gcMain.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(rowItem, BillModel.DetailSql));
                RefreshPrindMenu();

                // The header control bound to the red flag column is kept in step with the radios,
                // so the saved value matches the chosen colour.
                BaseUserControl redControl = ControlObj.FindControl(BillModel.RtagidKey);
                if (redControl != null)
                {
                    redControl.EditText = rdRed.Checked ? "1" : "0";
                }
            }
            else
            {
                this.btnFP.Enabled = this.btnDelete.Enabled = this.btnBillSave.Enabled = this.btnBillApply.Enabled = true;
                this.lbTitle.Text = BillModel.TypeName + "(新增)";
                // A new bill shows the next number from the sequence; GetAddRecord checks it again
                // at save time.
                this.lblOrderNo.Text = BillImpl.GetBillNo(BillModel.BillSeq);
                this._itemImport.Enabled = this._itemImportUpdate.Enabled = true;
                this.cb_input.Enabled = this.txt_input.Enabled = this.btn_input.Enabled = true;
                this.cb_templete.Enabled = true;
                this.BillModel.SaveState = false;
                ControlObj.SetReadOnlyAllControl(false, true);
                this.rdRed.Enabled = this.rdBlue.Enabled = true;
                this.gcMain.GridView.OptionsBehavior.Editable = true;
                // DetailSql runs without row substitution here, giving the grid its columns for a
                // new bill.
                this.gcMain.GridControl.DataSource = BaseImpl.GetDataTableResult(this.BillModel.DetailSql);

                BaseUserControl redControl = ControlObj.FindControl(BillModel.RtagidKey);
                if (redControl != null)
                {
                    redControl.EditText = rdRed.Checked ? "1" : "0";
                }
            }

            // The watermark and title are refreshed on both paths; a null row gives the new-bill
            // watermark.
            _waterMark = new WaterMark(BillModel.MasterPreFix, rowItem);
            lbTitle.Invalidate();
        }

        /// <summary>
        /// 蓝字单据点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBlueStateClick(object sender, EventArgs e)
        {
            // The two radios sit in different panels, so WinForms does not uncheck the other one
            // automatically; it is cleared by hand here.
            rdRed.Checked = false;
            this.lbTitle.ForeColor = this.lblOrderNo.ForeColor = this.labelControl1.ForeColor = Color.Blue;
            this.btnFP.Visible = !string.IsNullOrWhiteSpace(rdBlueUnionCode);
            // Switching colour also switches the popup code and the flag control's value, so btnFP
            // and the saved red flag follow the choice.
            this.BillModel.PopupUnionCode = rdBlueUnionCode;

            BaseUserControl redControl = ControlObj.FindControl(BillModel.RtagidKey);
            if (redControl != null)
            {
                redControl.EditText = "0";
            }
        }

        /// <summary>
        /// 红字单据点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRedStateClick(object sender, EventArgs e)
        {
            // Mirror of OnBlueStateClick for a red bill.
            rdBlue.Checked = false;
            this.lbTitle.ForeColor = this.lblOrderNo.ForeColor = this.labelControl1.ForeColor = Color.Red;
            this.btnFP.Visible = !string.IsNullOrWhiteSpace(rdRedUnionCode);
            this.BillModel.PopupUnionCode = rdRedUnionCode;

            BaseUserControl redControl = ControlObj.FindControl(BillModel.RtagidKey);
            if (redControl != null)
            {
                redControl.EditText = "1";
            }
        }
        #endregion

        #region 右键复制方法 CopyMasterItemClick + CopyAllItemClick
        /// <summary>
        /// 复制表头按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnCopyMasterItemClick(object sender, ItemClickEventArgs e)
        {
            // Turns the shown bill into a new one that keeps the header values. It gets a fresh
            // number, SaveState false and editable controls, while the detail rows are cleared.
            this.btnFP.Enabled = this.btnDelete.Enabled = this.btnBillSave.Enabled = this.btnBillApply.Enabled = true;
            this.lbTitle.Text = BillModel.TypeName + "(新增)";
            this.lbTitle.Invalidate();
            this.lblOrderNo.Text = BillImpl.GetBillNo(BillModel.BillSeq);
            this.BillModel.SaveState = false;
            this.rdRed.Enabled = this.rdBlue.Enabled = true;
            this.cb_input.Enabled = this.txt_input.Enabled = this.btn_input.Enabled = true;
            this._itemImport.Enabled = this._itemImportUpdate.Enabled = true;
            this.cb_templete.Enabled = true;
            ControlObj.CopyControlValue();
            ControlObj.SetReadOnlyAllControl(false, true);
            // The grid's data table is emptied in place.
            GridExtend.DataSourceTable(gcMain.GridControl).Clear();
            this.gcMain.GridView.OptionsBehavior.Editable = true;
            _waterMark = new WaterMark(BillModel.MasterPreFix, null);
        }

        /// <summary>
        /// 复制整单按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnCopyAllItemClick(object sender, ItemClickEventArgs e)
        {
            // Works like the header copy but keeps the detail rows. Each row gets the new bill
            // number in its detail key, and columns whose canCopy is empty or 0 are reset to their
            // default.
            DataTable dt = (gcMain.GridControl.DataSource as DataTable).TrimDeleteRows();

            this.btnFP.Enabled = this.btnDelete.Enabled = this.btnBillSave.Enabled = this.btnBillApply.Enabled = true;
            this.lbTitle.Text = BillModel.TypeName + "(新增)";
            this.lbTitle.Invalidate();
            this.lblOrderNo.Text = BillImpl.GetBillNo(BillModel.BillSeq);
            this.rdRed.Enabled = this.rdBlue.Enabled = true;
            this.cb_input.Enabled = this.txt_input.Enabled = this.btn_input.Enabled = true;
            this._itemImport.Enabled = this._itemImportUpdate.Enabled = true;
            this.cb_templete.Enabled = true;
            ControlObj.CopyControlValue();
            ControlObj.SetReadOnlyAllControl(false, true);
            _waterMark = new WaterMark(BillModel.MasterPreFix, null);
            // Adds the marker column that GetDetailRecord leaves out at save time.
            if (!dt.Columns.Contains(ERPInfo.Instance.isAddRows))
            {
                dt.Columns.Add(ERPInfo.Instance.isAddRows);
            }
            DataTable gridViewData = GridExtend.DataSourceTable(gcMain.GridControl);
            bool canCopy = false;
            string msgValue = string.Empty;
            // Rows are changed only when the grid has the detail key column.
            if (gridViewData.Columns.Contains(BillModel.PrimaryDetailKey))
            {
                foreach (DataRow row in gridViewData.Rows)
                {
                    //不可复制的字段恢复默认值
                    if (_detailColumns.Columns.Contains("canCopy"))
                    {
                        int rowIndex = gridViewData.Rows.IndexOf(row);
                        foreach (DataRow item in _detailColumns.Rows)
                        {
                            // A canCopy of "1" keeps the copied value, while empty or "0" resets
                            // it. For a column with canCopy 0 and defaultdate "{#whdate}", the
                            // cell takes the header control's current value.
                            canCopy = !string.IsNullOrEmpty(string.Concat(item["canCopy"])) && Convert.ToInt32(string.Concat(item["canCopy"])) != 0;
                            if (!canCopy)
                            {
                                GridColumn gColumn = gcMain.GridView.Columns.ColumnByFieldName(string.Concat(item["fieldName"]));
                                msgValue = ControlObj.ReplaceParentControlValue(string.Concat(item["defaultdate"]));
                                // The table index is used as the row handle, which matches the
                                // view only while it is unsorted and unfiltered.
                                gcMain.GridView.SetRowCellValue(rowIndex, gColumn, msgValue);
                            }
                        }
                    }
                    // Ties each copied row to the new number shown in lblOrderNo.
                    row[BillModel.PrimaryDetailKey] = this.lblOrderNo.Text;
                }
            }
            this.gcMain.GridView.OptionsBehavior.Editable = true;
            // SaveState false makes the next save an insert under the new number.
            this.BillModel.SaveState = false;
        }
        #endregion

        #region Excel 导出波
        /// <summary>
        /// 导出菜单
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnExportItemClick(object sender, ItemClickEventArgs e)
        {
            // Exports the detail grid under the form's text.
            gcMain.GridControl.ToExcel(SysModel.FormText);
        }

        /// <summary>
        /// 导入Excel功能
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnImportItemClick(object sender, ItemClickEventArgs e)
        {
            // Imports an .xls file as new detail rows. Each grid column is filled from the file
            // column of the same name, id and the primary key are skipped, and columns missing
            // from the file get their default as in AddRowToGridView.
            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Title = "选择导入文件";
            ofd.Filter = "Excel文件(*.xls)|*.xls";
            DialogResult dr = ofd.ShowDialog();
            if (dr == DialogResult.OK)
            {
                string fileName = ofd.FileName;
                // The grid's columns are passed to ToExcelDataTable as a comma-joined list.
                string viewColumns = this.gcMain.GridView.Columns.ToString(',');
                DataTable dt = gcMain.GridView.ToExcelDataTable(fileName, viewColumns, true);
                //表体
                DataTable dtBody = GridExtend.DataSourceTable(this.gcMain.GridControl);
                GridColumnCollection Columns = this.gcMain.GridView.Columns;
                foreach (DataRow item in dt.Rows)
                {
                    DataRow newRow = dtBody.NewRow();
                    foreach (GridColumn columns in Columns)
                    {
                        //主键和ID 列特出处理
                        if ("id".Equals(columns.FieldName) || columns.FieldName.Equals(this.BillModel.PrimaryKey))
                        {
                            continue;
                        }

                        if (item.Table.Columns.Contains(columns.FieldName))
                            newRow[columns.FieldName] = item[columns.FieldName];
                        else
                        {
                            // Each grid column is expected to carry its GridColumnModel in Tag for
                            // this default lookup.
                            GridColumnModel columnModel = columns.Tag as GridColumnModel;
                            string defaultValue = BaseImpl.GetDefaultValue(columnModel.DefaultValue);
                            if (columnModel.DefaultValue.Contains("{#"))
                            {
                                defaultValue = ControlObj.ReplaceParentControlValue(columnModel.DefaultValue);
                            }
                            if (!string.IsNullOrEmpty(defaultValue))
                            {
                                newRow[columns.FieldName] = defaultValue;
                            }
                        }
                    }
                    dtBody.Rows.Add(newRow);
                }
                this.gcMain.GridControl.DataSource = dtBody;
            }

        }

        /// <summary>
        /// 导入Excel功能(更新)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnImportUpdateItemClick(object sender, ItemClickEventArgs e)
        {
        }

        #endregion

        #region 更多工具 OnToolsClick +OnCommonItemClick

        /// <summary>
        /// 常用工具
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnToolsClick(object sender, EventArgs e)
        {            
            // Runs when the tools dropdown is clicked. Each configured operation is enabled or
            // disabled by evaluating its MenuCond against the current bill before the user picks
            // one.
            foreach (BarItemLink link in this.pMenu.ItemLinks)
            {
                DataRow row = link.Item.Tag as DataRow;
                if (row != null)
                {
                    string cond = string.Concat(row["MenuCond"]);
                    string caption = link.Caption;
                    if (!string.IsNullOrEmpty(cond))
                    {
                        try
                        {
                            bool enable = true;

                            // The primary key placeholder is replaced by the bill number on screen
                            // first, so both condition styles can use it.
                            cond = ReplaceHelper.ReplaceParamToValue(cond, "{" + BillModel.PrimaryKey + "}", this.lblOrderNo.Text.Trim());
                            // A condition starting with "@" or "!" is evaluated by
                            // BaseImpl.GetDefaultValue, and the item is enabled only if the result
                            // is "1".
                            if (cond.StartsWith("@") || cond.StartsWith("!"))//以@开始说明按存储过程执行
                            {
                                enable = "1".Equals(BaseImpl.GetDefaultValue(cond));
                            }
                            else
                            {
                                // Otherwise the condition gets the header control values, then the
                                // saved master row if one is loaded, then ReplaceParamToValue with
                                // "0", and the result goes to EvalCond.
                                cond = ControlObj.ReplaceControlValue(cond);
                                if (BillRowItem != null) cond = ReplaceHelper.ReplaceRowParam(BillRowItem, cond);
                                cond = ReplaceHelper.ReplaceParamToValue(cond, "0");

                                enable = ReplaceHelper.EvalCond(cond);
                            }
                            link.Item.Enabled = enable;
                        }
                        catch (Exception ex)
                        {
                            // A failing condition is reported to the user with the menu caption,
                            // and that item's Enabled state stays as it was.
                            MessageUtil.Show("[" + caption + "] " + ResourceKeys.SetRightMenuCondFault);
                            LogHelper.Instance.WriteError(ex);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 右侧具体菜单实现方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnCommonItemClick(object sender, ItemClickEventArgs e)
        {
            // The clicked item's config row, stored by InitializeOper, describes what CommonMenu
            // runs; OnMenuApplyBefore can rewrite its parameters first.
            DataRow dr = e.Item.Tag as DataRow;

            CommonMenu commonMenu = new CommonMenu(SysModel, ControlObj);
            commonMenu.ApplyBefore += OnMenuApplyBefore;
            commonMenu.Apply(dr);
        }

        /// <summary>
        /// 菜单执行之前的动作
        /// </summary>
        /// <param name="e"></param>
        protected void OnMenuApplyBefore(ApplyArgs e)
        {
            // Rewrites each menu parameter so that placeholders naming the primary key, compared
            // case-insensitively, carry the current bill number. For PrimaryKey "billNo" and
            // number B001, "exec p {billNo},{qty}" becomes "exec p B001,{qty}".
            string[] result = new string[e.MemuModel.ParamList.Count];
            for (int i = 0; i < e.MemuModel.ParamList.Count; i++)
            {
                string menuParam = e.MemuModel.ParamList[i];
                List<string> fields = ReplaceHelper.GetParamFields(menuParam);

                foreach (string field in fields)
                {
                    // Other placeholders are replaced by themselves, so they are left for later
                    // substitution.
                    string fieldValue = BillModel.PrimaryKey.Equals(field.Replace("{", "").Replace("}", "").ToLower(), StringComparison.OrdinalIgnoreCase) ? this.lblOrderNo.Text.Trim() : field;

                    menuParam = menuParam.Replace(field, fieldValue);
                }
                result[i] = menuParam;
            }

            // The rewritten list replaces the original before CommonMenu applies it.
            e.MemuModel.ParamList = result.ToList();
        }
        #endregion

        #region 打印机表件 GetPrintOtherParam +OnPrintItemClick + OnReportPrintAfter

        /// <summary>
        /// 获取单据打印的其它参数
        /// </summary>
        protected void GetPrintOtherParam()
        {
            // PrintSql may start with a print-mode block: "<<M01;5>>select ..." gives
            // _printModeCond "M01;5" and mMainPrintSql "select ...". The split stops at the first
            // ">>", so any later ones stay in the SQL.
            if(!string.IsNullOrEmpty(this.BillModel.PrintSql) && this.BillModel.PrintSql.Contains("<<"))
            {
                string[] othersqls = this.BillModel.PrintSql.Split(new string[] { ">>" }, 2, StringSplitOptions.None);
                this.mMainPrintSql = othersqls[1];
                this._printModeCond = othersqls[0].Replace("<<", "");
            }

            // Requires a ';' after at least one character. The part before it is a module code,
            // and the part after it becomes slot 3.
            if (!string.IsNullOrEmpty(this._printModeCond) && this._printModeCond.IndexOf(';') > 0)
            {
                string[] modParams = this._printModeCond.Split(';');
                DataRow drModel = AttachImpl.GetSystemModule(modParams[0]);
                // The print record table and its column prefix come from the module named in the
                // condition.
                string tableName = string.Concat(drModel["TableName"]);
                string modType = string.Concat(drModel["modType"]);
                string columnPrefix = BaseImpl.GetColumnPrefix(tableName);
                // modType "1" uses the module's base primary key, and other types use the prefix
                // plus "billdocument_id"; for prefix "p_" that is "p_billdocument_id".
                string primaryField = modType == "1" ? BaseImpl.GetBasePrimaryKey(modParams[0]) : columnPrefix + "billdocument_id";
                // Slots 3 and 5 are provisional: OnPrintItemClick overwrites them with the printed
                // bill's key and the filled main SQL before the print record is saved.
                this._printSaveParams = new List<string>()
                {
                    tableName,
                    columnPrefix, 
                    primaryField,
                    modParams[1],
                    modParams[0],
                    this.mMainPrintSql
                };
                // _isExcPrint becomes true when the module's print type, or for type 2 the audit
                // property's bill print type, equals 3. FastReportPrint receives this flag.
                switch (modType)
                {
                    case "1":
                        ModuleModel moduleModel = new ModuleModel(MainImpl.GetSystemdllTab(modParams[0]));
                        if (moduleModel != null) this._isExcPrint = moduleModel.PrintType == 3;
                        break;
                    case "2":
                        BaseAccraditationModel accraditationModel = new BaseAccraditationModel(BillAuditImpl.GetPubAuditProperty(modParams[0]));
                        if (accraditationModel != null) this._isExcPrint = accraditationModel.BillPrintType == 3;
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// 单据打印
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void OnPrintItemClick(object sender, ItemClickEventArgs e)
        {
            // The Tag holds the template file name from the print menu.
            string fileName = e.Item.Tag + "";
            string filePath = PubUtil.PrintFileAbsolutelyPath;

            // File.Exists is checked on PubUtil.PrintFileAbsolutelyPath; if the check fails,
            // nothing prints.
            if (!File.Exists(filePath))
            {
                MessageUtil.Show(ResourceKeys.NotFoundPrintFile);
                return;
            }

            // An unsaved bill cannot be printed. The user may save it first, and printing
            // continues only if that save succeeds.
            bool isSaved = this.BillModel.SaveState;
            if (!isSaved)
            {
                if (MessageUtil.Show(ResourceKeys.BillNotSavedAndNotPrint, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    isSaved = BillSave();
            }

            if (isSaved)
            {
                try
                {
                    // The master row is read again by the shown number, so printing uses stored
                    // values rather than unsaved edits.
                    DataRow rowItem = BaseImpl.GetDataRowResult(
                        string.Format("select * from {0} where {1}='{2}'",
                        BillModel.MasterTable,
                        BillModel.PrimaryKey,
                        this.lblOrderNo.Text));

                    if (rowItem == null)
                    {
                        MessageUtil.Show(ResourceKeys.DataNotFount);
                        return;
                    }

                    // PrintCond is checked against the stored row before any SQL is prepared.
                    if (!ReplaceHelper.ReplaceRowParamCond(rowItem, BillModel.PrintCond))
                    {
                        MessageUtil.Show(ResourceKeys.DisSatisfyPrintCond);
                        return;
                    }

                    // All three print SQLs are filled with the stored row's values.
                    string strSql = ReplaceHelper.ReplaceRowParam(rowItem, BillModel.PrintSql);
                    string strSql1 = ReplaceHelper.ReplaceRowParam(rowItem, BillModel.PrintSql1);
                    string strSql2 = ReplaceHelper.ReplaceRowParam(rowItem, BillModel.PrintSql2);
                    // File names containing PrintUtil.TemplateFlag print through FastReport; other
                    // files go to the DLL-based loader with the plain SQLs.
                    if (fileName.Contains(PrintUtil.TemplateFlag))
                    {
                        string strPrintMainSql = string.Empty;  //打印标记

                        #region 设置FastReport 打印参数及调用方法
                        // The FastReport parameters are PrintSql2 split at ';', plus PrintSql1 and
                        // the filled main print SQL when a print mode exists. For example, "s1;s2"
                        // with a mode yields four entries.
                        List<string> paramLst = strSql2.Split(';').ToList();
                        if (this._printSaveParams != null && this._printSaveParams.Count > 0)
                        {
                            this._printSaveParams[5] = strPrintMainSql = ReplaceHelper.ReplaceRowParam(rowItem, this.mMainPrintSql);
                            // The print record key is the row's value in the configured primary
                            // field when that column exists, and otherwise the bill's primary key.
                            this._printSaveParams[3] = rowItem.Table.Columns.Contains(this._printSaveParams[2] ?? "") ? string.Concat(rowItem[this._printSaveParams[2]]) : string.Concat(rowItem[this.BillModel.PrimaryKey]);
                            paramLst.Add(strSql1);
                            paramLst.Add(strPrintMainSql);
                        }
                        // Detaching and then attaching keeps a single OnReportPrintAfter
                        // subscription on this static event across repeated prints.
                        PrintUtil.OnAfterPrint -= this.OnReportPrintAfter;
                        PrintUtil.OnAfterPrint += this.OnReportPrintAfter;
                        PrintUtil.FastReportPrint(paramLst, fileName, this._isExcPrint);
                        #endregion
                    }
                    else
                    {
                        DelphiHelper.LoadDelphiDll(filePath, filePath, fileName, strSql, strSql1, BillModel.PrintFileType, strSql2);
                    }
                }
                catch (Exception ex)
                {
                    // Errors show their message and stack trace and are written to both logs.
                    MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
                    LogUtil.WriteError(ResourceKeys.BillModule + "打印模板错误", ex);
                    LogHelper.Instance.WriteError(ex);
                }
            }
        }

        /// <summary>
        /// FastReport 打印成功后保存打印纪录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportPrintAfter(object sender, EventArgs e)
        {
            // Without a print mode there is no record to save.
            if (this._printSaveParams == null) return;
            // Saves the print record from slots 0 to 4: table, prefix, key field, key value and
            // print module.
            int retCode = BaseModuleImpl.SavePrintRecord(this._printSaveParams[0], this._printSaveParams[1], this._printSaveParams[2], this._printSaveParams[3], this._printSaveParams[4]);
        }
        #endregion

        #region 刷新右键数据 OnRefreshBillSource
        /// <summary>
        /// 刷新选择的单据源头数据
        /// </summary>
        private void RefreshSelectedSource()
        {
            // Repeats the last search of the selected source, skipping sources without a grid,
            // such as trees.
            XtraTabPage xtp = this.xtc_left_container.SelectedTabPage;
            // With no left panel (PanelWidth 0) the bill has no source tabs to refresh.
            if (xtp == null) return;
            BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
            if (unionModel.GridControlObj != null) RefreshSource(unionModel);
        }

        /// <summary>
        /// 刷新焦点右方数据源头数据
        /// </summary>
        private void RefreshSource(BillSourceUnionModel unionModel = null)
        {
            // There is nothing to rerun when the source has no search control.
            if (unionModel == null || unionModel.SearchObj == null)
               return;
            unionModel.SearchObj.SearchLastGrid();
        }

        /// <summary>
        /// 当刷新单据源头按钮点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnRefreshBillSource(object sender, EventArgs e)
        {
            // Reloads the selected source from scratch when the header asks for it; master-record
            // sources (type 2) are left alone.
            XtraTabPage xtp = this.xtc_left_container.SelectedTabPage;
            if (xtp == null) return;
            BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
            if (unionModel.ModelObj.SourceType != 2)
            {
                // User info placeholders are filled and '#' marks removed before the search values
                // and header values are applied.
                string sqlSource = ReplaceHelper.ReplaceUserInfo(unionModel.ModelObj.SourceSql);
                sqlSource = sqlSource.Replace("#", "");

                if (unionModel.SearchObj != null)
                {
                    sqlSource = ControlObj.ReplaceControlValue(unionModel.SearchObj.SetSearchSqlValue(sqlSource, true, true));
                }

                if (unionModel.GridControlObj != null)
                {
                    // A grid source is reloaded, and its detail grid follows.
                    unionModel.GridControlObj.gridControl.DataSource = BaseImpl.GetDataTableResult(sqlSource);
                    RefreshSourceDetail(unionModel);
                }

                // A tree source reloads only its detail grid, keyed by the selected node's Name.
                if (unionModel.TreeViewObj != null && unionModel.TreeViewObj.TreeView.SelectedNode != null)
                {
                    sqlSource = ReplaceHelper.ReplaceUserInfo(ReplaceHelper.ReplaceWhereCond(unionModel.ModelObj.DetailSql));
                    sqlSource = sqlSource.Replace("#", "");

                    sqlSource = ControlObj.ReplaceControlValue(sqlSource);
                    sqlSource = ReplaceHelper.ReplaceParamToValue(sqlSource, unionModel.TreeViewObj.TreeView.SelectedNode.Name);
                    unionModel.GridDetailControlObj.GridControl.DataSource = BaseImpl.GetDataTableResult(sqlSource);
                }
            }
        }

        #region 右键新增下级明细
        /// <summary>
        /// 刷新右侧详细主数据
        /// </summary>
        /// <param name="unionModel"></param>
        private void RefreshSourceDetail(BillSourceUnionModel unionModel)
        {
            // Reloads a source's detail grid from its current selection; for types 2 and 3, the
            // selection can also load that bill into the header.
            if (unionModel == null) return;
            // Tree sources combine the selected node, the checked nodes and the search panel.
            // Field "name", text "ab" and checked values "3,5," give "... and SpeciesNo in (3,5)"
            // plus " and (name like '%ab%' or dbo.P_getpy(name) like '%ab%')".
            if (unionModel.ModelObj.SourceType == 1)
            {
                string fieldValue = lceCombobox.EditValue;
                string searchValue = this.textEdit1.Text.Trim();
                string checkValues = unionModel.TreeViewObj.GetCheckValues();
                string detailSql = ReplaceHelper.ReplaceParamToValue(ReplaceHelper.ReplaceUserInfo(unionModel.ModelObj.DetailSql), unionModel.TreeViewObj.GetSelectNodeValue());
                if (!string.IsNullOrEmpty(checkValues)) checkValues = " and SpeciesNo in (" + checkValues.TrimEnd(',') + ")";
                // Single quotes in the search text are doubled, and an empty text produces '%%',
                // which matches every non-null value.
                detailSql = string.Format("select * from ({0}) temp where 1=1 ", ReplaceHelper.ReplaceWhereCond(detailSql) + checkValues) + string.Format(" and ({0} like '%{1}%' or dbo.P_getpy({0}) like '%{1}%')", fieldValue, searchValue.Trim().Replace("'", "''"));
                try
                {
                    // The wait form is hidden in finally even when the query fails.
                    WaitForm.ShowForm();
                    unionModel.GridDetailControlObj.GridControl.DataSource = BaseImpl.GetDataTableResult(detailSql);
                }
                catch (Exception ex)
                {
                    MessageUtil.Show(ex);
                    LogHelper.Instance.WriteError(ex);
                    LogUtil.WriteError(this.BillModel.TypeName + "模块刷新树加载明细出错！", ex);
                }
                finally
                {
                    WaitForm.HideForm();
                }
            }
            else
            {
                try
                {
                    WaitForm.ShowForm();
                    // Type 3 reads the tree grid's focused node; with no node, the detail grid is
                    // emptied.
                    if (unionModel.ModelObj.SourceType == 3)
                    {
                        TreeListNode node = unionModel.TreeGridControlObj.TreeListObj.FocusedNode;
                        unionModel.GridDetailControlObj.GridControl.DataSource = node == null ? new DataTable() : BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceNodeParam(node, unionModel.ModelObj.DetailSql));
                        // While a search runs, _isLoadRightControlValue is false, so focus changes
                        // during the search do not reload the header.
                        if (_isLoadRightControlValue)
                        {
                            // With no node, MasterSql's primary-key placeholder takes the current
                            // bill number, which reloads the bill already on screen.
                            string strMasterSql = node == null ? BillModel.MasterSql.Replace("{" + BillModel.PrimaryKey + "}", this.lblOrderNo.Text) : ReplaceHelper.ReplaceNodeParam(node, BillModel.MasterSql);
                            SetBillStatus(BaseImpl.GetDataRowResult(strMasterSql));
                        }
                    }
                    else
                    {
                        DataRow drChoose = unionModel.GridControlObj.GridView.GetFocusedDataRow();
                        unionModel.GridDetailControlObj.GridControl.DataSource = drChoose == null ? new DataTable() : BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(drChoose, unionModel.ModelObj.DetailSql));
                        // Among flat grids, only master-record sources (type 2) reload the header
                        // from the focused row.
                        if (unionModel.ModelObj.SourceType == 2 && _isLoadRightControlValue)
                        {
                            string strMasterSql = drChoose == null ? BillModel.MasterSql.Replace("{" + BillModel.PrimaryKey + "}", this.lblOrderNo.Text) : ReplaceHelper.ReplaceRowParam(drChoose, BillModel.MasterSql);
                            SetBillStatus(BaseImpl.GetDataRowResult(strMasterSql));
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageUtil.Show(ex);
                    LogHelper.Instance.WriteError(ex);
                    LogUtil.WriteError(this.BillModel.TypeName + "模块加载明细出错！", ex);
                }
                finally
                {
                    WaitForm.HideForm();
                }
            }
        }
        #endregion
        #endregion

        #region 对右单据源头进行增删操作
        /// <summary>
        /// 保存成功刷新所有单据源头
        /// </summary>
        private void SaveRefreshSource()
        {
            // After a save, sources marked with SaveRefreshFlag rerun their search and detail
            // query so their lists reflect the save.
            foreach (XtraTabPage item in this.xtc_left_container.TabPages)
            {
                BillSourceUnionModel unionModel = item.Tag as BillSourceUnionModel;
                if (unionModel != null && unionModel.GridControlObj != null && unionModel.ModelObj.SaveRefreshFlag)
                {
                    RefreshSource(unionModel);
                    RefreshSourceDetail(unionModel);
                }
            }
        }

        #region 右键添加详细数据
        /// <summary>
        /// 新增行到GridView里面
        /// </summary>
        /// <param name="rowItem"></param>
        private void AddRowToGridView(DataRow rowItem)
        {
            // Adds one source row to the detail grid: matching columns are copied, others get
            // defaults, and after an allocation the amount already assigned is subtracted. The
            // double-click, drag, quick-input, BOM and prefill paths all go through here.
            GridColumnCollection gcColumns = gcMain.GridView.Columns;
            DataTable dt = gcMain.GridControl.DataSource as DataTable;
            dt = dt.TrimDeleteRows();

            // Adds the marker column that GetDetailRecord leaves out of the insert.
            if (!dt.Columns.Contains(ERPInfo.Instance.isAddRows))
            {
                dt.Columns.Add(ERPInfo.Instance.isAddRows);
            }
            // With DetailDoubleClickTip "1", adding a product already in the grid needs
            // confirmation. The grid is searched under four spellings of the ProductId column.
            if (BillModel.DetailDoubleClickTip == "1")//一次不允许加载重复的产品id
            {
                if (gcMain.GridView.Columns["ProductId"] != null && rowItem.Table.Columns.Contains("ProductId"))
                {
                    GridView gridView = gcMain.GridView;

                    // DataRow column lookup falls back to a case-insensitive match, so each index
                    // reads the same ProductId value. The non-short-circuit | operator runs all
                    // four searches.
                    bool isRepeat = gridView.LocateByValue("ProductId", rowItem["ProductId"]) >= 0 |
                     gridView.LocateByValue("productId", rowItem["ProductId"]) >= 0 |
                     gridView.LocateByValue("productid", rowItem["productid"]) >= 0 |
                     gridView.LocateByValue("Productid", rowItem["Productid"]) >= 0;
                    if (isRepeat)
                    {
                        DialogResult dr = MessageUtil.Show(ResourceKeys.ProductIsRepet, MessageBoxButtons.YesNo);
                        if (dr != DialogResult.Yes)
                            return;
                    }
                }
            }

            DataRow newRow = dt.NewRow();
            int focusRowHandle = gcMain.GridView.FocusedRowHandle;

            // When focus is not on the last visible row, the new row is inserted at the focused
            // position, so with focus on handle 2 of 5 it becomes row 2. On the last row, it is
            // appended instead.
            bool isLastRow = gcMain.GridView.IsLastVisibleRow;
            if (!isLastRow)
            {
                dt.Rows.InsertAt(newRow, focusRowHandle);
                gcMain.GridView.ClearSelection();
                gcMain.GridView.SelectRowHandler(focusRowHandle);
            }
            else
            {
                dt.Rows.Add(newRow);
                gcMain.GridView.ClearSelection();
                gcMain.GridView.SelectRowHandler(dt.Rows.Count - 1);
            }

            // Each column is filled independently; a failure is logged under its field name and
            // the remaining columns still fill.
            foreach (GridColumn gc in gcColumns)
            {
                try
                {
                    if (rowItem.Table.Columns.Contains(gc.FieldName))
                    {
                        newRow[gc.FieldName] = rowItem[gc.FieldName];
                        // Values are set on the data row and also through the view on the focused
                        // row.
                        gcMain.GridView.SetFocusedRowCellValue(gc, rowItem[gc.FieldName]);
                    }
                    else
                    {

                        GridColumnModel columnModel = gc.Tag as GridColumnModel;
                        string defaultValue = BaseImpl.GetDefaultValue(columnModel.DefaultValue);
                      
                        // Uses the same default rules as InitNewRowMethod, except that defaults
                        // containing "{ROW" are also written here.
                        if (columnModel.DefaultValue.Contains("{#")) 
                        {
                            defaultValue = ControlObj.ReplaceParentControlValue(columnModel.DefaultValue);
                            if (!string.IsNullOrEmpty(defaultValue))
                            {
                                newRow[gc.FieldName] = defaultValue;
                                gcMain.GridView.SetFocusedRowCellValue(gc, defaultValue);
                            }
                        }
                        else if (!string.IsNullOrEmpty(columnModel.DefaultValue)) {
                            newRow[gc.FieldName] = defaultValue;
                            gcMain.GridView.SetFocusedRowCellValue(gc, defaultValue);
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                    LogUtil.WriteError(gc.FieldName + "添加出错！", ex);
                }
            }
  
            // After an append, the selection moves to the handle after the previously focused one.
            if (isLastRow)
            {
                gcMain.GridView.ClearSelection();
                gcMain.GridView.SelectRowHandler(focusRowHandle + 1);
            }

            // After a btnFP allocation, NumberMc names the amount column and mRecordPrimaryField
            // the record key. Each existing row for the same product that has a record key has its
            // amount subtracted. Adding 10 when rows hold 4 and 6 leaves 6 and then 0, and at 0
            // the new row is removed with a message.
            if (!string.IsNullOrEmpty(NumberMc) && dt.Columns.Contains(mRecordPrimaryField))
            {
                DataRow[] selectRows= dt.Rows.Cast<DataRow>().Where(x => string.Concat(newRow[BillModel.DetailPreFix+"ProductId"]).Equals(string.Concat( x[BillModel.DetailPreFix + "ProductId"])) && !string.IsNullOrEmpty(string.Concat( x[mRecordPrimaryField]))).ToArray();
                foreach (DataRow item in selectRows)
                {
                    if (newRow != null)
                    {
                        newRow[NumberMc] = Convert.ToDouble(newRow[NumberMc]) - Convert.ToDouble(item[NumberMc]);
                    }
                    // The cell-changed handler is invoked for the amount column so the grid
                    // control processes the new amount.
                    gcMain.OnGridViewCellValueChanged(gcMain, new DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs(focusRowHandle + 1, gcMain.GridView.Columns[NumberMc], string.Concat(newRow[NumberMc])));
                    gcMain.GridView.UpdateCurrentRow();
                    gcMain.GridView.ShowEditor();
                    if (Convert.ToDouble(string.Concat(newRow[NumberMc])) == 0)
                    {
                        dt.Rows.Remove(newRow);
                        MessageUtil.Show("数量已分配完毕!无需再进行拖拽！");
                    }

                }
            }
            // Rows are ordered again after every addition.
            dt.OrderBy(BillModel.DetailOrderField);
            gcMain.GridView.UpdateCurrentRow();
            gcMain.GridView.ShowEditor();
        }

        /// <summary>
        /// 物料批量存在物料BOM处理
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="unionModel"></param>
        private void AddRowToGridViewByBom(DataRow rowItem, BillSourceUnionModel unionModel, ref bool onlyPopup)
        {
            // Expands a source row into its BOM. LoadBom 1 adds every BOM row. LoadBom 2 lets the
            // user pick rows in FrmBomSelect, unless onlyPopup is already true or the BOM is
            // empty, in which case all rows are added. Other values add nothing.
            if (!string.IsNullOrEmpty(unionModel.ModelObj.BomSql))
            {
                string bomSql = unionModel.ModelObj.BomSql;
                if (unionModel.ModelObj.LoadBom == 1)
                {
                    DataTable dt = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(rowItem, bomSql));
                    foreach (DataRow drBom in dt.Rows)
                    {
                        AddRowToGridView(drBom);
                    }
                }
                else if (unionModel.ModelObj.LoadBom == 2)
                {
                    DataTable dt = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(rowItem, bomSql));
                    if (!onlyPopup && dt.Rows.Count > 0)
                    {
                        FrmBomSelect childForm = new FrmBomSelect();
                        childForm.Caption = unionModel.ModelObj.BomCaption;
                        childForm.GridColumns = unionModel.GridDetailControlObj.GridView.Columns;
                        childForm.BomDataTable = dt;
                        DialogResult dias = childForm.ShowDialog();
                        // onlyPopup is a ref shared by the caller's loop, so the dialog's choice
                        // carries over to the following source rows in the same batch.
                        onlyPopup = childForm.OnlyPopup;
                        if (dias == DialogResult.OK && childForm.SelectBomRows != null && childForm.SelectBomRows.Length > 0)
                        {
                            foreach (DataRow drBom in childForm.SelectBomRows)
                            {
                                AddRowToGridView(drBom);
                            }
                        }
                    }
                    else
                    {
                        foreach (DataRow drBom in dt.Rows)
                        {
                            AddRowToGridView(drBom);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds rows from the selected source tab, checking each with ValidateDetailCond and
        /// expanding its BOM; onlyPopup starts as false for each call.
        /// </summary>
        private void AddMultiRowToGridView(DataRow[] rowItems)
        {
            bool onlyPopup = false;
            XtraTabPage xtp = this.xtc_left_container.SelectedTabPage;
            BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
            if (unionModel != null)
            {
                bool isTipMessage = true;
                for (int i = 0; i < rowItems.Length; i++)
                {
                    DataRow rowItem = rowItems[i];
                    if(ValidateDetailCond(rowItem,unionModel))
                    {
                        AddRowToGridView(rowItem);
                        AddRowToGridViewByBom(rowItem, unionModel, ref onlyPopup);
                    }
                    else
                    {
                        // Rows that fail the condition are skipped, and DetailEnableMsg is shown
                        // once per call, not once per row.
                        if(isTipMessage)
                        {
                            isTipMessage = false;
                            if (!string.IsNullOrEmpty(unionModel.ModelObj.DetailEnableMsg))
                            {
                                // A message starting with "select" or "exec", compared
                                // case-insensitively, is run as SQL and its result shown; any
                                // other text is shown as it is.
                                if (unionModel.ModelObj.DetailEnableMsg.StartsWith("select",StringComparison.OrdinalIgnoreCase) || unionModel.ModelObj.DetailEnableMsg.StartsWith("exec",StringComparison.OrdinalIgnoreCase))
                                {
                                    MessageUtil.Show(BaseImpl.GetResult(unionModel.ModelObj.DetailEnableMsg) + "");
                                }
                                else {
                                    MessageUtil.Show(unionModel.ModelObj.DetailEnableMsg);
                                }
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// 添加多条行到GridView
        /// </summary>
        /// <param name="table"></param>
        private void AddMultiRowToGridView(DataTable table, BillSourceUnionModel unionModel = null)
        {
            // DataTable variant without BOM expansion. With no source model, every row is added
            // without a condition check.
            if (table == null) return;
            foreach (DataRow rowItem in table.Rows)
            {
                if (unionModel == null)
                {
                    AddRowToGridView(rowItem);
                }
                else
                {
                    if (ValidateDetailCond(rowItem, unionModel))
                    {
                        AddRowToGridView(rowItem);
                    }
                }

                // Application.DoEvents processes pending window messages between rows, so the
                // screen repaints during long additions.
                Application.DoEvents();
            }
        }

        /// <summary>
        /// 验证是否超过多少行等条件
        /// </summary>
        /// <returns></returns>
        private bool CanAddDetailRow()
        {
            // Adding rows while the grid has a find or filter text needs confirmation; Yes clears
            // the find text and allows the add.
            if (!string.IsNullOrEmpty(this.gcMain.GridView.FindFilterText.Trim())
                || !string.IsNullOrEmpty(this.gcMain.GridView.FilterPanelText.Trim()))
            {
                if (MessageUtil.Show(ResourceKeys.GridViewSearching, MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    this.gcMain.GridView.FindFilterText = "";
                    return true;
                }
                else return false;
            }
            else
            {
                //去除所有的排序的条件
                if (gcMain.GridView.HasSortColumn())
                {
                    // Without filters, any sort is cleared so that row handles line up with table
                    // order for AddRowToGridView's insert position.
                    gcMain.GridView.Columns.ClearAllSort();
                }
                // A bill whose watermark text marks it as finally audited takes no new detail
                // rows.
                if(string.Concat( _waterMark.Text).Contains("已终审"))
                {
                    MessageUtil.Show(ResourceKeys.AddBillDetailed);
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// 按源头条件验证添加
        /// </summary>
        /// <param name="rowItem"></param>
        /// <param name="unionModel"></param>
        /// <returns></returns>
        private bool ValidateDetailCond(DataRow rowItem, BillSourceUnionModel unionModel)
        {
            // Fills DetailEnableCond with the source row's values, then fills {#field}
            // placeholders with header control values, and evaluates the result. For example,
            // "{qty}<={#maxqty}" with qty 5 and a header value of 8 becomes "5<=8". Any exception
            // leaves the result false, so the row is refused.
            bool result = false;
            #region 控制表头上的条件限制
            try
            {
                string cond = ReplaceHelper.ReplaceRowParam(rowItem, unionModel.ModelObj.DetailEnableCond);
                if (cond.Contains("#"))
                {
                    List<string> paramFields = ReplaceHelper.GetParamFields(cond);
                    foreach (string field in paramFields)
                    {
                        string fieldValue = ControlObj.GetControlValue(field.Replace("{#", "").Replace("}", ""));
                        cond = cond.Replace(field, fieldValue);
                    }
                }
                result = ReplaceHelper.EvalCond(cond);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteLog(ex.StackTrace);
                LogUtil.WriteError("验证多条添加条件出错!", ex);
            }
            #endregion
            return result;
        }
        #endregion

        #region 右键源头增及删主表数据
        /// <summary>
        /// 源头右键动作具体实现方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridControlRightCallback(object sender, EventArgs e)
        {
            // After a right-menu action on a source grid, the source is searched again. For a
            // master-record source (type 2), the header reloads from the focused row's bill, or is
            // reset when the grid is empty.
            RefreshSelectedSource();
            XtraTabPage xtp = this.xtc_left_container.SelectedTabPage;
            BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
            if (unionModel.ModelObj.SourceType == 2 && _isLoadRightControlValue)
            {
                DataRow drChoose = null;
                if (GridExtend.DataRowCount(unionModel.GridControlObj) > 0)
                {
                    DataRow rowItem = unionModel.GridControlObj.GridView.GetFocusedDataRow();
                    drChoose = BaseImpl.GetDataRowResult(ReplaceHelper.ReplaceRowParam(rowItem, BillModel.MasterSql));
                }
                SetBillStatus(drChoose);
                if (drChoose == null)
                {
                    ControlObj.ResetControlValue();
                }
            }
        }

        /// <summary>
        /// 取得单据源头操作者
        /// </summary>
        /// <returns></returns>
        private BillSourceUnionModel GetBillSourceManager()
        {
            // Returns the first tab whose source is type 2, or null when there is none;
            // RefreshSource accepts null.
            foreach (XtraTabPage item in this.xtc_left_container.TabPages)
            {
                BillSourceUnionModel unionModel = item.Tag as BillSourceUnionModel;
                if (unionModel.ModelObj.SourceType == 2) return unionModel;
            }
            return null;
        }
        #endregion
        #endregion

        #region 对底部详细进行增删改操作

        /// <summary>
        /// 获取附属信息
        /// </summary>
        /// <returns></returns>
        private List<GridDetailModel> GetAttachTabs()
        {
            // Attachment tabs are those with orderid below 0 for this module, and each one gets
            // its bottom column definitions.
            List<GridDetailModel> result = new List<GridDetailModel>();
            DataTable dt = BaseAuditImpl.GetAttachTabs(SysModel.ModuleCode, "100", " and orderid < 0 ");

            foreach (DataRow row in dt.Rows)
            {
                DataTable dtBottom = BaseAuditImpl.GetBottomBasicInformation(string.Concat(row["formKey"]));
                result.Add(new GridDetailModel(row, dtBottom, GridCustomColumnStruct.BillSourceDetailAttachGridView,false));
            }
            return result;
        }
        #endregion

        #region 保存方法 BillSave
        /// <summary>
        /// 获取添加做做的记录
        /// </summary>
        /// <param name="parmaryValue">单据主键：多个值时为快捷录入方式，会重置parmaryValue的值</param>
        /// <returns></returns>
        private string GetAddRecord(ref string parmaryValue)
        {
            // With NewVer 0, the number is fetched again. If it differs from the one shown, the
            // user may take the new one; declining returns an empty string, which BillSave treats
            // as a cancel.
            string strNo = string.Empty;
            if (this.BillModel.NewVer == 0)//新单据为1就表示 新片启用新的单号规则
            {
                strNo = BillImpl.GetBillNo(BillModel.BillSeq);

                if (!parmaryValue.Equals(strNo))
                {
                    if (MessageUtil.Show(ResourceKeys.BillRecordRepeat, MessageBoxButtons.YesNo) == DialogResult.No)
                    {
                        return string.Empty;
                    }
                    this.lblOrderNo.Text = strNo;
                    // parmaryValue is passed by ref, so BillSave's detail rows also use the
                    // replaced number.
                    parmaryValue = strNo;
                }
            }

            StringBuilder sbColumns = new StringBuilder();
            StringBuilder sbValues = new StringBuilder();
            string controlValue = string.Empty;
            // Builds the insert from the saved header controls. The primary key and red flag are
            // appended afterwards, and page-number controls (types 99 and 100) are skipped.
            foreach (ControlModel item in ControlObj.ControlModels)
            {
                //控件类型99/100 为打印第几页/共几页的控件,无需记录到单据中
                if (!item.IsSave || item.FieldName.Equals(BillModel.PrimaryKey, StringComparison.OrdinalIgnoreCase)
                    || item.FieldName.Equals(BillModel.RtagidKey, StringComparison.OrdinalIgnoreCase)
                    || item.FieldType == 99 || item.FieldType == 100)
                {
                    continue;
                }
                controlValue = ControlObj.GetControlValue(item);
                // A value of "****" leaves the column out of the insert.
                if (controlValue == "****")
                {
                    continue;
                }
                sbColumns.Append(item.FieldName + ",");
                // Non-empty values are quoted with single quotes doubled, so it's becomes
                // 'it''s',. Empty values take ControlObj.GetNullValue instead.
                sbValues.Append(string.IsNullOrEmpty(controlValue) ? ControlObj.GetNullValue(item) : string.Format("'{0}',", controlValue.Replace("'", "''")));
            }
            //补上主主键ID
            sbColumns.Append(BillModel.PrimaryKey);
            sbValues.Append("'" + parmaryValue + "'");

            //红蓝字状态
            sbColumns.Append("," + BillModel.RtagidKey);
            sbValues.Append(",'" + (this.rdRed.Checked ? 1 : 0) + "'");

            // For columns a and b with values x and y, number B001 and a blue bill, this gives
            // insert into T(a,b,pk,flag) values ('x','y','B001','0'), using the configured key and
            // flag column names.
            return string.Format("insert into {0}({1}) values ({2})", BillModel.MasterTable, sbColumns.ToString().TrimEnd(','), sbValues.ToString().TrimEnd(','));
        }

        /// <summary>
        /// 获取修改的记录
        /// </summary>
        /// <param name="parmaryValue"></param>
        /// <returns></returns>
        private string GetUpdateRecord(string parmaryValue)
        {
            // Builds the update from the saved header controls that exist on screen. The red flag
            // is left out because the radios are locked once a bill is saved, and the row is
            // matched on the bill number.
            StringBuilder sb = new StringBuilder();
            foreach (ControlModel item in ControlObj.ControlModels)
            {
                //控件类型99/100 为打印第几页/共几页的控件,无需记录到单据中
                if (!item.IsSave || item.FieldName.Equals(BillModel.RtagidKey, StringComparison.OrdinalIgnoreCase)
                    || item.FieldType == 99 || item.FieldType == 100)
                {
                    continue;
                }

                BaseUserControl control = ControlObj.FindControl(item);
                if (control != null)
                {
                    string controlValue = ControlObj.GetControlValue(item);
                    if (controlValue == "****")
                    {
                        continue;
                    }
                    sb.Append((string.IsNullOrEmpty(controlValue) ? string.Format("{0}={1}", item.FieldName, ControlObj.GetNullValue(item)) : string.Format("{0}='{1}',", item.FieldName, controlValue.Replace("'", "''"))));
                }
            }
            // With a=x and b=y, this yields update T set a='x',b='y' where pk='B001'.
            return string.Format("update {0} set {1} where {2}='{3}'", BillModel.MasterTable, sb.ToString().TrimEnd(','), BillModel.PrimaryKey, parmaryValue);
        }

        /// <summary>
        /// 获取明细的插入语句
        /// </summary>
        /// <param name="guid"></param>
        /// <param name="billNo"></param>
        /// <returns></returns>
        private StringBuilder GetDetailRecord(string guid, string billNo)
        {
            // Builds one insert per kept grid row into the detail table's "_temp" twin. Each row
            // is tagged with this save's GUID in sysstr, so all rows of one save share a single
            // marker.
            StringBuilder sb = new StringBuilder();

            DataTable dt = gcMain.GridControl.DataSourceTable().TrimDeleteRows();
            if (dt.Rows.Count > 0)
            {
                foreach (DataRow row in dt.Rows)
                {
                    StringBuilder sbColumns = new StringBuilder();
                    StringBuilder sbValues = new StringBuilder();
                    sbColumns.Append("sysstr,");
                    sbValues.Append("'" + guid + "',");
                    foreach (DataColumn column in dt.Columns)
                    {
                        // The allocation helper columns (guid and record key) and the added-row
                        // marker are not stored.
                        if (column.ColumnName.Equals(guidField) || column.ColumnName.Equals(mRecordPrimaryField) || column.ColumnName.Equals(ERPInfo.Instance.isAddRows))
                        {
                            continue;
                        }
                        sbColumns.Append(column.ColumnName + ",");

                        string dt1=string.Concat(row[column]);
                        // The detail key column takes the bill number being saved, whatever the
                        // row holds.
                        if (column.ColumnName.Equals(BillModel.PrimaryDetailKey, StringComparison.OrdinalIgnoreCase)) dt1 = billNo;
                        if (!string.IsNullOrWhiteSpace(dt1))
                        {
                            // Dates are written as 'yyyy-MM-dd HH:mm:ss', and other values are
                            // quoted with single quotes doubled.
                            sbValues.Append(column.DataType == typeof(System.DateTime) ? "'" + Convert.ToDateTime(dt1).ToString("yyyy-MM-dd HH:mm:ss") + "'," : "'" + dt1.Replace("'", "''") + "',");
                        }
                        else
                        {
                            // Blank numeric cells become 0, blank dates become NULL, and other
                            // blanks become an empty string.
                            if (column.DataType == typeof(decimal) || column.DataType == typeof(double) || column.DataType == typeof(short) || column.DataType == typeof(int) || column.DataType == typeof(long))
                                sbValues.Append("0,");
                            else if (column.DataType == typeof(System.DateTime))
                                sbValues.Append("NULL,");
                            else sbValues.Append("'',");
                        }
                    }
                    // Trim(',') removes the trailing comma left by the loops.
                    sb.AppendFormat("insert into " + BillModel.DetailTable + "_temp({0}) values({1})", sbColumns.ToString().Trim(','), sbValues.ToString().Trim(','));
                }
            }
            return sb;
        }


        /// <summary>
        /// 保存方法
        /// </summary>
        /// <param name="comfirm">表体发生修改，是否自动审批：0：不一致时不审核；1：审核</param>
        /// <param name="canTipMsg">是否弹出消息框</param>
        /// <returns></returns>
        private bool BillSave(int comfirm = 0, bool canTipMsg = true)
        {
            // Saves header and details in one BillImpl call and returns true on success. comfirm 1
            // marks the retry made after the user accepts a code 9 warning.
            bool result = false;
            if (ControlObj.VerifyNull())
            {
                try
                {
                    // PostEditor and UpdateCurrentRow push the cell being edited into the data row
                    // before it is read.
                    gcMain.GridView.PostEditor();
                    gcMain.GridView.UpdateCurrentRow();

                    if (gcMain.VerifyNull())//表格不为空
                    {
                        WaitForm.ShowForm(ResourceKeys.DataSaving);


                        string parmaryValue = this.lblOrderNo.Text.Trim();

                        string guid = Guid.NewGuid().ToString();
                        // GetAddRecord runs before GetDetailRecord because it may replace
                        // parmaryValue with a new number, which the detail rows must carry.
                        string sqlMaster = this.BillModel.SaveState ? GetUpdateRecord(parmaryValue) : GetAddRecord(ref parmaryValue);
                        string sqlDetail = GetDetailRecord(guid, parmaryValue).ToString();
                        // An empty master statement means the user declined the new number.
                        if (string.IsNullOrEmpty(sqlMaster)) return false;
                        // A bill with no detail rows is refused unless SaveNullDetail allows a
                        // header-only bill.
                        if (string.IsNullOrEmpty(sqlDetail) && !this.BillModel.SaveNullDetail)
                        {
                            MessageUtil.Show(ResourceKeys.BillDetailIsNotNull);
                            return false;
                        }

                        string strMsg = string.Empty;

                        // Mode 2 updates and mode 1 inserts. parmaryValue may come back changed,
                        // and the returned value is the one shown afterwards.
                        switch (BillImpl.BillSave(sqlMaster, sqlDetail, this.BillModel.DetailTable, ref parmaryValue, guid, this.BillModel.BillSeq, BillModel.SaveState ? 2 : 1, comfirm, out strMsg, 0, this.BillModel.NewVer))
                        {
                            case 1:
                                if (canTipMsg)  MessageUtil.Show(this.BillModel.TypeName + ResourceKeys.SaveSuccess);                            

                                this.lblOrderNo.Text = parmaryValue;
                                // The saved row is read back, so SetBillStatus switches to edit
                                // mode with the stored values.
                                SetBillStatus(BaseImpl.GetDataRowResult(string.Format("select * from {0} where {1}='{2}'", this.BillModel.MasterTable, this.BillModel.PrimaryKey, parmaryValue)));
                                result = true;

                                SaveRefreshSource();
                                RefreshPrindMenu();
                                break;
                            case 9:
                                // Code 9 carries a question in strMsg. Yes saves again with
                                // comfirm 1, and that save's result is returned.
                                result = MessageUtil.Show(strMsg, MessageBoxButtons.YesNo) == DialogResult.Yes && BillSave(1, canTipMsg);
                                break;
                            default:
                                MessageUtil.Show(this.BillModel.TypeName + ResourceKeys.SaveFault + "\r\n" + strMsg);
                                break;
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageUtil.Show(ex);
                    LogHelper.Instance.WriteError(ex);
                    LogUtil.WriteError("保存单据失败!", ex);
                }
                finally
                {
                    // The wait form is hidden even after the early returns above.
                    WaitForm.HideForm();
                }
            }
            return result;
        }

        /// <summary>
        /// 刷新单据打印菜单
        /// </summary>
        public void RefreshPrindMenu()
        {
            // With a BillPrintTag, the print menu is rebuilt from a query. Header values and then
            // the focused detail row's values are filled in, and the query returns a "|" list of
            // files handled as in InitializeOper. Without a tag, the menu from InitializeOper
            // stays.
            if (!string.IsNullOrWhiteSpace(BillModel.BillPrintTag))
            {
                this.pMprint.ClearLinks();
                DataRow rowItem = gcMain.GridView.GetDataRow(gcMain.GridView.FocusedRowHandle);
                string billPrint = ControlObj.ReplaceParentControlValue(BillModel.BillPrintTag);
                billPrint = ReplaceHelper.ReplaceRowParam(rowItem, billPrint);
                string strResult = BaseImpl.GetResult(ReplaceHelper.ReplaceRowParam(rowItem, billPrint)) + "";
                string[] printFiles = strResult.Split(new char[] { '|' });
                for (int pfi = 0; pfi < printFiles.Length; pfi++)
                {
                    string printFile = printFiles[pfi];
                    if (!string.IsNullOrWhiteSpace(printFile))
                    {
                        BarButtonItem printItem = new BarButtonItem();
                        printItem.Caption = printFiles[pfi].Replace(".rmf", "").Replace(".frx", "");
                        printItem.Tag = printFiles[pfi];
                        printItem.ItemClick += OnPrintItemClick;
                        pMprint.AddItem(printItem);
                    }
                }
            }
        }
        #endregion

        #region 应用操作方法 BillApply
        /// <summary>
        /// 应用操作
        /// </summary>
        /// <param name="hintMsg">提升信息</param>
        private void BillApply(string hintMsg = "")
        {
            // Submits the saved bill; hintMsg carries the text a user typed after a code 99
            // prompt.
            string msg = string.Empty;
            string billNo = this.lblOrderNo.Text.Trim();
            int retCode = BillImpl.BillApply(SysModel.ModuleCode, billNo, hintMsg, 1, ref msg);

            switch (retCode)
            {
                case 1:
                    MessageUtil.Show(this.BillModel.TypeName + ResourceKeys.ApplySuccess);
                    // On success the bill reloads and the master-record source and selected source
                    // refresh. With ApplyRefresh the screen then resets to a new bill, and the
                    // push message is sent.
                    SetBillStatus(BaseImpl.GetDataRowResult(string.Format("select * from {0} where {1}='{2}'", BillModel.MasterTable, BillModel.PrimaryKey, billNo)));
                    //刷新右侧单据源头数据
                    RefreshSource(GetBillSourceManager());
                    RefreshSelectedSource();
                    //应用后刷新功能-即清列表及ID
                    if (BillModel.ApplyRefresh)
                    {
                        SetBillStatus(null);
                        ControlObj.ResetControlValue();
                    }

                    Business.PushHelper pushHelper = new Business.PushHelper(billNo, "2", this.SysModel.ModuleCode);
                    pushHelper.Push_Bill_Oper_Message();

                    break;
                case 99:
                    // Code 99 asks for confirmation, collects a note in FrmPrompt and submits
                    // again with it; cancelling either step ends without submitting.
                    if (MessageUtil.Show(msg, MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        FrmPrompt childForm = new FrmPrompt(msg);
                        childForm.Size = new System.Drawing.Size(300, 200);
                        DialogResult dias = childForm.ShowDialog();
                        if (dias == DialogResult.OK)
                        {
                            BillApply(childForm.PromptMsg);
                        }
                    }
                    break;
                default:
                    MessageUtil.Show(this.BillModel.TypeName + ResourceKeys.ApplyFault + "\r\n" + msg);
                    break;
            }
        }

        #endregion

        #region 表格相关事件

        /// <summary>
        /// 主表点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainFocusAfter(object sender, EventArgs e)
        {
            this.pl_main_center_master.Focus();
        }

        /// <summary>
        /// 键盘按下操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFrmMainKeyDown(object sender, KeyEventArgs e)
        {
            // Ctrl+Left and Ctrl+Right collapse or restore the left source panel, and Ctrl+Down
            // and Ctrl+Up do the same for the bottom tabs.
            if (e.Modifiers.CompareTo(Keys.Control) == 0)
            {
                if (e.KeyCode == Keys.Left) ssc_main_top.Collapsed = true;
                if (e.KeyCode == Keys.Right) ssc_main_top.Collapsed = false;
                if (e.KeyCode == Keys.Down) ssc_main.Collapsed = true;
                if (e.KeyCode == Keys.Up) ssc_main.Collapsed = false;
            }
        }

        /// <summary>
        /// 选中树节点事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeNodeSelectAfter(object sender, TreeViewEventArgs e)
        {
            // Reloads the detail grid for the chosen tree node. Where conditions and user info are
            // filled, '#' marks removed and header values applied, then ReplaceParamToValue
            // applies the node's Name.
            System.Windows.Forms.TreeView tv = (System.Windows.Forms.TreeView)sender;
            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
            if (unionModel != null)
            {
                WaitForm.ShowForm();
                try
                {
                    string detailSql = ReplaceHelper.ReplaceUserInfo(ReplaceHelper.ReplaceWhereCond(unionModel.ModelObj.DetailSql));
                    detailSql = detailSql.Replace("#", "");
                    detailSql = ControlObj.ReplaceControlValue(detailSql);
                    detailSql = ReplaceHelper.ReplaceParamToValue(detailSql, e.Node.Name);
                    unionModel.GridDetailControlObj.GridControl.DataSource = BaseImpl.GetDataTableResult(detailSql);
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                    LogUtil.WriteError(this.BillModel.TypeName + "模块选中树节点" + tv.SelectedNode.Text + "刷新明细失败!", ex);
                }
                finally
                {
                    WaitForm.HideForm();
                }
            }
        }

        /// <summary>
        /// 选中TAB页
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTabSelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Ignored during OnLoad. Afterwards, the selected source's search is rerun, and bottom
            // tab 0 is emptied and given that source's detail grid.
            try
            {
                if (_isInitFinish)
                {
                    BillSourceUnionModel unionModel = e.Page.Tag as BillSourceUnionModel;
                    if (unionModel != null)
                    {
                        RefreshSelectedSource();
                        this.tb_buttom.TabControlObj.TabPages[0].Controls.Clear();
                        this.tb_buttom.TabControlObj.TabPages[0].Controls.Add(unionModel.GridDetailControlObj);
                        this.tb_buttom.TabControlObj.TabPages[0].Text = unionModel.ModelObj.UserName + "-明细";
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                LogUtil.WriteError("单据切换标签失败!", ex);
            }
        }

        /// <summary>
        /// 树查询动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeSearchClick(object sender, EventArgs e)
        {
            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            // The tree search button refreshes the selected source's detail grid from the search
            // panel values.
            RefreshSourceDetail(xtp.Tag as BillSourceUnionModel);
        }

        /// <summary>
        /// 树节点选中刷新明细 - 左边第一页数据源
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFirstPageDataSourceBindCallBack(object sender, EventArgs e)
        {
            try
            {
                RefreshSelectedSource();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                LogUtil.WriteError("单据切换标查询失败!", ex);
            }
        }

        /// <summary>
        /// 左侧单据模式下GridView选中焦点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridControlSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            RefreshSourceDetail(xtp.Tag as BillSourceUnionModel);
        }

        /// <summary>
        /// 左侧GridView点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridViewRowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            RefreshSourceDetail(xtp.Tag as BillSourceUnionModel);
        }

        /// <summary>
        /// 左侧TreeList焦点改变
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTreeListObjFocusedNodeChanged(object sender, FocusedNodeChangedEventArgs e)
        {
            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            RefreshSourceDetail(xtp.Tag as BillSourceUnionModel);
        }

        /// <summary>
        /// 刷新详细主数据()
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridDetailRightMenuCallback(object sender, EventArgs e)
        {
            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            RefreshSourceDetail(xtp.Tag as BillSourceUnionModel);
        }

        /// <summary>
        /// 下级明细焦点双击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridDetailDoubleClick(object sender, EventArgs e)
        {
            // A double-clicked source detail row goes through AddMultiRowToGridView, so
            // DetailEnableCond and BOM expansion apply.
            if (CanAddDetailRow())
            {
                XtraTabPage xtp = xtc_left_container.SelectedTabPage;
                BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
                DataRow rowItem = unionModel.GridDetailControlObj.GridView.GetFocusedDataRow();
                AddMultiRowToGridView(new DataRow[] { rowItem });
            }
        }

        /// <summary>
        /// 主详细双击动作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridViewDoubleClick(object sender, EventArgs e)
        {
            // Starts at 1, skipping the first bottom tab, which InitializeBillSource fills with
            // source details. Each attachment tab reloads with the focused detail row's values in
            // its SQL.
            for (int i = 1; i < this.tb_buttom.TabControlObj.TabPages.Count; i++)
            {
                XtraTabPage xtp = this.tb_buttom.TabControlObj.TabPages[i];
                DataRow rowItem = gcMain.GridView.GetFocusedDataRow();
                GridDetailModel dt = this.tb_buttom.GetGridDetailModel(xtp);
                if (rowItem != null && xtp != null)
                {
                    string strSql = ReplaceHelper.ReplaceRowParam(rowItem, dt.DetailSql);
                    this.tb_buttom.SetGridDataSource(xtp, BaseImpl.GetDataTableResult(strSql));
                }
            }
        }

        /// <summary>
        /// 拖拽详细数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragDetailGridCompleted(object sender, GridDragGridArgs e)
        {
            // Dragged detail rows take the same checked path as a double-click.
            if (CanAddDetailRow())
            {
                DataRow[] rows = e.GridViewSelectRows;
                if (rows != null && rows.Length > 0)
                {
                    AddMultiRowToGridView(rows);
                }
            }
        }

        /// <summary>
        /// 拖拽主数据
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragMainGridCompleted(object sender, GridDragGridArgs e)
        {
            // Handles dragging whole source records. After confirmation, each selected record is
            // copied into the header, so the last one wins. With CadDragDetail, its detail rows
            // are added with the condition check but without BOM expansion.
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0)
            {
                return;
            }

            try
            {
                if (CanAddDetailRow())
                {

                    DialogResult dr = MessageUtil.Show(ResourceKeys.DragSelectRow, MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        XtraTabPage xtp = xtc_left_container.SelectedTabPage;
                        BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;

                        int[] selectedRows = (e.SourceGridViewObj as DevExpress.XtraGrid.Views.Grid.GridView).GetSelectedRows();
                        foreach (int item in selectedRows)
                        {
                            DataRow rowItem = e.SourceGridViewObj.GetDataRow(item);
                            DataTable dt = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(rowItem, unionModel.ModelObj.DetailSql));
                            ControlObj.SetAllControlValue(rowItem, true);
                            if (unionModel.ModelObj.CadDragDetail)
                            {
                                AddMultiRowToGridView(dt, unionModel);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and a generic error message is shown.
                LogHelper.Instance.WriteError(ex);
                LogUtil.WriteError("单据来源表格拖拽完出错!", ex);
                MessageUtil.Show(ResourceKeys.OperFault);
            }
        }

        /// <summary>
        /// 初始化新数据行
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridViewInitNewRow(object sender, InitNewRowEventArgs e)
        {
            InitNewRowMethod(sender);
        }

        /// <summary>
        /// 主表格右键菜单回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnGridViewRightCallBack(object sender, EventArgs e)
        {
            // After a detail grid menu action, the bill is reloaded from the database by its
            // number.
            string mainKey = this.lblOrderNo.Text.Trim();
            SetBillStatus(BaseImpl.GetDataRowResult(string.Format("select * from {0} where {1}='{2}'",
                BillModel.MasterTable, BillModel.PrimaryKey, mainKey)));
        }
        #endregion

        #region 明细表格相关事件

        /// <summary>
        /// 水印绘制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLabelTitlePaint(object sender, PaintEventArgs e)
        {
            // Draws up to three red stamps tilted -15 degrees: Text near the left edge, Print
            // centred 70 px from the right (644 on a 714-wide title) and Collect 170 px from the
            // right. ResetTransform between stamps keeps one rotation from affecting the next.
            if (_waterMark != null)
            {
                GraphicsText gt = new GraphicsText();
                gt.Graphics = e.Graphics;
                StringFormat drawFormat = new StringFormat();
                drawFormat.Alignment = StringAlignment.Center;
                drawFormat.LineAlignment = StringAlignment.Center;

                if (!string.IsNullOrEmpty(_waterMark.Text))
                {
                    gt.DrawString(_waterMark.Text, 
                        new Font("宋体", 12, FontStyle.Bold), new SolidBrush(Color.Red), new PointF(50, 21), drawFormat, -15);

                    e.Graphics.TranslateTransform(0f, 0f);
                    e.Graphics.RotateTransform(-15);
                    e.Graphics.DrawRectangle(new Pen(Color.Red, 2f), new Rectangle(14,20,55,21));
                }
                e.Graphics.ResetTransform();
                if (!string.IsNullOrEmpty(_waterMark.Print))
                {
                    gt.DrawString(_waterMark.Print, 
                        new Font("宋体", 11, FontStyle.Bold), new SolidBrush(Color.Red), new PointF(lbTitle.Width - 70, 21), drawFormat, -15);


                    e.Graphics.TranslateTransform(lbTitle.Width - 70, 21f);
                    e.Graphics.RotateTransform(-15);
                    e.Graphics.DrawRectangle(new Pen(Color.Red, 2f), new Rectangle(-35,-14, 70, 21));
                }
                e.Graphics.ResetTransform();
                if (!string.IsNullOrEmpty(_waterMark.Collect))
                {
                    gt.DrawString(_waterMark.Collect, 
                        new Font("宋体", 12, FontStyle.Bold), new SolidBrush(Color.Red), new PointF(lbTitle.Width - 170, 21), drawFormat, -15);

                    e.Graphics.TranslateTransform(lbTitle.Width - 100, 21f);
                    e.Graphics.RotateTransform(-15);
                    e.Graphics.DrawRectangle(new Pen(Color.Red, 2f), new Rectangle(-100, -32, 55, 21));
                }
            }
        }
        #endregion

        #region 按钮操作事件

        /// <summary>
        /// 新增单据按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBillAddClick(object sender, EventArgs e)
        {
            // Starts a blank bill with a new number and editable state, then resets the header
            // controls.
            SetBillStatus(null);
            ControlObj.ResetControlValue();
        }

        /// <summary>
        /// 删除按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDeleteClick(object sender, EventArgs e)
        {
            try
            {
                // Deletes the selected detail rows. Without DeleteDetailCond, all selected rows go
                // after one confirmation; otherwise each row is tested and only passing rows are
                // removed.
                int[] selectedRows = gcMain.GridView.GetSelectedRows();
                if (selectedRows.Length < 1) return;

                if (string.IsNullOrEmpty(BillModel.DeleteDetailCond))
                {
                    DialogResult dr = MessageUtil.Show(string.Format(ResourceKeys.DeleteRows, selectedRows.Length), MessageBoxButtons.YesNo);
                    if (dr == DialogResult.Yes)
                    {
                        // Sorts are cleared before deleting, and the rows are ordered by the
                        // detail order column again afterwards.
                        gcMain.GridView.Columns.ClearAllSort();
                        gcMain.GridView.DeleteSelectedRows();
                        gcMain.GridView.ClearSelection();
                        gcMain.GridView.SelectRow(gcMain.GridView.FocusedRowHandle);

                        gcMain.GridControl.DataSourceTable().OrderBy(BillModel.DetailOrderField);
                    }
                }
                else//存在删除条件就按条件删除
                {
                    // Header values are filled once, and each row's values then complete the
                    // condition for that row.
                    string cond = ControlObj.ReplaceParentControlValue(BillModel.DeleteDetailCond);
                    List<DataRow> canRemoveRows = new List<DataRow>();//符合条件可删除的行
                    List<int> cannotRemoveRows = new List<int>();//不符合条件的行
                    foreach (int item in selectedRows)
                    {
                        DataRow rowItem = gcMain.GridView.GetDataRow(item);
                        string strCond = ReplaceHelper.ReplaceRowParam(rowItem, cond);
                        if (ReplaceHelper.EvalCond(strCond))
                        {
                            canRemoveRows.Add(rowItem);
                        }
                        else
                        {
                            // Failing rows are reported by their grid row handles, for example
                            // "0,2".
                            cannotRemoveRows.Add(item);
                        }
                    }
                    //remove rows
                    DataTable dtCurrentGrid = gcMain.GridControl.DataSourceTable();
                    // Rows are collected first and removed afterwards, so the handles stay valid
                    // while the rows are tested.
                    foreach (DataRow item in canRemoveRows)
                    {
                        dtCurrentGrid.Rows.Remove(item);
                    }
                    if (cannotRemoveRows != null && cannotRemoveRows.Count > 0)
                    {
                        MessageUtil.Show("发现如下：" + string.Join<int>(",", cannotRemoveRows.ToArray()) + "行不满足条件无法删除!");
                    }
                    else
                    {
                        MessageUtil.Show("删除成功！");
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// 保存按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBillSaveClick(object sender, EventArgs e)
        {
            try
            {
                // After a successful save, the selected source is searched again.
                if (BillSave(0, true))
                {
                    RefreshSelectedSource();
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 保存并提交按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBillApplyClick(object sender, EventArgs e)
        {
            DialogResult dr = MessageUtil.Show(ResourceKeys.BillApply, MessageBoxButtons.YesNo);
            if (dr == DialogResult.Yes)
            {
                // Saves first without the success message, and only a successful save is
                // submitted.
                if (BillSave(0, false))
                {
                    BillApply();
                }
            }
        }

        #endregion

        #region 分隔条相关事件

        /// <summary>
        /// 顶部分割条发生变化事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTopSplitterMoved(object sender, EventArgs e)
        {
            // Positions are stored only after OnLoad, so the positions set while loading do not
            // overwrite the saved ones.
            if (_isInitFinish)
            {
                IniHelper.Write(string.Format("bill_width_{0}", SysModel.ModuleCode), ssc_main_top.SplitterPosition.ToString());
            }
        }

        /// <summary>
        /// 主界面分割条更改
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainSplitterMoved(object sender, EventArgs e)
        {
            if (_isInitFinish)
            {
                IniHelper.Write(string.Format("bill_height_{0}", SysModel.ModuleCode), ssc_main.SplitterPosition.ToString());
            }
        }
        #endregion

        #region 控件相关事件

        private void OnSearchBefore(object sender, SearchArgs e)
        {
            // Suspends header reloads while a source search runs.
            this._isLoadRightControlValue = false;
        }

        private void OnSearchAfterd(object sender, EventArgs e)
        {
            // Header reloads resume. Non-tree sources then rerun the grid's last search SQL with
            // user info and header values filled, and reload their detail grid.
            this._isLoadRightControlValue = true;

            XtraTabPage xtp = xtc_left_container.SelectedTabPage;
            BillSourceUnionModel unionModel = xtp.Tag as BillSourceUnionModel;
            if (unionModel.ModelObj.SourceType != 1)
            {
                if (unionModel.GridControlObj != null)
                {
                    string sqlSource = ReplaceHelper.ReplaceUserInfo(unionModel.GridControlObj.LastSearchSql);
                    sqlSource = ControlObj.ReplaceControlValue(sqlSource);
                    unionModel.GridControlObj.gridControl.DataSource = BaseImpl.GetDataTableResult(sqlSource);
                    RefreshSourceDetail(unionModel);
                }
            }
        }
        #endregion     

        #region 帮助文档--只打开本页面帮助信息
        /// <summary>
        /// 帮助文档按钮事件--打开的页面为本页面帮助文档
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnHelpClick(object sender, EventArgs e)
        {
            WebBrowserUtil.StartWebBrowser(SysModel.ModuleCode, this.BillModel.TypeName);
        }
        #endregion

        #region 人工指向事件
        /// <summary>
        /// 人工指向事件触发方法
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnBtnFPClick(object sender, EventArgs e)
        {
            // Allocation: the focused detail row is split into one row per record chosen in
            // FrmBaseSelect, each carrying the chosen amount and record key, and the original row
            // is removed.
            DataRow rowItem = gcMain.GridView.GetFocusedDataRow();
            if (rowItem == null)
            {
                MessageUtil.Show("请先选择一条明细在进行分配！");
            }
            else
            {
                DataTable dtDetail = gcMain.GridControl.DataSource as DataTable;

                if (!dtDetail.Columns.Contains(guidField))
                {
                    dtDetail.Columns.Add(guidField);
                }
                // A fresh GUID marks the row on every click; rows produced from it copy the GUID,
                // so a later allocation can find its siblings.
                rowItem[guidField] = Guid.NewGuid().ToString();//随机生成唯一标识

                // Rows that already carry a record key came from an earlier allocation and are
                // refused.
                if (!string.IsNullOrEmpty(mRecordPrimaryField) && dtDetail.Columns.Contains(mRecordPrimaryField))
                {
                    if (!string.IsNullOrEmpty(string.Concat(rowItem[mRecordPrimaryField])))
                    {
                        MessageUtil.Show("该行数据为已分配后的数据,无需分配！");
                        return;
                    }
                }

                //组件参数
                string[] pageParams = new string[] { SysModel.FormText, SysModel.UserId, SysModel.UserName, SysModel.Privilege, SysModel.ModuleCode, SysModel.ModuleId + "", this.BillModel.PopupUnionCode, "1000" };
                // The dialog receives the form and user details, the current PopupUnionCode and
                // "1000" as its parameters.
                DynamicBaseSelectModel dynamicModel = new DynamicBaseSelectModel(pageParams);
                FrmBaseSelect frmItem = new FrmBaseSelect(dynamicModel, ControlObj, this.gcMain);
                frmItem.Text = BillModel.TypeName;
                frmItem.SelectRowItem = rowItem;
                if (!string.IsNullOrEmpty(mRecordPrimaryField))
                {
                    // FpRows holds the rows sharing this row's GUID, minus the row itself.
                    // FpOtherRows holds rows with other GUIDs that already carry a record key.
                    frmItem.FpRows = dtDetail.Rows.Cast<DataRow>().Where(x => string.Concat(rowItem[guidField]).Equals(string.Concat(x[guidField]))).ToArray();
                    if (frmItem.FpRows != null && frmItem.FpRows.Length > 0)
                    {
                        List<DataRow> listFps = frmItem.FpRows.ToList();
                        listFps.Remove(rowItem);
                        frmItem.FpRows = listFps.ToArray();
                    }
                    if (dtDetail.Columns.Contains(mRecordPrimaryField))
                    {
                        frmItem.FpOtherRows = dtDetail.Rows.Cast<DataRow>().Where(x => !string.Concat(rowItem[guidField]).Equals(string.Concat(x[guidField])) && !string.IsNullOrEmpty(string.Concat(x[mRecordPrimaryField]))).ToArray();
                    }
                }
                if (frmItem.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    if (frmItem.SelectedRows != null && frmItem.SelectedRows.Length > 0)
                    {
                        // The record key column is added on first use and remembered in
                        // mRecordPrimaryField, which AddRowToGridView and GetDetailRecord consult.
                        if (!dtDetail.Columns.Contains(frmItem.RecordPrimaryField))
                        {
                            mRecordPrimaryField = frmItem.RecordPrimaryField;
                            dtDetail.Columns.Add(mRecordPrimaryField);
                        }

                        foreach (DataRow row in frmItem.SelectedRows)
                        {
                            DataRow newRow = dtDetail.NewRow();
                            // Each new row starts as a copy of the focused row, then takes every
                            // same-named column from the chosen record, plus its amount and record
                            // key. Choosing records of 4 and 6 for a row of 10 gives two rows, of
                            // 4 and 6.
                            newRow.ItemArray = rowItem.ItemArray;
                            newRow[guidField] = rowItem[guidField];

                            foreach (DataColumn item in row.Table.Columns)
                            {
                                if (dtDetail.Columns.Contains(item.ColumnName))
                                {
                                    newRow[item.ColumnName] = row[item.ColumnName];
                                }
                            }
                            newRow[frmItem.AmountField] = row[frmItem.AmountField];
                            newRow[frmItem.RecordPrimaryField] = row[frmItem.RecordPrimaryField];
                            dtDetail.Rows.Add(newRow);
                        }

                        // From here on NumberMc names the amount column, which enables the
                        // subtraction in AddRowToGridView.
                        NumberMc = frmItem.AmountField;

                        dtDetail.Rows.Remove(rowItem);
                        dtDetail.OrderBy(BillModel.DetailOrderField);
                        gcMain.GridView.UpdateCurrentRow();
                        gcMain.GridView.ShowEditor();
                    }
                }
            }
        }

        /// <summary>
        /// 输入框KeyDown事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInputKeyDown(object sender, KeyEventArgs e)
        {
            // Enter runs quick input, then clears and refocuses the box for the next code.
            if (e.KeyCode == Keys.Return)
            {
                InputGridView();
                this.txt_input.EditValue = "";
                this.txt_input.Focus();
            }
        }

        /// <summary>
        /// 输入快速录入按钮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnInputClick(object sender, EventArgs e)
        {
            InputGridView();
        }

        /// <summary>
        /// 快速录入明细
        /// </summary>
        private void InputGridView()
        {
            // Quick input puts the keyword into the chosen source's input SQL and adds each
            // matching row with BOM expansion, sharing one onlyPopup flag. Unlike double-click and
            // drag, no DetailEnableCond or filter check is applied.
            try
            {
                WaitForm.ShowForm();
                string keyWord = txt_input.Text.Trim();
                ComboBoxEditModel item = cb_input.SelectedItem as ComboBoxEditModel;
                // An empty keyword or no match shows a message, and finally still hides the wait
                // form.
                if (string.IsNullOrWhiteSpace(keyWord))
                {
                    MessageUtil.Show(ResourceKeys.KeyWordNotNull);
                    return;
                }
                if (item != null)
                {
                    DataTable dtInput = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceSearchControlCond(item.SourceModel.CodeInputSql, keyWord));
                    if (dtInput.Rows.Count == 0)
                    {
                        MessageUtil.Show(ResourceKeys.NotFoundKeyWord);
                        return;
                    }
                    bool onlyPopup = false;
                    foreach (DataRow rowItem in dtInput.Rows)
                    {
                        AddRowToGridView(rowItem);
                        AddRowToGridViewByBom(rowItem, item.UnionModel, ref onlyPopup);
                    }
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
                LogUtil.WriteError("单据快速录入明细出错!", ex);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }
        #endregion

        /// <summary>
        /// 显示右侧输入控件
        /// </summary>
        public DevExpress.XtraEditors.PanelControl MainBottomInputObj
        {
            // Exposes the quick-input panel to the hosting code.
            get { return this.pl_input; }
        }

        /// <summary>
        /// 显示右侧模版
        /// </summary>
        public DevExpress.XtraEditors.PanelControl MainBottomTempleteObj
        {
            get
            {
                return this.pl_templete;
            }
        }

        #region 模版实现
        /// <summary>
        /// 模版选择下拉框关闭事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cb_templete_QueryCloseUp(object sender, CancelEventArgs e)
        {
            // Closing the template dropdown applies the selection, asking first when detail rows
            // exist.
            SetTempSelect(true);
        }

        /// <summary>
        /// 设置切换模版对象
        /// </summary>
        /// <param name="isTip"></param>
        private void SetTempSelect(bool isTip)
        {
            // Applies the selected template after an optional confirmation. The host's text
            // becomes the template name, the details are cleared, the id goes into the "brpid"
            // header control, and the detail columns are rebuilt from the template.
            ComboBoxEditModel cbm = cb_templete.SelectedItem as ComboBoxEditModel;
            if (cbm != null)
            {
                bool allow = true;
                DataTable gridData = gcMain.GridControl.DataSourceTable();
                if (gridData != null && gridData.Rows.Count > 0 && isTip)
                {
                    DialogResult msgBoxResult = XtraMessageBox.Show("确定要切换模版?\r\n注:切换模版会清空明细数据.", "系统提示", MessageBoxButtons.YesNo);
                    allow = msgBoxResult == DialogResult.Yes;
                }
                if (allow)
                {
                    if (allow)
                    {
                        string name = cbm.RowItem["rpname"] + "";
                        string value = cbm.RowItem["id"] + "";
                        // this.Parent.Text sets the text of the control that hosts this screen.
                        this.Parent.Text = name;
                        gridData.Clear();
                        LabelTextEdit brpControl = ControlObj.FindControl("brpid") as LabelTextEdit;
                        if (brpControl == null)
                        {
                            MessageUtil.Show(ResourceKeys.NotFountBrpID);
                        }
                        else
                        {
                            brpControl.EditText = value;

                            //绑定明细
                            DataTable dtBrp = BillImpl.GetBillDetailBrpColumns(value);
                            // A template without column definitions leaves the grid with no
                            // columns.
                            if (dtBrp != null && dtBrp.Rows.Count > 0)
                                gcMain.SetEditColumns(dtBrp, "");
                            else gcMain.GridView.Columns.Clear();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 初始化模版
        /// </summary>
        private void InitializeTemplete()
        {
            // Each template row becomes a combo item, and the list is also kept in Tag so
            // SetTempleteSelectedValue can look items up by id.
            DataTable dt = BillImpl.GetBillBrp(SysModel.ModuleCode);
            List<ComboBoxEditModel> cbmDrs = new List<ComboBoxEditModel>();
            foreach (DataRow item in dt.Rows)
            {
                var cbm = new ComboBoxEditModel()
                {
                    ValuemMeber = "id",
                    TextMember = "RpName",
                    RowItem = item
                };
                cb_templete.Properties.Items.Add(cbm);
                cbmDrs.Add(cbm);
            }
            cb_templete.Tag = cbmDrs;
        }

        /// <summary>
        /// 设置模版选择项
        /// </summary>
        /// <param name="id"></param>
        private void SetTempleteSelectedValue(string id)
        {
            // Selects the template whose id matches, without the confirmation prompt; an unknown
            // id clears the grid's columns.
            List<ComboBoxEditModel> tags = cb_templete.Tag as List<ComboBoxEditModel>;
            if (tags != null)
            {
                ComboBoxEditModel cbItem = tags.Find(x => id.Equals(string.Concat(x.RowItem[x.ValuemMeber])));
                if (cbItem == null) gcMain.GridView.Columns.Clear();
                else 
                {
                    cb_templete.SelectedItem = cbItem;
                    SetTempSelect(false);
                }
            }
        }

        /// <summary>
        /// 模版点击
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTempleteClick(object sender, EventArgs e)
        {
            _isSelectedTemplete = true;
        }
        #endregion

        #region 组件设计器生成的代码

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraTab.XtraTabControl xtc_left_container;
        private DevExpress.XtraEditors.PanelControl pl_main_top_center;
        private System.Windows.Forms.Label lbTitle;
        private DevExpress.XtraEditors.PanelControl pl_main_top_right;
        private DevExpress.XtraEditors.LabelControl lblOrderNo;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.PanelControl pl_main_top;
        private DevExpress.XtraEditors.PanelControl pl_main_top_left;
        private DevExpress.XtraEditors.PanelControl pl_red;
        private System.Windows.Forms.RadioButton rdRed;
        private DevExpress.XtraEditors.PanelControl pl_blue;
        private System.Windows.Forms.RadioButton rdBlue;
        private DevExpress.XtraBars.PopupMenu pMenu;
        private DevExpress.XtraBars.BarManager barManager1;
        private DevExpress.XtraBars.BarDockControl barDockControl1;
        private DevExpress.XtraBars.BarDockControl barDockControl2;
        private DevExpress.XtraBars.BarDockControl barDockControl3;
        private DevExpress.XtraBars.BarDockControl barDockControl5;
        private DevExpress.XtraEditors.SplitContainerControl ssc_main;
        private DevExpress.XtraEditors.SplitContainerControl ssc_main_top;
        private DevExpress.XtraEditors.PanelControl pl_left;
        private DevExpress.XtraEditors.PanelControl pl_main;
        private DevExpress.XtraEditors.PanelControl pl_main_center;
        private DevExpress.XtraEditors.PanelControl pl_main_center_detail;
        /// <summary>
        /// Designer grid that InitializeBillInfo may replace with a banded grid, so a reference
        /// taken before that point can refer to the old instance.
        /// </summary>
        private Talsanix.Control.GridControlEx gcMain;
        private DevExpress.XtraEditors.PanelControl pl_input;
        private DevExpress.XtraEditors.ComboBoxEdit cb_input;
        private DevExpress.XtraEditors.TextEdit txt_input;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton btn_input;
        private DevExpress.XtraEditors.DropDownButton dpbImport;
        private DevExpress.XtraBars.PopupMenu pmBillExp;
        private DevExpress.XtraEditors.SimpleButton btnBillAdd;
        private DevExpress.XtraEditors.SimpleButton btnBillApply;
        private DevExpress.XtraEditors.DropDownButton dpCopyBill;
        private DevExpress.XtraBars.PopupMenu pmBill;
        private DevExpress.XtraEditors.DropDownButton btnPrint;
        private DevExpress.XtraBars.PopupMenu pMprint;
        private DevExpress.XtraEditors.DropDownButton dpbTools;
        private DevExpress.XtraEditors.SimpleButton btnDelete;
        private DevExpress.XtraEditors.SimpleButton btnBillSave;
        private DevExpress.XtraEditors.PanelControl pl_treeview_detault_search;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.TextEdit textEdit1;
        private Talsanix.Control.LabelComboxEdit lceCombobox;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.SimpleButton btnTreeSearch;
        public DevExpress.XtraEditors.PanelControl pl_main_bottom;
        private DevExpress.XtraEditors.PanelControl pl_templete;
        private DevExpress.XtraEditors.ComboBoxEdit cb_templete;
        private DevExpress.XtraEditors.LabelControl lbl_templete;
        private DevExpress.XtraEditors.XtraScrollableControl pl_main_center_master;
        private DevExpress.XtraEditors.SimpleButton btnHelp;
        private DevExpress.XtraEditors.SimpleButton btnFP;
        private Talsanix.Control.TabControlEx tb_buttom;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components; the base class then disposes the control tree.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. It sets defaults such as splitter positions 445 and 288 and a
        /// placeholder bill number, which OnLoad and SetBillStatus replace, and wires the button,
        /// radio, splitter, tab, paint and key handlers used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ssc_main = new DevExpress.XtraEditors.SplitContainerControl();
            this.ssc_main_top = new DevExpress.XtraEditors.SplitContainerControl();
            this.pl_left = new DevExpress.XtraEditors.PanelControl();
            this.xtc_left_container = new DevExpress.XtraTab.XtraTabControl();
            this.pl_main = new DevExpress.XtraEditors.PanelControl();
            this.pl_main_center = new DevExpress.XtraEditors.PanelControl();
            this.pl_main_center_detail = new DevExpress.XtraEditors.PanelControl();
            this.gcMain = new Talsanix.Control.GridControlEx();
            this.pl_main_center_master = new DevExpress.XtraEditors.XtraScrollableControl();
            this.pl_treeview_detault_search = new DevExpress.XtraEditors.PanelControl();
            this.panelControl4 = new DevExpress.XtraEditors.PanelControl();
            this.textEdit1 = new DevExpress.XtraEditors.TextEdit();
            this.barManager1 = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControl1 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl2 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl3 = new DevExpress.XtraBars.BarDockControl();
            this.barDockControl5 = new DevExpress.XtraBars.BarDockControl();
            this.lceCombobox = new Talsanix.Control.LabelComboxEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.btnTreeSearch = new DevExpress.XtraEditors.SimpleButton();
            this.pl_main_bottom = new DevExpress.XtraEditors.PanelControl();
            this.btnFP = new DevExpress.XtraEditors.SimpleButton();
            this.btnHelp = new DevExpress.XtraEditors.SimpleButton();
            this.pl_templete = new DevExpress.XtraEditors.PanelControl();
            this.cb_templete = new DevExpress.XtraEditors.ComboBoxEdit();
            this.lbl_templete = new DevExpress.XtraEditors.LabelControl();
            this.pl_input = new DevExpress.XtraEditors.PanelControl();
            this.cb_input = new DevExpress.XtraEditors.ComboBoxEdit();
            this.txt_input = new DevExpress.XtraEditors.TextEdit();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.btn_input = new DevExpress.XtraEditors.SimpleButton();
            this.dpbImport = new DevExpress.XtraEditors.DropDownButton();
            this.pmBillExp = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnBillAdd = new DevExpress.XtraEditors.SimpleButton();
            this.btnBillApply = new DevExpress.XtraEditors.SimpleButton();
            this.dpCopyBill = new DevExpress.XtraEditors.DropDownButton();
            this.pmBill = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnPrint = new DevExpress.XtraEditors.DropDownButton();
            this.pMprint = new DevExpress.XtraBars.PopupMenu(this.components);
            this.dpbTools = new DevExpress.XtraEditors.DropDownButton();
            this.pMenu = new DevExpress.XtraBars.PopupMenu(this.components);
            this.btnDelete = new DevExpress.XtraEditors.SimpleButton();
            this.btnBillSave = new DevExpress.XtraEditors.SimpleButton();
            this.pl_main_top = new DevExpress.XtraEditors.PanelControl();
            this.pl_main_top_center = new DevExpress.XtraEditors.PanelControl();
            this.lbTitle = new System.Windows.Forms.Label();
            this.pl_main_top_right = new DevExpress.XtraEditors.PanelControl();
            this.lblOrderNo = new DevExpress.XtraEditors.LabelControl();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.pl_main_top_left = new DevExpress.XtraEditors.PanelControl();
            this.pl_red = new DevExpress.XtraEditors.PanelControl();
            this.rdRed = new System.Windows.Forms.RadioButton();
            this.pl_blue = new DevExpress.XtraEditors.PanelControl();
            this.rdBlue = new System.Windows.Forms.RadioButton();
            this.tb_buttom = new Talsanix.Control.TabControlEx();
            ((System.ComponentModel.ISupportInitialize)(this.ssc_main)).BeginInit();
            this.ssc_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ssc_main_top)).BeginInit();
            this.ssc_main_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_left)).BeginInit();
            this.pl_left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.xtc_left_container)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main)).BeginInit();
            this.pl_main.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_center)).BeginInit();
            this.pl_main_center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_center_detail)).BeginInit();
            this.pl_main_center_detail.SuspendLayout();
            this.pl_main_center_master.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_treeview_detault_search)).BeginInit();
            this.pl_treeview_detault_search.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_bottom)).BeginInit();
            this.pl_main_bottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_templete)).BeginInit();
            this.pl_templete.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_templete.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pl_input)).BeginInit();
            this.pl_input.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_input.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_input.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmBillExp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmBill)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMprint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top)).BeginInit();
            this.pl_main_top.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top_center)).BeginInit();
            this.pl_main_top_center.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top_right)).BeginInit();
            this.pl_main_top_right.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top_left)).BeginInit();
            this.pl_main_top_left.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_red)).BeginInit();
            this.pl_red.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_blue)).BeginInit();
            this.pl_blue.SuspendLayout();
            this.SuspendLayout();
            // 
            // ssc_main
            // 
            this.ssc_main.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ssc_main.Appearance.Options.UseBackColor = true;
            this.ssc_main.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel2;
            this.ssc_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssc_main.Horizontal = false;
            this.ssc_main.Location = new System.Drawing.Point(0, 0);
            this.ssc_main.Name = "ssc_main";
            this.ssc_main.Panel1.Controls.Add(this.ssc_main_top);
            this.ssc_main.Panel1.Text = "Panel1";
            this.ssc_main.Panel2.Controls.Add(this.tb_buttom);
            this.ssc_main.Panel2.Text = "Panel2";
            this.ssc_main.Size = new System.Drawing.Size(1358, 730);
            this.ssc_main.SplitterPosition = 445;
            this.ssc_main.TabIndex = 0;
            this.ssc_main.Text = "splitContainerControl1";
            this.ssc_main.SplitterMoved += new System.EventHandler(this.OnMainSplitterMoved);
            // 
            // ssc_main_top
            // 
            this.ssc_main_top.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.ssc_main_top.Appearance.Options.UseBackColor = true;
            this.ssc_main_top.CollapsePanel = DevExpress.XtraEditors.SplitCollapsePanel.Panel1;
            this.ssc_main_top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ssc_main_top.Location = new System.Drawing.Point(0, 0);
            this.ssc_main_top.Name = "ssc_main_top";
            this.ssc_main_top.Panel1.Controls.Add(this.pl_left);
            this.ssc_main_top.Panel1.Text = "Panel1";
            this.ssc_main_top.Panel2.Controls.Add(this.pl_main);
            this.ssc_main_top.Panel2.Text = "Panel2";
            this.ssc_main_top.Size = new System.Drawing.Size(1358, 445);
            this.ssc_main_top.SplitterPosition = 288;
            this.ssc_main_top.TabIndex = 1;
            this.ssc_main_top.Text = "splitContainerControl1";
            this.ssc_main_top.SplitterMoved += new System.EventHandler(this.OnTopSplitterMoved);
            // 
            // pl_left
            // 
            this.pl_left.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_left.Appearance.Options.UseBackColor = true;
            this.pl_left.Controls.Add(this.xtc_left_container);
            this.pl_left.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_left.Location = new System.Drawing.Point(0, 0);
            this.pl_left.Name = "pl_left";
            this.pl_left.Size = new System.Drawing.Size(288, 445);
            this.pl_left.TabIndex = 5;
            // 
            // xtc_left_container
            // 
            this.xtc_left_container.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.xtc_left_container.Appearance.Options.UseBackColor = true;
            this.xtc_left_container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtc_left_container.HeaderLocation = DevExpress.XtraTab.TabHeaderLocation.Right;
            this.xtc_left_container.Location = new System.Drawing.Point(2, 2);
            this.xtc_left_container.Name = "xtc_left_container";
            this.xtc_left_container.Size = new System.Drawing.Size(284, 441);
            this.xtc_left_container.TabIndex = 0;
            this.xtc_left_container.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabSelectedPageChanged);
            // 
            // pl_main
            // 
            this.pl_main.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main.Appearance.Options.UseBackColor = true;
            this.pl_main.Controls.Add(this.pl_main_center);
            this.pl_main.Controls.Add(this.pl_main_bottom);
            this.pl_main.Controls.Add(this.pl_main_top);
            this.pl_main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_main.Location = new System.Drawing.Point(0, 0);
            this.pl_main.Name = "pl_main";
            this.pl_main.Size = new System.Drawing.Size(1065, 445);
            this.pl_main.TabIndex = 1;
            // 
            // pl_main_center
            // 
            this.pl_main_center.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main_center.Appearance.Options.UseBackColor = true;
            this.pl_main_center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_main_center.Controls.Add(this.pl_main_center_detail);
            this.pl_main_center.Controls.Add(this.pl_main_center_master);
            this.pl_main_center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_main_center.Location = new System.Drawing.Point(2, 40);
            this.pl_main_center.Name = "pl_main_center";
            this.pl_main_center.Size = new System.Drawing.Size(1061, 366);
            this.pl_main_center.TabIndex = 2;
            // 
            // pl_main_center_detail
            // 
            this.pl_main_center_detail.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main_center_detail.Appearance.Options.UseBackColor = true;
            this.pl_main_center_detail.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_main_center_detail.Controls.Add(this.gcMain);
            this.pl_main_center_detail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_main_center_detail.Location = new System.Drawing.Point(0, 164);
            this.pl_main_center_detail.Name = "pl_main_center_detail";
            this.pl_main_center_detail.Size = new System.Drawing.Size(1061, 202);
            this.pl_main_center_detail.TabIndex = 5;
            // 
            // gcMain
            // 
            this.gcMain.AdapterObj = null;
            this.gcMain.BackColor = System.Drawing.Color.Transparent;
            this.gcMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gcMain.Location = new System.Drawing.Point(0, 0);
            this.gcMain.Margin = new System.Windows.Forms.Padding(4);
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(1061, 202);
            this.gcMain.TabIndex = 0;
            // 
            // pl_main_center_master
            // 
            this.pl_main_center_master.AutoScroll = false;
            this.pl_main_center_master.Controls.Add(this.pl_treeview_detault_search);
            this.pl_main_center_master.Dock = System.Windows.Forms.DockStyle.Top;
            this.pl_main_center_master.Location = new System.Drawing.Point(0, 0);
            this.pl_main_center_master.Name = "pl_main_center_master";
            this.pl_main_center_master.Size = new System.Drawing.Size(1061, 164);
            this.pl_main_center_master.TabIndex = 6;
            this.pl_main_center_master.Click += new System.EventHandler(this.OnMainFocusAfter);
            // 
            // pl_treeview_detault_search
            // 
            this.pl_treeview_detault_search.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_treeview_detault_search.Appearance.Options.UseBackColor = true;
            this.pl_treeview_detault_search.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_treeview_detault_search.Controls.Add(this.panelControl4);
            this.pl_treeview_detault_search.Controls.Add(this.panelControl3);
            this.pl_treeview_detault_search.Location = new System.Drawing.Point(39, 104);
            this.pl_treeview_detault_search.Margin = new System.Windows.Forms.Padding(5, 3, 5, 3);
            this.pl_treeview_detault_search.Name = "pl_treeview_detault_search";
            this.pl_treeview_detault_search.Size = new System.Drawing.Size(270, 28);
            this.pl_treeview_detault_search.TabIndex = 24;
            this.pl_treeview_detault_search.Visible = false;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.textEdit1);
            this.panelControl4.Controls.Add(this.lceCombobox);
            this.panelControl4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl4.Location = new System.Drawing.Point(0, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Padding = new System.Windows.Forms.Padding(2, 4, 2, 0);
            this.panelControl4.Size = new System.Drawing.Size(206, 28);
            this.panelControl4.TabIndex = 25;
            // 
            // textEdit1
            // 
            this.textEdit1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textEdit1.Location = new System.Drawing.Point(113, 4);
            this.textEdit1.MenuManager = this.barManager1;
            this.textEdit1.Name = "textEdit1";
            this.textEdit1.Properties.Appearance.Font = new System.Drawing.Font("宋体", 10F);
            this.textEdit1.Properties.Appearance.Options.UseFont = true;
            this.textEdit1.Size = new System.Drawing.Size(91, 20);
            this.textEdit1.TabIndex = 5;
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl5);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(1358, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 730);
            this.barDockControl2.Size = new System.Drawing.Size(1358, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 730);
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControl5.Location = new System.Drawing.Point(1358, 0);
            this.barDockControl5.Size = new System.Drawing.Size(0, 730);
            // 
            // lceCombobox
            // 
            this.lceCombobox.BackColor = System.Drawing.SystemColors.Control;
            this.lceCombobox.Dock = System.Windows.Forms.DockStyle.Left;
            this.lceCombobox.EditText = "";
            this.lceCombobox.Font = new System.Drawing.Font("宋体", 9F);
            this.lceCombobox.FontSize = 0F;
            this.lceCombobox.LabelText = "查询";
            this.lceCombobox.Location = new System.Drawing.Point(2, 4);
            this.lceCombobox.Margin = new System.Windows.Forms.Padding(4);
            this.lceCombobox.Model = null;
            this.lceCombobox.Name = "lceCombobox";
            this.lceCombobox.NullText = "";
            this.lceCombobox.ReadOnly = false;
            this.lceCombobox.Required = false;
            this.lceCombobox.Size = new System.Drawing.Size(111, 24);
            this.lceCombobox.TabIndex = 4;
            // 
            // panelControl3
            // 
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.btnTreeSearch);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Right;
            this.panelControl3.Location = new System.Drawing.Point(206, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(3);
            this.panelControl3.Size = new System.Drawing.Size(64, 28);
            this.panelControl3.TabIndex = 25;
            // 
            // btnTreeSearch
            // 
            this.btnTreeSearch.AllowFocus = false;
            this.btnTreeSearch.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnTreeSearch.Appearance.Options.UseFont = true;
            this.btnTreeSearch.Dock = System.Windows.Forms.DockStyle.Right;
            this.btnTreeSearch.Location = new System.Drawing.Point(1, 3);
            this.btnTreeSearch.Name = "btnTreeSearch";
            this.btnTreeSearch.Size = new System.Drawing.Size(60, 22);
            this.btnTreeSearch.TabIndex = 21;
            this.btnTreeSearch.Text = "查询";
            this.btnTreeSearch.Click += new System.EventHandler(this.OnTreeSearchClick);
            // 
            // pl_main_bottom
            // 
            this.pl_main_bottom.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main_bottom.Appearance.Options.UseBackColor = true;
            this.pl_main_bottom.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_main_bottom.Controls.Add(this.btnFP);
            this.pl_main_bottom.Controls.Add(this.btnHelp);
            this.pl_main_bottom.Controls.Add(this.pl_templete);
            this.pl_main_bottom.Controls.Add(this.pl_input);
            this.pl_main_bottom.Controls.Add(this.dpbImport);
            this.pl_main_bottom.Controls.Add(this.btnBillAdd);
            this.pl_main_bottom.Controls.Add(this.btnBillApply);
            this.pl_main_bottom.Controls.Add(this.dpCopyBill);
            this.pl_main_bottom.Controls.Add(this.btnPrint);
            this.pl_main_bottom.Controls.Add(this.dpbTools);
            this.pl_main_bottom.Controls.Add(this.btnDelete);
            this.pl_main_bottom.Controls.Add(this.btnBillSave);
            this.pl_main_bottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pl_main_bottom.Location = new System.Drawing.Point(2, 406);
            this.pl_main_bottom.Name = "pl_main_bottom";
            this.pl_main_bottom.Size = new System.Drawing.Size(1061, 37);
            this.pl_main_bottom.TabIndex = 1;
            // 
            // btnFP
            // 
            this.btnFP.AllowFocus = false;
            this.btnFP.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnFP.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnFP.Appearance.Options.UseFont = true;
            this.btnFP.Location = new System.Drawing.Point(336, 7);
            this.btnFP.Name = "btnFP";
            this.btnFP.Size = new System.Drawing.Size(67, 26);
            this.btnFP.TabIndex = 31;
            this.btnFP.Text = "分配";
            this.btnFP.Click += new System.EventHandler(this.OnBtnFPClick);
            // 
            // btnHelp
            // 
            this.btnHelp.AllowFocus = false;
            this.btnHelp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnHelp.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnHelp.Appearance.Options.UseFont = true;
            this.btnHelp.Location = new System.Drawing.Point(409, 7);
            this.btnHelp.Name = "btnHelp";
            this.btnHelp.Size = new System.Drawing.Size(67, 26);
            this.btnHelp.TabIndex = 30;
            this.btnHelp.Text = "帮助文档";
            this.btnHelp.Click += new System.EventHandler(this.OnHelpClick);
            // 
            // pl_templete
            // 
            this.pl_templete.Controls.Add(this.cb_templete);
            this.pl_templete.Controls.Add(this.lbl_templete);
            this.pl_templete.Location = new System.Drawing.Point(3, 3);
            this.pl_templete.LookAndFeel.SkinName = "VS2010";
            this.pl_templete.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.pl_templete.Name = "pl_templete";
            this.pl_templete.Size = new System.Drawing.Size(195, 29);
            this.pl_templete.TabIndex = 29;
            this.pl_templete.Visible = false;
            // 
            // cb_templete
            // 
            this.cb_templete.Location = new System.Drawing.Point(58, 4);
            this.cb_templete.Name = "cb_templete";
            this.cb_templete.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_templete.Properties.DropDownRows = 8;
            this.cb_templete.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_templete.Size = new System.Drawing.Size(133, 20);
            this.cb_templete.TabIndex = 19;
            this.cb_templete.QueryCloseUp += new System.ComponentModel.CancelEventHandler(this.cb_templete_QueryCloseUp);
            this.cb_templete.Click += new System.EventHandler(this.OnTempleteClick);
            // 
            // lbl_templete
            // 
            this.lbl_templete.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_templete.Location = new System.Drawing.Point(5, 8);
            this.lbl_templete.Name = "lbl_templete";
            this.lbl_templete.Size = new System.Drawing.Size(48, 12);
            this.lbl_templete.TabIndex = 16;
            this.lbl_templete.Text = "选择模版";
            // 
            // pl_input
            // 
            this.pl_input.Controls.Add(this.cb_input);
            this.pl_input.Controls.Add(this.txt_input);
            this.pl_input.Controls.Add(this.labelControl2);
            this.pl_input.Controls.Add(this.btn_input);
            this.pl_input.Location = new System.Drawing.Point(3, 3);
            this.pl_input.LookAndFeel.SkinName = "VS2010";
            this.pl_input.LookAndFeel.Style = DevExpress.LookAndFeel.LookAndFeelStyle.Style3D;
            this.pl_input.Name = "pl_input";
            this.pl_input.Size = new System.Drawing.Size(280, 29);
            this.pl_input.TabIndex = 27;
            this.pl_input.Visible = false;
            // 
            // cb_input
            // 
            this.cb_input.Location = new System.Drawing.Point(58, 4);
            this.cb_input.Name = "cb_input";
            this.cb_input.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.cb_input.Properties.DropDownRows = 8;
            this.cb_input.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.cb_input.Size = new System.Drawing.Size(79, 20);
            this.cb_input.TabIndex = 19;
            // 
            // txt_input
            // 
            this.txt_input.Location = new System.Drawing.Point(149, 4);
            this.txt_input.MenuManager = this.barManager1;
            this.txt_input.Name = "txt_input";
            this.txt_input.Properties.Appearance.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.txt_input.Properties.Appearance.Options.UseFont = true;
            this.txt_input.Size = new System.Drawing.Size(98, 20);
            this.txt_input.TabIndex = 18;
            this.txt_input.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnInputKeyDown);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelControl2.Location = new System.Drawing.Point(5, 8);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(48, 12);
            this.labelControl2.TabIndex = 16;
            this.labelControl2.Text = "快速录入";
            // 
            // btn_input
            // 
            this.btn_input.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_input.Appearance.Options.UseFont = true;
            this.btn_input.Location = new System.Drawing.Point(249, 4);
            this.btn_input.Name = "btn_input";
            this.btn_input.Size = new System.Drawing.Size(27, 21);
            this.btn_input.TabIndex = 13;
            this.btn_input.Text = ">>";
            this.btn_input.Click += new System.EventHandler(this.OnInputClick);
            // 
            // dpbImport
            // 
            this.dpbImport.AllowFocus = false;
            this.dpbImport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dpbImport.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpbImport.Appearance.Options.UseFont = true;
            this.dpbImport.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.dpbImport.DropDownControl = this.pmBillExp;
            this.dpbImport.Location = new System.Drawing.Point(554, 7);
            this.dpbImport.Name = "dpbImport";
            this.dpbImport.Size = new System.Drawing.Size(74, 26);
            this.dpbImport.TabIndex = 26;
            this.dpbImport.Text = "导入导出";
            // 
            // pmBillExp
            // 
            this.pmBillExp.Manager = this.barManager1;
            this.pmBillExp.Name = "pmBillExp";
            // 
            // btnBillAdd
            // 
            this.btnBillAdd.AllowFocus = false;
            this.btnBillAdd.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBillAdd.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBillAdd.Appearance.Options.UseFont = true;
            this.btnBillAdd.Location = new System.Drawing.Point(706, 7);
            this.btnBillAdd.Name = "btnBillAdd";
            this.btnBillAdd.Size = new System.Drawing.Size(67, 26);
            this.btnBillAdd.TabIndex = 19;
            this.btnBillAdd.Text = "新建单据";
            this.btnBillAdd.Click += new System.EventHandler(this.OnBillAddClick);
            // 
            // btnBillApply
            // 
            this.btnBillApply.AllowFocus = false;
            this.btnBillApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBillApply.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBillApply.Appearance.Options.UseFont = true;
            this.btnBillApply.Location = new System.Drawing.Point(913, 7);
            this.btnBillApply.Name = "btnBillApply";
            this.btnBillApply.Size = new System.Drawing.Size(67, 26);
            this.btnBillApply.TabIndex = 25;
            this.btnBillApply.Text = "保存提交";
            this.btnBillApply.Click += new System.EventHandler(this.OnBillApplyClick);
            // 
            // dpCopyBill
            // 
            this.dpCopyBill.AllowFocus = false;
            this.dpCopyBill.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dpCopyBill.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpCopyBill.Appearance.Options.UseFont = true;
            this.dpCopyBill.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.dpCopyBill.DropDownControl = this.pmBill;
            this.dpCopyBill.Location = new System.Drawing.Point(630, 7);
            this.dpCopyBill.Name = "dpCopyBill";
            this.dpCopyBill.Size = new System.Drawing.Size(74, 26);
            this.dpCopyBill.TabIndex = 24;
            this.dpCopyBill.Text = "复制单据";
            // 
            // pmBill
            // 
            this.pmBill.Manager = this.barManager1;
            this.pmBill.Name = "pmBill";
            // 
            // btnPrint
            // 
            this.btnPrint.AllowFocus = false;
            this.btnPrint.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnPrint.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPrint.Appearance.Options.UseFont = true;
            this.btnPrint.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.btnPrint.DropDownControl = this.pMprint;
            this.btnPrint.Location = new System.Drawing.Point(982, 7);
            this.btnPrint.Name = "btnPrint";
            this.btnPrint.Size = new System.Drawing.Size(74, 26);
            this.btnPrint.TabIndex = 23;
            this.btnPrint.Text = "打印单据";
            // 
            // pMprint
            // 
            this.pMprint.Manager = this.barManager1;
            this.pMprint.Name = "pMprint";
            // 
            // dpbTools
            // 
            this.dpbTools.AllowFocus = false;
            this.dpbTools.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.dpbTools.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dpbTools.Appearance.Options.UseFont = true;
            this.dpbTools.DropDownArrowStyle = DevExpress.XtraEditors.DropDownArrowStyle.Hide;
            this.dpbTools.DropDownControl = this.pMenu;
            this.dpbTools.Location = new System.Drawing.Point(478, 7);
            this.dpbTools.Name = "dpbTools";
            this.dpbTools.Size = new System.Drawing.Size(74, 26);
            this.dpbTools.TabIndex = 22;
            this.dpbTools.Text = "常用工具";
            this.dpbTools.Click += new System.EventHandler(this.OnToolsClick);
            // 
            // pMenu
            // 
            this.pMenu.Manager = this.barManager1;
            this.pMenu.Name = "pMenu";
            // 
            // btnDelete
            // 
            this.btnDelete.AllowFocus = false;
            this.btnDelete.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDelete.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnDelete.Appearance.Options.UseFont = true;
            this.btnDelete.Location = new System.Drawing.Point(775, 7);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(67, 26);
            this.btnDelete.TabIndex = 20;
            this.btnDelete.Text = "删除记录";
            this.btnDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // btnBillSave
            // 
            this.btnBillSave.AllowFocus = false;
            this.btnBillSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBillSave.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBillSave.Appearance.Options.UseFont = true;
            this.btnBillSave.Location = new System.Drawing.Point(844, 7);
            this.btnBillSave.Name = "btnBillSave";
            this.btnBillSave.Size = new System.Drawing.Size(67, 26);
            this.btnBillSave.TabIndex = 21;
            this.btnBillSave.Text = "保存单据";
            this.btnBillSave.Click += new System.EventHandler(this.OnBillSaveClick);
            // 
            // pl_main_top
            // 
            this.pl_main_top.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.pl_main_top.Appearance.Options.UseBackColor = true;
            this.pl_main_top.Controls.Add(this.pl_main_top_center);
            this.pl_main_top.Controls.Add(this.pl_main_top_right);
            this.pl_main_top.Controls.Add(this.pl_main_top_left);
            this.pl_main_top.Dock = System.Windows.Forms.DockStyle.Top;
            this.pl_main_top.Location = new System.Drawing.Point(2, 2);
            this.pl_main_top.Name = "pl_main_top";
            this.pl_main_top.Size = new System.Drawing.Size(1061, 38);
            this.pl_main_top.TabIndex = 0;
            // 
            // pl_main_top_center
            // 
            this.pl_main_top_center.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main_top_center.Appearance.Options.UseBackColor = true;
            this.pl_main_top_center.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_main_top_center.Controls.Add(this.lbTitle);
            this.pl_main_top_center.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pl_main_top_center.Location = new System.Drawing.Point(162, 2);
            this.pl_main_top_center.Name = "pl_main_top_center";
            this.pl_main_top_center.Size = new System.Drawing.Size(714, 34);
            this.pl_main_top_center.TabIndex = 3;
            // 
            // lbTitle
            // 
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbTitle.Font = new System.Drawing.Font("宋体", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.lbTitle.ForeColor = System.Drawing.Color.Blue;
            this.lbTitle.Location = new System.Drawing.Point(0, 0);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(714, 34);
            this.lbTitle.TabIndex = 1;
            this.lbTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lbTitle.Paint += new System.Windows.Forms.PaintEventHandler(this.OnLabelTitlePaint);
            // 
            // pl_main_top_right
            // 
            this.pl_main_top_right.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main_top_right.Appearance.Options.UseBackColor = true;
            this.pl_main_top_right.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_main_top_right.Controls.Add(this.lblOrderNo);
            this.pl_main_top_right.Controls.Add(this.labelControl1);
            this.pl_main_top_right.Dock = System.Windows.Forms.DockStyle.Right;
            this.pl_main_top_right.Location = new System.Drawing.Point(876, 2);
            this.pl_main_top_right.Name = "pl_main_top_right";
            this.pl_main_top_right.Size = new System.Drawing.Size(183, 34);
            this.pl_main_top_right.TabIndex = 2;
            // 
            // lblOrderNo
            // 
            this.lblOrderNo.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.lblOrderNo.Appearance.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Underline);
            this.lblOrderNo.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.lblOrderNo.Location = new System.Drawing.Point(67, 19);
            this.lblOrderNo.Name = "lblOrderNo";
            this.lblOrderNo.Size = new System.Drawing.Size(90, 12);
            this.lblOrderNo.TabIndex = 1;
            this.lblOrderNo.Text = "XTC170112010001";
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.labelControl1.Appearance.Font = new System.Drawing.Font("宋体", 9F);
            this.labelControl1.Appearance.ForeColor = System.Drawing.Color.Blue;
            this.labelControl1.Location = new System.Drawing.Point(7, 19);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(54, 12);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "单据编号:";
            // 
            // pl_main_top_left
            // 
            this.pl_main_top_left.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_main_top_left.Appearance.Options.UseBackColor = true;
            this.pl_main_top_left.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_main_top_left.Controls.Add(this.pl_red);
            this.pl_main_top_left.Controls.Add(this.pl_blue);
            this.pl_main_top_left.Dock = System.Windows.Forms.DockStyle.Left;
            this.pl_main_top_left.Location = new System.Drawing.Point(2, 2);
            this.pl_main_top_left.Name = "pl_main_top_left";
            this.pl_main_top_left.Size = new System.Drawing.Size(160, 34);
            this.pl_main_top_left.TabIndex = 1;
            // 
            // pl_red
            // 
            this.pl_red.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_red.Appearance.Options.UseBackColor = true;
            this.pl_red.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_red.Controls.Add(this.rdRed);
            this.pl_red.Dock = System.Windows.Forms.DockStyle.Left;
            this.pl_red.Location = new System.Drawing.Point(80, 0);
            this.pl_red.Name = "pl_red";
            this.pl_red.Size = new System.Drawing.Size(80, 34);
            this.pl_red.TabIndex = 3;
            // 
            // rdRed
            // 
            this.rdRed.AutoSize = true;
            this.rdRed.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdRed.ForeColor = System.Drawing.Color.Red;
            this.rdRed.Location = new System.Drawing.Point(6, 12);
            this.rdRed.Name = "rdRed";
            this.rdRed.Size = new System.Drawing.Size(71, 16);
            this.rdRed.TabIndex = 3;
            this.rdRed.Text = "红字单据";
            this.rdRed.UseVisualStyleBackColor = true;
            this.rdRed.Click += new System.EventHandler(this.OnRedStateClick);
            // 
            // pl_blue
            // 
            this.pl_blue.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.pl_blue.Appearance.Options.UseBackColor = true;
            this.pl_blue.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.pl_blue.Controls.Add(this.rdBlue);
            this.pl_blue.Dock = System.Windows.Forms.DockStyle.Left;
            this.pl_blue.Location = new System.Drawing.Point(0, 0);
            this.pl_blue.Name = "pl_blue";
            this.pl_blue.Size = new System.Drawing.Size(80, 34);
            this.pl_blue.TabIndex = 2;
            // 
            // rdBlue
            // 
            this.rdBlue.AutoSize = true;
            this.rdBlue.Checked = true;
            this.rdBlue.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.rdBlue.ForeColor = System.Drawing.Color.Blue;
            this.rdBlue.Location = new System.Drawing.Point(7, 12);
            this.rdBlue.Name = "rdBlue";
            this.rdBlue.Size = new System.Drawing.Size(71, 16);
            this.rdBlue.TabIndex = 2;
            this.rdBlue.TabStop = true;
            this.rdBlue.Text = "蓝字单据";
            this.rdBlue.UseVisualStyleBackColor = true;
            this.rdBlue.Click += new System.EventHandler(this.OnBlueStateClick);
            // 
            // tb_buttom
            // 
            this.tb_buttom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tb_buttom.Location = new System.Drawing.Point(0, 0);
            this.tb_buttom.Name = "tb_buttom";
            this.tb_buttom.Size = new System.Drawing.Size(1358, 280);
            this.tb_buttom.TabIndex = 25;
            // 
            // BillModule
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.ssc_main);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl5);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.Name = "BillModule";
            this.Size = new System.Drawing.Size(1358, 730);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFrmMainKeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.ssc_main)).EndInit();
            this.ssc_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ssc_main_top)).EndInit();
            this.ssc_main_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_left)).EndInit();
            this.pl_left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.xtc_left_container)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main)).EndInit();
            this.pl_main.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_center)).EndInit();
            this.pl_main_center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_center_detail)).EndInit();
            this.pl_main_center_detail.ResumeLayout(false);
            this.pl_main_center_master.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_treeview_detault_search)).EndInit();
            this.pl_treeview_detault_search.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.textEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_bottom)).EndInit();
            this.pl_main_bottom.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_templete)).EndInit();
            this.pl_templete.ResumeLayout(false);
            this.pl_templete.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_templete.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pl_input)).EndInit();
            this.pl_input.ResumeLayout(false);
            this.pl_input.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cb_input.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.txt_input.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmBillExp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pmBill)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMprint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top)).EndInit();
            this.pl_main_top.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top_center)).EndInit();
            this.pl_main_top_center.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top_right)).EndInit();
            this.pl_main_top_right.ResumeLayout(false);
            this.pl_main_top_right.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_main_top_left)).EndInit();
            this.pl_main_top_left.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pl_red)).EndInit();
            this.pl_red.ResumeLayout(false);
            this.pl_red.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pl_blue)).EndInit();
            this.pl_blue.ResumeLayout(false);
            this.pl_blue.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
