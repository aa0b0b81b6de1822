/*
 * Shows one production-process record and runs card operations against it: a main table supplies
 * the current row, and detail grids are split over three tab areas by their Orderid. OnLoad checks
 * privileges, then InitializeSetting loads the module, detail models, order strings and the
 * current row, and InitializeControl builds the header controls, tabs and search panel from that
 * data. The current row lives in _rowItem and its key in _keyValue. CheckCard, Refresh,
 * LoadNewForm and the search handlers read or replace them. Card results either re-query the
 * listed detail pages or open a form loaded from a DLL. PDF attachments are cached in a temp
 * folder and downloaded in the background; the download's completion comes back through
 * DefWndProc.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraPdfViewer;
using DevExpress.XtraTab;
using Talsanix.Business;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Business.Impl;
using Talsanix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Talsanix.Production
{
    /// <summary>
    /// 动态生产过程界面
    /// </summary>
    public partial class FrmMain : BaseForm
    {
        public FrmMain()
        {
            InitializeComponent();
        }

        #region [ 事件 ]

        /// <summary>
        /// Hides the layout and shows the wait form while loading. The finally block restores both
        /// and sets _isInitFinish even when loading fails or the form closes for lack of privilege.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            //关闭主窗体和树
            splitContainerMain.Visible = false;

            //进度界面
            WaitForm.ShowForm();

            try
            {
                // A privilege of "3" becomes "1". Otherwise the user's rights are looked up by
                // ModuleId when it is positive, or by ModuleCode when it is not. string.Concat
                // turns the result into a string, and a null result into an empty one.
                SysModel.Privilege = SysModel.Privilege.Equals("3") ? "1" : SysModel.ModuleId > 0 ? string.Concat(BaseImpl.GetUserPurviewsByMenuId(string.Concat(SysModel.ModuleId))) : string.Concat(BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode));
                // Stays false during setup so that the splitter-moved handlers do not write the
                // positions that InitlizeSpiltLocation and the designer set.
                _isInitFinish = false;

                // Without privilege the form closes at once. The finally block still runs, so the
                // wait form is hidden either way.
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    Close();
                    return;
                }

                // The order matters: InitializeSetting fills _dtFields, GridDetailModelObjs and
                // the current row, and InitializeControl builds controls from them.
                // InitlizeSpiltLocation runs last, while _isInitFinish is still false.
                InitializeSetting();

                InitializeControl();

                InitlizeSpiltLocation();
            }
            catch (Exception ee)
            {
                LogHelper.Instance.WriteError(ee, ResourceKeys.BaseModuleAudit);
                MessageUtil.Show(ee);
            }
            finally
            {
                _isInitFinish = true;
                WaitForm.HideForm();
                //主窗体和树重现
                splitContainerMain.Visible = true;
            }
        }

        /// <summary>
        /// 初始化配置
        /// </summary>
        private void InitializeSetting()
        {
            // Name of the main table's key column. LoadNewForm, GetCurrentData and
            // SearchObj_OnSearchBefore read _keyValue from this column.
            _primaryKey = BaseImpl.GetBasePrimaryKey(SysModel.ModuleCode);

            //设置模块信息
            MoudleObj = new ModuleModel(MainImpl.GetSystemdllTab(SysModel.ModuleCode))
            {
                ParmaryKey = BaseImpl.GetBasePrimaryKey(SysModel.ModuleCode),
            };

            // Must come before GetDetailOrderCond, which loops over these models to build
            // _dicOrder.
            GridDetailModelObjs = GetDetailGrids();
            GetDetailOrderCond();

            // Field layout for the header controls that InitializeControl places in pl_Controls.
            _dtFields = BaseModuleImpl.GetControlLocation(MoudleObj.FormKey, SysModel.ModuleCode);

            // A key passed in by the caller picks which row GetCurrentData makes current. Without
            // one, the first row is used.
            if (!string.IsNullOrEmpty(SysModel.ParmaryValue))
            {
                _keyValue = SysModel.ParmaryValue;
            }

            //查询当前数据
            GetCurrentData();
            // Download completion is handled in AttachHelper_OnDownLoadSuccess, which loads the
            // finished file into the PDF viewer.
            AttachHelper.OnDownLoadSuccess += AttachHelper_OnDownLoadSuccess;
        }

        private void GetDetailOrderCond()
        {
            string orderSql = string.Empty;

            foreach (var model in GridDetailModelObjs)
            {
                // Skips the model with Orderid -100, which InitLeftTopTab turns into the
                // attachment preview page and which has no grid.
                if (model.Orderid == -100) continue;

                var dr = ProduceImpl.GetTabPageOrderCond(model.UnionModule);
                // Reads the MobileOrderStr column of the module's order row. GetSearchSql appends
                // this text to the end of the detail query.
                if (dr != null) orderSql = string.Concat(dr["MobileOrderStr"]);

                // Keyed by UnionModule. Dictionary.Add throws if two detail models share the same
                // UnionModule.
                _dicOrder.Add(model.UnionModule, orderSql);
            }
        }

        /// <summary>
        /// 初始化界面控件
        /// </summary>
        private void InitializeControl()
        {
            // Holds the header controls. LoadNewForm, btnSearch_Click and SearchObj_OnSearchBefore
            // fill them through SetAllControlValue.
            ControlObj = new MyControl();

            //初始化表头查询框
            ControlObj.InitControl(_dtFields, pl_Controls);

            //初始化表头
            InitLeftTopTab();

            // The bottom and right tabs get the header controls and the system model before
            // InitTabPages builds their pages.
            tabLeftBottomDetail.ParentControlEx = ControlObj;
            tabRightDetail.Model = tabLeftBottomDetail.Model = SysModel;

            //重新加载表体
            tabLeftBottomDetail.InitTabPages(GridDetailModelObjs.Where(o => o.Orderid >= 0 && o.Orderid <= 9).ToList());
            tabRightDetail.ParentControlEx = ControlObj;
            tabRightDetail.InitTabPages(GridDetailModelObjs.Where(o => o.Orderid > 9).ToList());

            // Runs after all three tab areas have their pages, because it hides panels and headers
            // based on page counts.
            SetTabPageStyle();

            if (SysModel.HasReadPrivilege())
            {
                // Read privilege disables Submit, but Start stays usable.
                btnSubmit.Enabled = false;
            }
            if (!MoudleObj.AddEnable)
            {
                // Without add rights the Start and Submit buttons are hidden. The panel shrinks to
                // the scan box width plus 10, so 210 + 10 = 220 pixels with the designer sizes.
                btnStart.Visible = btnSubmit.Visible = false;
                pl_Manager.Width = textBox.Width + 10;
            }

            // Must follow the tab and header setup: a preset key makes InitSearchFiled run
            // SearchObj_OnSearchBefore at once, which fills those controls.
            InitSearchFiled();

            textBox.Select();

        }

        /// <summary>
        /// 设置界面
        /// </summary>
        private void SetTabPageStyle()
        {
            //上面只有FilePanel面板
            if (tabLeftTopDetail.TabControlObj.TabPages.Count == 1 && !_isFilePanelVisble)
            {
                // With only one top page and no file panel, only the lower left panel is shown.
                splitContainerLeft.PanelVisibility = SplitPanelVisibility.Panel2;
            }

            //下面没有附表
            if (tabLeftBottomDetail.TabControlObj.TabPages.Count == 0)
            {
                // Runs after the check above, so it wins when both hold. With one top page and no
                // bottom pages, Panel1 ends up visible.
                splitContainerLeft.PanelVisibility = SplitPanelVisibility.Panel1;
            }
            //右面没有附表
            if (tabRightDetail.TabControlObj.TabPages.Count == 0)
            {
                // No right-hand detail pages leaves only the upper right panel (search bar and
                // header) visible.
                splitContainerRight.PanelVisibility = SplitPanelVisibility.Panel1;
            }

            //只有主表
            tabLeftTopDetail.TabControlObj.ShowTabHeader = tabLeftTopDetail.TabControlObj.TabPages.Count == 1 ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.Default;
            tabLeftBottomDetail.TabControlObj.ShowTabHeader = tabLeftBottomDetail.TabControlObj.TabPages.Count == 1 ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.Default;
            tabRightDetail.TabControlObj.ShowTabHeader = tabRightDetail.TabControlObj.TabPages.Count == 1 ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.Default;

            //设置样式
            tabLeftBottomDetail.TabControlObj.HeaderLocation = tabLeftTopDetail.TabControlObj.HeaderLocation = tabRightDetail.TabControlObj.HeaderLocation = TabHeaderLocation.Right;
        }

        /// <summary>
        /// 初始化左侧附表信息
        /// </summary>
        private void InitLeftTopTab()
        {
            // Top pages are models with a negative Orderid other than -100.
            tabLeftTopDetail.Model = SysModel;
            tabLeftTopDetail.InitTabPages(GridDetailModelObjs.Where(o => o.Orderid < 0 && o.Orderid != -100).ToList());
            // Only the first model with Orderid -100 becomes the PDF preview source. Its own
            // module supplies the query for the file list.
            PdfViewObj = GridDetailModelObjs.FirstOrDefault(o => o.Orderid == -100);
            if (PdfViewObj != null)
            {
                PdfViewObj.SystemModel = new ModuleModel(MainImpl.GetSystemdllTab(PdfViewObj.UnionModule));

                XtraTabPage tabpage = new XtraTabPage();
                tabpage.Text = "附件预览";
                PanelControl fileindex = new PanelControl();
                _fileComboBox = new LabelComboxEdit();
                _fileComboBox.LabelText = "工艺文件阅读";
                _fileComboBox.Location = new System.Drawing.Point(8, 6);
                _fileComboBox.Parent = fileindex;
                _fileComboBox.Width = 500;
                // Choosing another file loads or downloads it through
                // fileComboBox_SelectedIndexChanged.
                _fileComboBox.TextEdit.SelectedIndexChanged += fileComboBox_SelectedIndexChanged;
                fileindex.Height = 33;
                fileindex.Dock = DockStyle.Top;
                fileindex.SendToBack();

                // Base query for the attachment list. InitComboxItem appends a condition that ties
                // it to the current row.
                _fileSql = PdfViewObj.SystemModel.MenuSql;

                _pdfViewer = new PdfViewer();
                _pdfViewer.Dock = DockStyle.Fill;
                _pdfViewer.ZoomMode = PdfZoomMode.ActualSize;
                fileindex.Parent = tabpage;
                _pdfViewer.Parent = tabpage;
                // Inserted at index 0 after InitTabPages, so the preview page comes first.
                // setTabPageGridData skips it by its caption because it has no grid.
                tabLeftTopDetail.TabControlObj.TabPages.Insert(0, tabpage);
            }
        }

        /// <summary>
        /// 初始化查询
        /// </summary>
        private void InitSearchFiled()
        {
            // Built on the main module query. SearchObj_OnSearchBefore later uses
            // SetSearchSqlValue to add the search values to that query.
            SearchObj = new MyControl(MoudleObj.MenuSql);

            DataTable dtSearchFields = BaseModuleImpl.GetCustomQueryFields(MoudleObj.CondKey);

            SearchObj.ModuleId = SysModel.ModuleId;
            SearchObj.RememberRow = true;


            // Custom query fields replace the designer's search bar (label, field combo, key box
            // and button) with controls generated by SearchObj. With none, the fixed-field combo
            // and btnSearch_Click are used instead.
            if (dtSearchFields != null && dtSearchFields.Rows.Count > 0)
            {
                pl_top_search.Controls.Clear();

                SearchObj.OtherParams = SysModel.OtherParams();

                SearchObj.InitSearchControl(dtSearchFields, pl_top_search);
                SearchObj.OnSearchBeforeCallBack += SearchObj_OnSearchBefore;

                //初始化值并设置可用
                if (SearchObj.ControlModels != null && SearchObj.ControlModels.Count > 0)
                {
                    // The first search control gets the key passed in by the caller, and the
                    // search runs at once so that the matching row loads during startup.
                    var baseCtrl = SearchObj.FindControl(SearchObj.ControlModels[0].FieldName);
                    if (baseCtrl != null)
                    {
                        baseCtrl.EditText = SysModel.ParmaryValue;
                        // 触发事件
                        SearchObj_OnSearchBefore(null, null);
                    }

                    foreach (var model in SearchObj.ControlModels)
                    {
                        var control = SearchObj.FindControl(model.FieldName);
                        if (control != null)
                        {
                            control.Enabled = true;
                        }
                    }

                    // Controls and the search button are enabled explicitly after the preset
                    // search.
                    SearchObj.ButtonObj.Enabled = true;
                }
            }
            else
            {
                DataTable dtFilterFields = BaseModuleImpl.GetFixedQueryFields(SysModel.ModuleCode);

                // The combo shows username1 and returns fieldname. btnSearch_Click uses that value
                // as the column name in its row filter.
                cbField.DisplayMember = "username1";
                cbField.ValueMember = "fieldname";
                cbField.DataSource = dtFilterFields;

                SearchObj.InitDefaultSearchControl(dtFilterFields, pl_top_search);
            }
        }

        private List<GridDetailModel> GetDetailGrids()
        {
            List<GridDetailModel> list = new List<GridDetailModel>();

            DataTable dtTabDetail = BaseModuleImpl.GetBaseDetailPages(SysModel.ModuleCode);

            // Falls back to the add-page tab definitions when the module defines no detail pages.
            if (dtTabDetail.Rows.Count == 0)
            {
                dtTabDetail = BaseModuleImpl.GetBaseAddTabDetail(SysModel.ModuleCode);
            }

            // One GridDetailModel per tab row. Its columns come from the report detail setup for
            // the row's id, so each row costs one extra query.
            foreach (DataRow item in dtTabDetail.Rows)
            {
                //设置字段明细
                var dtFields = ReportImpl.GetReportDetailColumns(SysModel.ModuleCode, string.Concat(item["id"]));
                list.Add(new GridDetailModel(item, dtFields, GridCustomColumnStruct.BaseDetailGridView));
            }

            return list;
        }

        /// <summary>
        /// 检查卡片是否合法
        /// </summary>
        /// <param name="operType">操作类型：0扫描，1开始，2暂停，3提交</param>
        private void CheckCard(int operType)
        {
            // Does nothing until a current row exists, because every check is made against
            // _keyValue.
            if (!string.IsNullOrEmpty(_keyValue))
            {
                string msg = string.Empty, pageIndex = string.Empty;
                // operType 0 sends the scanned text with the current key. Any other type sends
                // only the key and the operation code. The call returns a message and a
                // comma-separated list of pages to refresh.
                int i = operType == 0 ? ProduceImpl.ScanningCheckCard(SysModel.ModuleCode, textBox.Text, _keyValue, SysModel.UserId, SysModel.UserName, 0, ref msg, ref pageIndex) : ProduceImpl.OperationCheckCard(SysModel.ModuleCode, _keyValue, operType, SysModel.UserId, SysModel.UserName, 0, ref msg, ref pageIndex);
                // The reply is lowercased and split on '&'. Part 0 is the text to show, and part
                // 1, if present, carries parameters. For example "done&module=x^a.dll^title^cls"
                // gives two parts.
                var message = msg.ToLower().Split('&');

                // A result of 1 means the card was accepted. Any other result only shows the
                // message.
                if (i == 1)
                {
                    // Page numbers are Orderid values. "0,12" re-queries the detail models with
                    // Orderid 0 and 12.
                    _pageIndex = pageIndex.Split(',');

                    //带参数的，是消息参数
                    if (message.Length >= 2)
                    {
                        // With a parameter part, the refresh happens after the dialog opened by
                        // GetMsgParamters is closed.
                        GetMsgParamters(message);
                    }
                    else
                    {
                        if (_pageIndex != null) Refresh(_pageIndex);
                    }
                }
                else
                {
                    // Shows the first part of the reply in the red message label.
                    this.messageInfo.Text = message[0];
                }
            }
        }

        /// <summary>
        /// 初始化附件下拉框值
        /// </summary>
        private void InitComboxItem(DataRow rowItem)
        {
            // _fileSql is empty when no preview model exists, so the method does nothing.
            if (string.IsNullOrEmpty(_fileSql)) return;

            // Braces are stripped from the link fields and single quotes in the value are doubled.
            // With UnionValue "{billId}", UnionParentField "{id}" and an id of A'1, the result is
            // " AND billId='A''1'".
            var strCond = PdfViewObj != null ? " AND " + PdfViewObj.UnionValue.Replace("{", "").Replace("}", "") + "='" + string.Concat(rowItem[PdfViewObj.UnionParentField.Replace("{", "").Replace("}", "")]).Replace("'", "''") + "'" : "";
            var sql = _fileSql + strCond;
            var dt = BaseImpl.GetDataTableResult(sql);

            if (dt.Rows.Count <= 0) return;
            // Only attachments whose sName ends in .pdf are listed. With no such rows the combo
            // and the viewer are left unchanged.
            var rows = dt.Select("sName like '%.pdf'");
            if (rows.Length == 0) return;

            _fileComboBox.ValueMember = "fileId";
            _fileComboBox.ValueField = "fileId";
            _fileComboBox.TextField = "sName";
            _fileComboBox.SetDataSource(rows.CopyToDataTable());
            // Selecting the first entry also sets TextEdit.Text, the display name used in the
            // cache path below.
            _fileComboBox.TextEdit.SelectedIndex = 0;
            // Marks the attachment panel as having content. SetTabPageStyle reads this flag to
            // decide whether the upper left panel stays visible.
            _isFilePanelVisble = true;

            // Files are cached in the temp folder under their file number and display name. A file
            // already there is loaded without downloading.
            _filePath = PubUtil.FileDownLoadTempPath + rows[0]["fileId"] + "_" + _fileComboBox.TextEdit.Text;

            // The file is downloaded only if it is not in the temp cache. The download runs in the
            // background, and AttachHelper_OnDownLoadSuccess loads it when done.
            if (!File.Exists(_filePath))
            {
                var serverPath = Path.Combine(SystemInfo.Instance.ServerAttachPath, BaseModuleImpl.GetFileServerPath(Convert.ToInt32(rows[0]["fileId"])));

                var isOpen = string.Empty;
                // The download starts only when the attachment check for this fileId returns 1.
                if (AttachImpl.CheckAttachOperation(2, "", Convert.ToInt32(rows[0]["fileId"]), "", 0, out isOpen) == 1)
                {
                    //开启线程下载文件
                    AttachHelper.DownLoadFileTo(Handle, serverPath, _filePath);
                }
            }
            else
            {
                _pdfViewer.LoadDocument(_filePath);
            }
        }

        /// <summary>
        /// 初始化光标位置
        /// </summary>
        private void InitCardInputBox()
        {
            // Clears the scan box and puts the cursor back for the next card.
            textBox.Clear();
            textBox.Focus();
        }

        /// <summary>
        /// 根据行的加载新窗体
        /// </summary>
        /// <param name="Index">行索引</param>
        private void LoadNewForm(int Index)
        {
            // Index is a row of _dtMainTable. The callers check it against the row count first.
            DataRow row = _dtMainTable.Rows[Index];

            // Each of the three tab areas re-runs its page queries for the new row.
            setTabPageGridData(tabLeftTopDetail, row);                       //设置头表
            setTabPageGridData(tabLeftBottomDetail, row);                   //设置身体
            setTabPageGridData(tabRightDetail, row);

            ControlObj.SetAllControlValue(row, false);                                //设置表头信息

            // Moves the current key and row so that later card checks and refreshes act on this
            // record.
            _keyValue = string.Concat(row[_primaryKey]);
            _rowItem = row;

            //初始化输入状态
            InitCardInputBox();
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="pageIndexs">刷新其他子页</param>
        private void Refresh(string[] pageIndexs)
        {
            // Only models whose Orderid, as text, is in the list are re-queried, using the current
            // _rowItem.
            foreach (var gridmodel in GridDetailModelObjs)
            {
                if (pageIndexs.Contains(string.Concat(gridmodel.Orderid)))
                {
                    var tabSql = GetSearchSql(gridmodel, _rowItem);

                    //查询下面表
                    if (0 <= gridmodel.Orderid && gridmodel.Orderid <= 9)
                    {
                        tabLeftBottomDetail.TabControlObj.SelectedTabPage = tabLeftBottomDetail.TabControlObj.TabPages.Where(o => o.Text == gridmodel.DetailName).FirstOrDefault();
                        if (tabLeftBottomDetail.TabControlObj.SelectedTabPage == null) tabLeftBottomDetail.TabControlObj.SelectedTabPage = tabLeftBottomDetail.TabControlObj.TabPages[0];
                        tabLeftBottomDetail.SetGridDataSource(BaseImpl.GetDataTableResult(tabSql));
                    }
                        //查询右边表
                    else if (gridmodel.Orderid > 9)
                    {
                        tabRightDetail.TabControlObj.SelectedTabPage = tabRightDetail.TabControlObj.TabPages.Where(o => o.Text == gridmodel.DetailName).FirstOrDefault();
                        if (tabRightDetail.TabControlObj.SelectedTabPage == null) tabRightDetail.TabControlObj.SelectedTabPage = tabRightDetail.TabControlObj.TabPages[0];
                        tabRightDetail.SetGridDataSource(BaseImpl.GetDataTableResult(tabSql));
                    }
                        // 表头改变
                    else if (gridmodel.Orderid != -100)
                    {
                        tabLeftTopDetail.TabControlObj.SelectedTabPage = tabLeftTopDetail.TabControlObj.TabPages.Where(o => o.Text == gridmodel.DetailName).FirstOrDefault();
                        if (tabLeftTopDetail.TabControlObj.SelectedTabPage == null) tabLeftTopDetail.TabControlObj.SelectedTabPage = tabLeftTopDetail.TabControlObj.TabPages[0];
                        tabLeftTopDetail.SetGridDataSource(BaseImpl.GetDataTableResult(tabSql));
                    }

                }
            }
        }

        /// <summary>
        /// 获取当前数据
        /// </summary>
        private void GetCurrentData()
        {
            // Loads the whole main result set. Up and Down navigation and the fixed search work on
            // this table in memory.
            string strSql = ReplaceHelper.ReplaceWhereCond(MoudleObj.MenuSql);
            _dtMainTable = BaseImpl.GetDataTableResult(strSql);
            if (_dtMainTable != null && _dtMainTable.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(_keyValue))
                {
                    // Filter expression on the primary key column, used to find the caller's row.
                    strSql = string.Format("{0}='{1}'", _primaryKey, _keyValue);
                    DataRow[] rows = _dtMainTable.Select(strSql);
                    if (rows != null && rows.Length > 0)
                        _rowItem = rows[0];
                }
                else
                    _rowItem = _dtMainTable.Rows[0];

                //根据行数计算值
                _keyValue = Convert.ToString(_rowItem[_primaryKey]);
            }

        }

        /// <summary>
        /// 解析消息参数，打开对应的窗体
        /// </summary>
        /// <param name="msgs"></param>
        private void GetMsgParamters(string[] msgs)
        {
            // Only a "module=" parameter is handled. Any other parameter text is ignored.
            if (msgs[1].Contains("module="))
            {
                //扫描自检工序
                var modulestr = msgs[1];

                // Splitting on '=' must give exactly two parts. A second '=' inside the value
                // makes the setting invalid.
                var modules = modulestr.Split('=');

                if (modules.Length != 2)
                {
                    MessageUtil.Show(ResourceKeys.ProcNameSettingFault);
                }
                else
                {
                    // The value splits on '^' into at least four parts. Part 0 is not used, part 1
                    // is the DLL, part 2 the window title and part 3 the class name. Because
                    // CheckCard lowercases the whole message, these arrive in lower case.
                    var module = modules[1].Split('^');

                    if (module.Length < 4)
                    {
                        MessageUtil.Show(ResourceKeys.ExcuteMoudleFail);
                    }
                    else
                    {
                        var dllName = module[1];
                        var formText = module[2];
                        var className = module[3];

                        //兼容旧版DLL
                        if ("talsanix.pubadd3.dll".Equals(dllName) || "talsanix.pubadd2.dll".Equals(dllName)) dllName = "Talsanix.PubAdd.dll";

                        //设置参数
                        var methods = new List<string>();
                        // Parts 4 to 13 fill ten method slots, and missing ones become empty.
                        // "m^a.dll^t^c^p1" gives p1 followed by nine empty strings.
                        for (int i = 4; i < 14; i++)
                        {
                            methods.Add(module.Length > i ? module[i] : "");
                        }
                        // 18 values in a fixed order: caller title, user id, user name, privilege,
                        // module code, the ten slots, two empty values, then the class name.
                        string[] paramList = { SysModel.FormText, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, SysModel.Privilege, SysModel.ModuleCode,
                                methods[0], methods[1], methods[2], methods[3],methods[4],methods[5],methods[6],methods[7],methods[8],methods[9], "","",className};

                        var customForm = FormHelper.LoadDllForm(dllName, paramList);

                        if (customForm == null)
                        {
                            MessageUtil.Show(ResourceKeys.DyncmicDllNotFount);
                        }
                        else if (customForm.SubForm == null)
                        {
                            MessageUtil.Show(ResourceKeys.DyncmicDllInitFault);
                        }
                        else
                        {
                            customForm.SubForm.WindowState = FormWindowState.Normal;
                            customForm.SubForm.StartPosition = FormStartPosition.CenterScreen;
                            customForm.SubForm.Text = formText;
                            // The dialog is modal, so the listed pages are refreshed only after it
                            // closes.
                            DialogResult dr = customForm.SubForm.ShowDialog();
                            if (_pageIndex != null) Refresh(_pageIndex);
                        }
                    }
                }
            }
        }

        #region >>子页面设置

        /// <summary>
        /// 获取子页面查询语句
        /// </summary>
        /// <param name="model">子页面对象</param>
        /// <param name="rowItem">选中行</param>
        protected string GetSearchSql(GridDetailModel model, DataRow rowItem)
        {
            // The parent value comes from UnionParentField, or from the main primary key when that
            // is empty.
            string valueFiled = !string.IsNullOrEmpty(model.UnionParentField) ? model.UnionParentField : MoudleObj.ParmaryKey;

            // Read-only pages use their own detail query. Editable pages use the linked module's
            // menu query.
            var sql = model.IsReadOnly ? model.DetailSql : model.SystemModel.MenuSql;
            // Order text from GetDetailOrderCond. A module with no entry gives null, and null adds
            // nothing when the strings are joined.
            var orderStr = _dicOrder.FirstOrDefault(o => o.Key == model.UnionModule).Value;

            //主次表赋值
            if (ReplaceHelper.IsSelect(sql) && !string.IsNullOrEmpty(model.UnionValue))
            {
                // For select statements, a link filter is appended. With UnionValue billId and a
                // parent value of 42, " and billId='42'" is added after the where condition.
                sql = ReplaceHelper.ReplaceWhereCond(sql) + string.Format(" and {0}='{1}'", model.UnionValue, string.Concat(rowItem[valueFiled]).Replace("'", "''"));
            }
                //明细表直接替换就可以了
            else
            {
                // Other statements get the row's values substituted in by ReplaceRowParam.
                sql = ReplaceHelper.ReplaceRowParam(rowItem, sql);
            }

            return sql + orderStr;
        }

        /// <summary>
        /// 设置子页面的数据
        /// </summary>
        /// <param name="tabDetail">子页面控件</param>
        /// <param name="rowItem">选中行数据</param>
        private void setTabPageGridData(TabControlEx tabDetail, DataRow rowItem)
        {
            var tablePages = tabDetail.TabControlObj.TabPages;

            foreach (XtraTabPage tabPage in tablePages)
            {
                // The attachment preview page holds the PDF viewer rather than a grid, so it has
                // no detail model.
                if (tabPage.Text == "附件预览") continue;

                var model = tabDetail.GetGridDetailModel(tabPage);
                // Each page's Tag holds its grid. The query is stored on the grid as LastSearchSql
                // before it is run.
                var grid = tabPage.Tag as GridControlEx;
                grid.LastSearchSql = GetSearchSql(model, rowItem);

                tabDetail.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(grid.LastSearchSql));
            }
        }

        #endregion //<<

        #region >>窗口控制

        /// <summary>
        /// 设置面板显示
        /// </summary>
        protected void InitlizeSpiltLocation()
        {
            // The saved positions are keyed by module code, so each module keeps its own layout.
            try
            {
                //设置滑块位置
                string splitterPositionMain = IniHelper.Read(string.Format("base_SplitterPositionMain_{0}", SysModel.ModuleCode));
                if (!string.IsNullOrEmpty(splitterPositionMain))
                {
                    // A saved value that is not numeric throws. The catch logs and shows it, and
                    // any splitters after it are left at their designer positions.
                    splitContainerMain.SplitterPosition = Convert.ToInt32(splitterPositionMain);
                }

                string splitterPositionLeft = IniHelper.Read(string.Format("base_SplitterPositionLeft_{0}", SysModel.ModuleCode));
                if (!string.IsNullOrEmpty(splitterPositionLeft))
                {
                    splitContainerLeft.SplitterPosition = Convert.ToInt32(splitterPositionLeft);
                }

                string splitterPositionRight = IniHelper.Read(string.Format("base_SplitterPositionRight_{0}", SysModel.ModuleCode));
                if (!string.IsNullOrEmpty(splitterPositionRight))
                {
                    splitContainerRight.SplitterPosition = Convert.ToInt32(splitterPositionRight);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }


        #endregion //<<

        #region >> 事件

        protected void fileComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // With open type 1 the file goes through the local temp cache. Otherwise the viewer
            // loads it straight from the attachment address.
            if (SystemInfo.Instance.AttachOpenType == 1)
            {
                // EditValue is the fileId, because InitComboxItem sets it as the value field. The
                // cache name is the same fileId_name pattern used there.
                _filePath = PubUtil.FileDownLoadTempPath + _fileComboBox.EditValue + "_" + _fileComboBox.TextEdit.Text;
                var serverPath = Path.Combine(SystemInfo.Instance.ServerAttachPath, BaseModuleImpl.GetFileServerPath(_fileComboBox.TextEdit.Text));
                //先判断文件是否存在，存在直接加载,不存在就下载
                if (!File.Exists(_filePath))
                {
                    //开启线程下载文件
                    AttachHelper.DownLoadFileTo(Handle, serverPath, _filePath);
                }
                else
                {
                    _pdfViewer.LoadDocument(_filePath);
                }
            }
            else
            {
                // The server path is found from the displayed file name and URL-escaped before it
                // is added to the base address.
                var path = SystemInfo.Instance.AttachFileAddress + Uri.EscapeDataString(BaseModuleImpl.GetFileServerPath(_fileComboBox.TextEdit.Text));
                _pdfViewer.LoadDocument(path);
            }
        }

        protected void AttachHelper_OnDownLoadSuccess(object sender, EventArgs e)
        {
            // sender is the window message passed on by DefWndProc. IsDefWndProc matches it
            // against this form's handle, so only this form's downloads load into its viewer.
            if (AttachHelper.IsDefWndProc(Handle, (Message)sender))
            {
                // Loads _filePath, the path of the most recently requested file.
                _pdfViewer.LoadDocument(_filePath);
            }
        }

        private void splitContainerRight_SplitterPositionChanged(object sender, EventArgs e)
        {
            // Each splitter handler saves its position only after setup, so the restore in
            // InitlizeSpiltLocation is not written back.
            if (_isInitFinish) IniHelper.Write(string.Format("base_SplitterPositionRight_{0}", SysModel.ModuleCode), splitContainerRight.SplitterPosition.ToString());
        }

        private void splitContainerLeft_SplitterPositionChanged(object sender, EventArgs e)
        {
            if (_isInitFinish) IniHelper.Write(string.Format("base_SplitterPositionLeft_{0}", SysModel.ModuleCode), splitContainerLeft.SplitterPosition.ToString());
        }

        private void splitContainerMain_SplitterPositionChanged(object sender, EventArgs e)
        {
            if (_isInitFinish) IniHelper.Write(string.Format("base_SplitterPositionMain_{0}", SysModel.ModuleCode), splitContainerMain.SplitterPosition.ToString());
        }

        private void FrmMain_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The size saved here is read back by FrmMain_Resize the next time this module's form
            // is sized.
            if (SysModel != null)
            {
                IniHelper.Write(string.Format("base_height_{0}", SysModel.ModuleCode), Height.ToString());
                IniHelper.Write(string.Format("base_width_{0}", SysModel.ModuleCode), Width.ToString());
            }
        }

        private void FrmMain_Resize(object sender, EventArgs e)
        {
            // Under Mono the designer's auto-scaling resizes the form inside InitializeComponent,
            // before the host has set SysModel; the saved size applies once the model is there.
            if (SysModel == null) return;
            // Each resize reapplies the width and height saved at the last close, when those
            // values exist and parse.
            try
            {
                //设置大小
                string _widthStr = IniHelper.Read(string.Format("base_width_{0}", SysModel.ModuleCode));
                if (!string.IsNullOrEmpty(_widthStr))
                {
                    Width = Convert.ToInt32(_widthStr);
                }
                string _heightStr = IniHelper.Read(string.Format("base_height_{0}", SysModel.ModuleCode));
                if (!string.IsNullOrEmpty(_heightStr))
                {
                    Height = Convert.ToInt32(_heightStr);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex);
                LogHelper.Instance.WriteError(ex);
            }
        }

        private void btnStart_Click(object sender, EventArgs e)
        {
            // The button caption is the state. Start (开始) sends operation 1 and switches the
            // caption to Pause (暂停); Pause sends operation 2 and switches it back.
            switch (btnStart.Text)
            {
                case "开始":
                    CheckCard(1);
                    btnStart.Text = "暂停";
                    break;
                case "暂停":
                    CheckCard(2);
                    btnStart.Text = "开始";
                    break;
            }
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            switch (e.KeyCode)
            {
                //回车
                case Keys.Return:
                    // Enter runs a scan check when a row is current, then clears the box for the
                    // next scan.
                    if (!string.IsNullOrEmpty(_keyValue)) CheckCard(0);
                    InitCardInputBox();
                    break;

                //上
                case Keys.Up:
                    // _dataIndex is a position in _dtMainTable. Up stops at row 0 and Down at the
                    // last row, and either one shows a notice at the edge.
                    if (_dataIndex > 0)
                    {
                        _dataIndex--;
                        LoadNewForm(_dataIndex);

                        this.messageInfo.Text = "";
                    }
                    else
                    {
                        MessageUtil.Show(ResourceKeys.BeforeNotData);
                    }
                    break;

                //下
                case Keys.Down:
                    if (_dataIndex < _dtMainTable.Rows.Count - 1)
                    {
                        _dataIndex++;
                        LoadNewForm(_dataIndex);

                        this.messageInfo.Text = "";
                    }
                    else
                    {
                        MessageUtil.Show(ResourceKeys.AfterNotData);
                    }
                    break;

                // Right is caught here but does nothing.
                case Keys.Right:
                    break;
            }
        }


        /// <summary>
        /// 查询事件
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            // Builds a contains-match on the chosen column with quotes doubled. Field billNo and
            // text A'1 give "billNo like '%A''1%'".
            string strFilter = string.Format("{0} like '%{1}%'", cbField.SelectedValue, txtFixKey.Text.Replace("'", "''"));

            // Only the first matching row is loaded. With no match the current row stays as it
            // was.
            DataRow[] rows = _dtMainTable.Select(strFilter);

            //获取第1条数据
            //加载表头信息
            if (rows.Length > 0)
                LoadNewForm(_dtMainTable.Rows.IndexOf(rows[0]));

            //设置表头信息
            ControlObj.SetAllControlValue(_rowItem, false);

            textBox.Focus();

        }

        private void SearchObj_OnSearchBefore(object sender, SearchArgs e)
        {
            // The search controls' values are added to the main query, which should give one row.
            // A null result leaves the current row unchanged.
            DataRow found = BaseImpl.GetDataRowResult(SearchObj.SetSearchSqlValue(MoudleObj.MenuSql, true));

            if (found != null)
            {
                // Unlike LoadNewForm, this path also refreshes the attachment list for the new
                // row.
                _rowItem = found;
                _keyValue = Convert.ToString(_rowItem[_primaryKey]);

                setTabPageGridData(tabLeftTopDetail, _rowItem);                       //设置头表
                setTabPageGridData(tabLeftBottomDetail, _rowItem);                   //设置身体
                setTabPageGridData(tabRightDetail, _rowItem);

                ControlObj.SetAllControlValue(_rowItem, false);                                //设置表头信息

                InitComboxItem(_rowItem);

                //初始化光标位置
                InitCardInputBox();
            }

            // The scan box gets focus even when no row was found.
            textBox.Focus();
        }

        /// <summary>
        /// 提交事件
        /// </summary>
        private void btnSubmit_Click(object sender, EventArgs e)
        {
            // Operation 3 submits the card for the current row, and the scan box is then cleared.
            CheckCard(3);

            //初始化光标位置
            InitCardInputBox();
        }

        #endregion //<<

        #region >> 消息循环

        protected override void DefWndProc(ref Message m)
        {
            // The default handling runs first. Messages for this window then go to AttachHelper,
            // and AttachHelper_OnDownLoadSuccess matches the download completion against the same
            // handle.
            base.DefWndProc(ref m);

            if (Handle == m.HWnd) AttachHelper.DefWndProc(m);
        }

        #endregion //<<

        #endregion

        private void simpleButton2_Click(object sender, EventArgs e)
        {
            // Opens the help page for this module's code and menu text.
            WebBrowserUtil.StartWebBrowser(SysModel.ModuleCode, MoudleObj.MenuText);
        }

    }
}
