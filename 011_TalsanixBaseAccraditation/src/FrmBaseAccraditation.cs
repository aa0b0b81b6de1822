/*
 * Runs the audit popup for one record in a configurable base module: it loads module and flow-step
 * configuration, builds the record's editable controls, and offers audit, return, close and
 * reminder actions that end in a BaseAuditImpl.Audit call. OnLoad fixes the order:
 * InitializeSetting loads the module row, flow row and control row; InitPushOpers reads the
 * earlier push target; InitializeControl builds every panel, grid and button from those rows;
 * InitSpliterPosition restores saved splitter positions. The fields _flowRowData, _baseRowData,
 * _flowTypeStepModel and ControlObj are set during load and read later by the button handlers.
 * Each successful action sends push messages and sets DialogResult to OK so the caller can
 * refresh.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraTab;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.BaseAccraditation
{
    public partial class FrmBaseAccraditation : BaseForm
    {
        #region 属性和构造函数

        /// <summary>
        /// Built in InitializeSetting from the current step's flow row; it supplies the button
        /// captions, the suggestion SQL, the operator SQL, the editable-field list and the close
        /// prompt.
        /// </summary>
        public AccraditationModel AccditModelObj;
        public BaseAuditModel ModuleModelObj;
        public DynamicBaseAccraditionPopModel SysModel;
        public MyControl ControlObj;

        /// <summary>
        /// Created with the field, so it is never null; its table and procedure names are passed to
        /// every audit, reminder and sign-record query.
        /// </summary>
        public BaseAuditCommonModel BaseAuditModelObj = new BaseAuditCommonModel();//审核调用的公共参数 

        /// <summary>
        /// Values used to fill the dynamic controls; set to _flowRowData when the module's control
        /// query returns no row, so it is null only when both lookups return null.
        /// </summary>
        private DataRow _baseRowData;//界面控件数据
        /// <summary>
        /// Reloaded after every save so the flow state read later matches the stored record.
        /// </summary>
        private DataRow _flowRowData;//当前流程数据
        private DataTable _baseTabList;
        private DataTable _dtFileds;
        private DataTable _dtAddGroup;
        /// <summary>
        /// Created in SetButtonStatus; LoadRemindRecord and the audit handlers read its
        /// RemindSelect, so SetButtonStatus must run before them.
        /// </summary>
        private FlowTypeStepModel _flowTypeStepModel;
        /// <summary>
        /// Module configuration row; the help button later reads its ToolsName column.
        /// </summary>
        private DataRow mRowItem;//模块配置

        public FrmBaseAccraditation()
        {
            InitializeComponent();
        }

        #endregion

        #region 窗体Load

        /// <summary>
        /// The base load runs first, then the whole setup runs under the wait form; any exception
        /// is logged and shown, and the form stays open with whatever had been built by then.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The wait form is hidden in the finally block, so it is closed on both success and
            // failure.
            WaitForm.ShowForm();
            try
            {
                // Kept false until the finally block so that splitter moves made while building
                // and restoring the layout are not written back to the ini file.
                _isInitFinish = false;
                // The main split area stays hidden while the controls are built and resized, and
                // the finally block shows it again even after an error.
                splitMain.Visible = false;

                //初始化设置
                InitializeSetting();
                // Needs SysModel.PrimaryValue and StepCode only, so it can run before the controls
                // are built; its fields are read only by the PushHelper calls in the action
                // handlers.
                InitPushOpers();
                //初始化界面
                InitializeControl();

                // Runs last, after SetFormSize and SetTabHeight, so the saved positions override
                // the sizes computed from the module configuration.
                InitSpliterPosition();
            }
            catch (Exception exception)
            {
                // The catch covers every init step, including a non-numeric saved splitter value
                // that Convert.ToInt32 cannot parse.
                LogHelper.Instance.WriteError(exception, ResourceKeys.BaseModuleAudit); 
                MessageUtil.Show(exception); 
            }
            finally
            {
                WaitForm.HideForm();
                _isInitFinish = true;
                splitMain.Visible = true;
            }
        }

        /// <summary>
        /// Identifier of the pushed-operator row; it stays 0 when GetPushedOpers returns null.
        /// </summary>
        private int _beforeId;
        /// <summary>
        /// Copies the menu name, operators and id of the last push for this record and step; when
        /// no row exists the three fields keep their defaults and PushHelper receives null strings
        /// and 0.
        /// </summary>
        private void InitPushOpers()
        {
            var row = BaseAuditImpl.GetPushedOpers(SysModel.PrimaryValue,SysModel.StepCode);
            if (row != null)
            {
                _beforeMenuName = Convert.ToString(row["menuname"]);
                _beforeUsers = Convert.ToString(row["operators"]);
                _beforeId = Convert.ToInt32(row["id"]);
            }
        }

        /// <summary>
        /// Read by both splitter handlers; set false at the start of OnLoad and true in its finally
        /// block.
        /// </summary>
        private bool _isInitFinish = false;//是否初始化完成
        /// <summary>
        /// Height of the upper panel of splitContainer captured by SetFormSize; SetTabHeight uses
        /// it as the form height only when it exceeds 600.
        /// </summary>
        private int _mainPanelHeight;//主面板高度
        /// <summary>
        /// Return opinion; ExecuteBackSelect sets it from the return-selection dialog, and when it
        /// is blank the remark text is used; once set, it keeps its value for later returns on the
        /// same form.
        /// </summary>
        private string _auditAdvic;//审核意见
        private string _beforeMenuName;
        private string _beforeUsers;
        /// <summary>
        /// 初始化设置
        /// </summary>
        private void InitializeSetting()
        {
            //模块配置
            mRowItem = MainImpl.GetSystemdllTab(SysModel.ModuleCode);
            // The model reads its properties from the configuration row; an empty FormKey means
            // the module is not configured.
            ModuleModelObj = new BaseAuditModel(mRowItem);

            // Stops after showing the message, so AccditModelObj and _baseRowData remain unset;
            // the rest of OnLoad still runs and its errors go to the catch block.
            if (string.IsNullOrEmpty(ModuleModelObj.FormKey))
            {
                MessageUtil.Show(ResourceKeys.ModuleConfigError);  
                return;
            }

            //初始化模块必要参数
            ModuleModelObj.PrefixKey = BaseImpl.GetColumnPrefix(ModuleModelObj.MenuTable);
            // The prefix and primary key are derived here because every later query in this form
            // uses MenuTable with ParmaryKey and SysModel.PrimaryValue.
            ModuleModelObj.ParmaryKey = BaseImpl.GetBasePrimaryKey(SysModel.ModuleCode);

            //获取该单据当前流程的数据记录
            _flowRowData = BaseAuditImpl.GetCurrentFlowRowData(ModuleModelObj.MenuTable, ModuleModelObj.ParmaryKey,SysModel.PrimaryValue);
            // Reads the bill-type column named by ModuleModelObj.BillType; a missing flow row
            // gives an empty string, so both "no record" and "type 0" stop with the same message.
            string type = _flowRowData != null ? Convert.ToString(_flowRowData[ModuleModelObj.BillType]) : "";
            if (string.IsNullOrEmpty(type) || type == "0")
            {
                MessageUtil.Show(ResourceKeys.NotSetFlowType);  
                return;
            }

            //审核需要的参数配置
            AccditModelObj = new AccraditationModel(BaseAuditImpl.GetCurrentStepFlow(SysModel.ModuleCode, SysModel.StepCode));

            //获取任务控件数据
            string sql = ReplaceHelper.ReplaceWhereCond(ReplaceHelper.ReplaceUserInfo(ModuleModelObj.MenuSql));
            // The module's configured SQL has its user placeholders and where-condition
            // placeholders replaced before it is run for this primary key.
            _baseRowData = BaseAuditImpl.GetCurrentControlData(sql, ModuleModelObj.ParmaryKey, SysModel.PrimaryValue);
            // Appends the current attachment count to the button caption; for example, "附件管理" with
            // 3 files becomes "附件管理(3)".
            btnFileManger.Text = btnFileManger.Text + "(" + AttachImpl.GetFileCount(ModuleModelObj.MenuDirId + "", SysModel.PrimaryValue) + ")";

            // Falling back to the flow row keeps the controls and the return check supplied with
            // data when the control query finds nothing.
            if (_baseRowData == null)
                _baseRowData = _flowRowData;
        }


        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitializeControl()
        {
            // Every line of InitializeControl depends on the objects set by InitializeSetting; if
            // that method returned early, the first null member throws and OnLoad's catch handles
            // it.
            this.Text = SysModel.FormText;
            btnAudit.Text = AccditModelObj.StepApplyText;
            btnClose.Text = AccditModelObj.StepCloseText;
            labeltxt_managerAudit.EditText = SysModel.UserName;


            //流转记录绑定数据            
            //只读字段设置
            gridFlowRecord.GridView.RowStyle += gridFlowRecord_RowStyle;
            // The column layout key combines a fixed prefix with the module's FormKey, so each
            // module keeps its own saved flow-record grid layout.
            gridFlowRecord.SetReadOnlyColumns(BaseAuditImpl.GetFlowRecordColumn(), GridCustomColumnStruct.AuditPopupAttachGridView + ModuleModelObj.FormKey);
            //水印
            gridFlowRecord.gridControl.Paint += gridFlow_Panint;

            // Flow records come from the step table named in BaseAuditModelObj, filtered by this
            // record's primary value.
            gridFlowRecord.SetGridViewDataSource(BaseAuditImpl.GetFlowRecordData(BaseAuditModelObj.SystemTabFlowStep, SysModel.PrimaryValue), true);

            // This reruns the same step lookup InitializeSetting used; its stepName becomes both
            // the header label and the label of the read-only user field.
            var flow = BaseAuditImpl.GetCurrentStepFlow(SysModel.ModuleCode, SysModel.StepCode);
            if (flow != null)
            {
                label_auditPerson.Text = labeltxt_managerAudit.LabelText = flow["stepName"] + "";
            }

            // Text and value both use the same column, so picking a suggestion yields the
            // suggestion text itself.
            combox_Suggestion.TextField = combox_Suggestion.ValueField = "Mix_apellation";
            combox_Suggestion.SetDataSource(BaseImpl.GetDataTableResult(AccditModelObj.SuggestionSql));
            // Preselects the first suggestion; this assumes the suggestion query returns at least
            // one row.
            combox_Suggestion.TextEdit.SelectedIndex = 0;

            // Built from the prefix and the control row; gridFlow_Panint draws its Text over the
            // flow-record grid whenever that text is not empty.
            _waterMark = new WaterMark(ModuleModelObj.PrefixKey, _baseRowData);

            // Sizing comes before SetButtonStatus and the control build, so _mainPanelHeight holds
            // the configured panel height and not the final layout.
            SetFormSize();
            // Creates _flowTypeStepModel; LoadRemindRecord below reads it, so this call must stay
            // above that one.
            SetButtonStatus();
            // Creates ControlObj; the data-bind callback it registers fills the controls and the
            // detail tabs later.
            CreateAccraditationControl();


            // Each loader removes its tab page when it has nothing to show, so tabMain may end
            // with only the main page.
            LoadRemindRecord();
            LoadSignRecord();
            // Resizes the form again based on whether any attached tabs are configured.
            BindTab();

            // Menu items are added only after ControlObj exists, because the tools button handler
            // evaluates conditions against control values.
            InitCommonTools();
        }

        /// <summary>
        /// 流转记录行样式
        /// </summary>
        private void gridFlowRecord_RowStyle(object sender, RowStyleEventArgs e)
        {
            // Only non-negative handles point to data rows; the check stops GetDataRow from being
            // called for the grid's special rows.
            if (e.RowHandle >= 0)
            {
                DataRow row = gridFlowRecord.GridView.GetDataRow(e.RowHandle);
                // Rows whose sh column matches this literal are drawn in blue; every other row
                // keeps the default color.
                if (row["sh"] + "" == "审")
                    e.Appearance.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// 常用工具按钮
        /// </summary>
        private void InitCommonTools()
        {
            // One bar item is created per configured common-tool row, in the order the query
            // returns them.
            DataTable menuItems = BaseModuleImpl.GetBaseGridRightMenus(SysModel.ModuleCode, ModuleType.CommonTool);
            foreach (DataRow item in menuItems.Rows)
            {
                BarButtonItem cb = new BarButtonItem();
                cb.Caption = item["menuname"] + "";
                // The source row is kept in Tag so the click and enable-check handlers can read
                // MenuName and MenuCond without another query.
                cb.Tag = item;
                cb.ItemClick += itemCommon_ItemClick;
                p_menu.AddItem(cb);
            }
        }

        /// <summary>
        /// 常用功能菜单点击事件
        /// </summary>
        protected void dpbTools_Click(object sender, EventArgs e)
        {
            // Runs each time the drop-down button is clicked, so every item's enabled state is
            // recomputed from the current control values before the menu opens.
            foreach (BarItemLink item in p_menu.ItemLinks)
            {
                // Links whose item has no DataRow tag are skipped and keep their current state.
                DataRow row = item.Item.Tag as DataRow;
                if (row != null)
                {
                    string evalString = row["MenuCond"] as string;
                    string menuName= item.Caption;

                    // An item with no condition is never changed here, so it stays enabled as
                    // created.
                    if (!string.IsNullOrEmpty(evalString))
                    {
                        try
                        {
                            bool canEval = true;
                            // The first pass replaces only the primary-key placeholder with its
                            // value, leaving other braced parameters for the next branch.
                            evalString = ReplaceHelper.ReplaceParamToValue(evalString, "{" + ModuleModelObj.ParmaryKey + "}");
                            // Conditions starting with @ or ! are resolved by
                            // BaseImpl.GetDefaultValue, and the item is enabled only when that
                            // returns exactly "1".
                            if (evalString.StartsWith("@") || evalString.StartsWith("!"))
                            {
                                canEval = "1".Equals(BaseImpl.GetDefaultValue(evalString));
                            }
                            else
                            {
                                // Other conditions get control values substituted first, and then
                                // any parameter still unresolved is replaced by "0", so a
                                // condition naming an unknown field is evaluated with 0 and never
                                // with a raw placeholder.
                                evalString = ControlObj.ReplaceControlValue(evalString);
                                evalString = ReplaceHelper.ReplaceParamToValue(evalString, "0");
                                canEval = ReplaceHelper.EvalCond(evalString);
                            }
                            // Applied only when evaluation succeeds; on an exception the item
                            // keeps its previous enabled state and the user sees the menu name
                            // with the error message.
                            item.Item.Enabled = canEval;
                        }
                        catch (Exception ex)
                        {
                            // The menu name in brackets tells the user which configured condition
                            // failed.
                            MessageUtil.Show("[" + menuName + "] " + ResourceKeys.SetRightMenuCondFault);
                            LogHelper.Instance.WriteError(ex);//异常日志
                            LogUtil.WriteError("验证可操作条件出错！", ex);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 命令按钮
        /// </summary>
        protected void itemCommon_ItemClick(object sender, ItemClickEventArgs e)
        {
            // The tag is the configuration row stored by InitCommonTools.
            DataRow row = e.Item.Tag as DataRow;
            // A new CommonMenu is built for each click, using the current ControlObj, so it acts
            // on the values on screen at that moment.
            CommonMenu commonMenu = new CommonMenu(SysModel, ControlObj);
            commonMenu.Apply(row);
        }

        #endregion

        #region 处理控件方法

        /// <summary>
        /// 加载提醒记录
        /// </summary>
        private void LoadRemindRecord()
        {
            // The reminder tab is filled only when the step has a RemindSelect value; otherwise
            // the page stays with no data source.
            if (!string.IsNullOrEmpty(_flowTypeStepModel.RemindSelect))
            {
                gridRemind.SetReadOnlyColumns(BaseAuditImpl.GetRemindColumn(), "");
                DataTable dataTable = BaseAuditImpl.GetRemindinRecord(BaseAuditModelObj.FlowStepTable, BaseAuditModelObj.ComfrimTable, SysModel.PrimaryValue, SysModel.ModuleCode);
                // When rows exist, the tab caption gets the row count, for example "提醒记录(2)"; when
                // none exist, the page is removed.
                if (dataTable.Rows.Count > 0)
                {
                    gridRemind.SetGridViewDataSource(dataTable, true);
                    tabpage_remind.Text = tabpage_remind.Text + "(" + dataTable.Rows.Count + ")";
                }
                else
                {
                    tabMain.TabPages.Remove(tabpage_remind);
                }

            }
        }

        /// <summary>
        /// 加载会签记录
        /// </summary>
        private void LoadSignRecord()
        {
            // The sign records are always queried; the columns are set only when there is data to
            // show.
            DataTable dataTable = BaseAuditImpl.GetSignRecord(BaseAuditModelObj.ComfrimTable, SysModel.PrimaryValue, SysModel.ModuleCode);
            if (dataTable.Rows.Count > 0)
            {
                gridSign.SetReadOnlyColumns(BaseAuditImpl.GetSignRecordCoulumn(), "");
                gridSign.SetGridViewDataSource(dataTable, true);
                tabpage_sign.Text = tabpage_sign.Text + "(" + dataTable.Rows.Count + ")";
            }
            else
            {
                // Removing the empty page keeps a blank tab from being shown.
                tabMain.TabPages.Remove(tabpage_sign);
            }
        }

        #region tab页相关

        /// <summary>
        /// 绑定页签
        /// </summary>
        private void BindTab()
        {
            // The list is used only by SetTabHeight to decide the layout; GetTabDetails runs the
            // same query again to build the pages.
            _baseTabList = BaseAuditImpl.GetAttachTabs(SysModel.ModuleCode, SysModel.StepCode, "");
            this.tab_basicInfo.Model = SysModel;
            // The pages are created here, but their grids get data only from InitTabData or from
            // the right-click callback.
            this.tab_basicInfo.InitTabPages(GetTabDetails());
            // The callback re-queries every detail grid using the current control values.
            this.tab_basicInfo.OnRightCallback += tabBasicInfo_OnRightCallback;

            //根据tabPage是否绑定数据调整布局
            SetTabHeight();
        }


        /// <summary>
        /// tab page回调
        /// </summary>
        protected void tabBasicInfo_OnRightCallback(object sender, EventArgs e)
        {
            //触发明细控件数据绑定
            foreach (XtraTabPage tabPage in this.tab_basicInfo.TabControlObj.TabPages)
            {
                // Each page's detail SQL has control placeholders replaced with current values
                // before it runs, so the grids follow unsaved edits on screen.
                GridDetailModel model = this.tab_basicInfo.GetGridDetailModel(tabPage);
                this.tab_basicInfo.SetGridDataSource(tabPage,
                    BaseImpl.GetDataTableResult(this.ControlObj.ReplaceControlValue(model.DetailSql)));
            }
        }

        /// <summary>
        /// 获取Tab页的配置信息
        /// </summary>
        private List<GridDetailModel> GetTabDetails()
        {
            // One model per attached tab row, in query order.
            List<GridDetailModel> models = new List<GridDetailModel>();

            DataTable dt = BaseAuditImpl.GetAttachTabs(SysModel.ModuleCode, SysModel.StepCode, "");
            foreach (DataRow row in dt.Rows)
            {
                // The formKey column links a tab row to its column definitions and to its saved
                // grid layout key.
                var tabDetails = BaseAuditImpl.GetBottomBasicInformation(row["formKey"] + "");
                // The final false argument is passed the same way for every tab.
                GridDetailModel model = new GridDetailModel(row, tabDetails, GridCustomColumnStruct.AuditPopupDetailGridView + row["formKey"], false);
                models.Add(model);
            }
            return models;
        }

        /// <summary>
        /// 根据tabPage是否绑定数据调整布局
        /// </summary>
        private void SetTabHeight()
        {
            //点击行绑定页面
            if (_baseTabList.Rows.Count > 0)
            {
                // With tabs, the end result depends on pl_main: for example, pl_main at 321 is
                // raised to 350, the form becomes 650 high and pl_main is set to 310, leaving room
                // below for the tab area.
                this.Height = this.Height + 200;
                this.pl_main.Height = pl_main.Height < 350 ? 350 : pl_main.Height;
                this.Height = pl_main.Height + 300;
                this.pl_main.Height = this.Height - 340;
            }
            else
            {
                // Without tabs, the form shrinks by 50 unless the configured main-panel height
                // exceeds 600, in which case that height is used as the form height.
                this.Height = this.Height - 50;
                this.Height = _mainPanelHeight > 600 ? _mainPanelHeight : this.Height;
                // Only the upper panel stays visible, so the empty tab area takes no space.
                splitContainer.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }
        }

        #endregion

        /// <summary>
        /// 设置表单大小
        /// </summary>
        private void SetFormSize()
        {
            // Forces a normal window so the Width, Height, Left and Top assignments below take
            // effect.
            WindowState = FormWindowState.Normal;//窗口缩小

            // A missing size row leaves the designer size unchanged.
            var size = BaseModuleImpl.GetControlParentSize(ModuleModelObj.FormKey);
            if (size != null)
            {
                int height = Convert.ToInt32(size["height"]);//0-不存在
                int width = Convert.ToInt32(size["width"]);//0-不存在
                // Stored dimensions of 0 mean "not set": the height still adds 150 and the
                // splitter goes to 0, while a width of 0 keeps the current width before adding
                // 250; for example, height 400 and width 600 give a 550-high, 850-wide form with
                // the splitter at 400.
                this.Height = height + 150;
                // For stored heights at or below 0 the splitter is placed at 0.
                splitContainer.SplitterPosition = height > 0 ? height : 0;//调整面板高度
                this.Width = (width > 0 ? width : this.Width) + 250;
            }

            // Captured before clamping to the screen, so it records the configured panel height.
            _mainPanelHeight = splitContainer.Panel1.Height;
            //处理窗体大小边界情况
            this.Width = this.Width > Screen.PrimaryScreen.WorkingArea.Width ? Screen.PrimaryScreen.WorkingArea.Width : this.Width;//最大宽度为屏幕宽度
            // After clamping to the primary screen's working area the form is centered; for
            // example, an 850 by 550 form on a 1920 by 1040 area gets Left 535 and Top 245.
            this.Height = this.Height > Screen.PrimaryScreen.WorkingArea.Height ? Screen.PrimaryScreen.WorkingArea.Height : this.Height;//最大高度为屏幕高度

            //调整窗体显示到屏幕正中间
            this.Left = (Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2;
            this.Top = (Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2;
        }

        /// <summary>
        /// 设置按钮显示状态
        /// </summary>
        private void SetButtonStatus()
        {
            //根据单据状态获取单据的下一个流程
            DataRow flow = BaseAuditImpl.GetCurrentFlowStep(SysModel.ModuleCode, Convert.ToString(_flowRowData[ModuleModelObj.BillType]), SysModel.StepCode); 
            // Without a matching step the method stops before _flowTypeStepModel is created, so
            // the later reads of RemindSelect throw and OnLoad's catch reports the error.
            if (flow == null)
            {
                MessageUtil.Show(ResourceKeys.FlowStepConfigError);    
                return;
            }

            // The step row is wrapped once here; every later visibility and reminder decision
            // reads this model.
            _flowTypeStepModel = new FlowTypeStepModel(flow);

            //获取审核操作人
            string operUsers = _flowTypeStepModel.OperUser;
            // The operator list comes from the step configuration unless the operator SQL returns
            // a row; then a record-specific operator row, when present, replaces it.
            if (BaseImpl.GetDataRowResult(AccditModelObj.FlowOperSql) != null)
            {
                DataRow operRow = BaseAuditImpl.GetFlowOperators(SysModel.ModuleCode, SysModel.PrimaryValue);
                operUsers = operRow == null ? operUsers : Convert.ToString(operRow["operators"]);
            }
            // A StepOver value other than "1" means normal audit mode; "1" switches the form into
            // confirmation mode.
            if (SysModel.StepOver != "1")
            {
                // The reminder buttons are shown only when RemindSelect is exactly "1".
                btnRemindAccradit.Visible = btnRemindBack.Visible = _flowTypeStepModel.RemindSelect == "1";
                // Visibility of the close button follows the step's StepClosed flag; its Enabled
                // state is set again on the next line by the operator check.
                btnClose.Visible = btnClose.Enabled = _flowTypeStepModel.StepClosed == 1;
                // Save, return and close are enabled only when the current user name occurs in the
                // operator string.
                btnSave.Enabled = btnReturnd.Enabled = btnClose.Enabled = operUsers.Contains(SysModel.UserName);
                // Users with read-only privilege can still audit, but saving is disabled; this
                // also makes the attachment viewer open in view mode.
                if (SysModel.HasReadPrivilege())
                {
                    btnSave.Enabled = false;
                }
                btnAudit.Enabled = true;
            }
            else
            {
                // Confirmation mode relabels the audit controls, presets the remark text, and
                // hides the lower right panel that holds the action buttons.
                btnRemindAccradit.Visible = btnRemindBack.Visible = _flowTypeStepModel.RemindSelect == "1";
                btnAudit.Enabled = true;
                btnAudit.Text = "确认(&Y)";
                label_auditPerson.Text = "确认意见";
                labeltxt_managerAudit.Text = "会签人";
                txt_remark.Text = "确认";
                // pl_right_bottom2 lies inside pl_right_bottom, so its controls are not shown
                // while the parent panel is hidden.
                pl_right_bottom.Visible = false;
                pl_bottom.Visible = pl_right_bottom2.Visible = true;
            }
        }

        #endregion

        #region 动态创建审核，刷新，返退按钮

        /// <summary>
        /// 动态创建审核,刷新,返退按钮
        /// </summary>
        private void CreateAccraditationControl()
        {
            // The field layout and the grouping data both come from the module's FormKey, so each
            // module gets its own control set.
            _dtFileds = BaseModuleImpl.GetControlLocation(ModuleModelObj.FormKey, SysModel.ModuleCode);
            _dtAddGroup = BaseModuleImpl.GetAddGroupData(ModuleModelObj.FormKey);

            // A new control host is created for each load; every handler that validates, saves or
            // evaluates conditions uses this instance.
            ControlObj = new MyControl();
            
            ControlObj.PrimaryValue = SysModel.PrimaryValue;
            // The controls are placed inside pl_main using the layout and group tables loaded
            // above.
            ControlObj.InitControl(_dtFileds, pl_main, _dtAddGroup);
            // Values are not set here; they are filled when the control host raises its data-bind
            // callback.
            ControlObj.OnDataSourceBindCallBack += OnControlObjOnDataSourceBindCallBack;

            // Any value other than "-1" first makes every control read-only, and then only the
            // listed fields are opened below.
            if (AccditModelObj.BillModifyFields != "-1")
                ControlObj.SetReadOnlyAllControl(true, true);
            // Leading and trailing commas are trimmed before splitting, so ",a,b," yields the
            // fields a and b.
            string[] fields = AccditModelObj.BillModifyFields.Trim(',').Split(',');
            foreach (string field in fields)
            {
                ControlObj.SetReadOnlyControl(field, false, false);
            }
        }


        /// <summary>
        /// Runs when the control host has bound its data sources, so values can be set only after
        /// lists and lookups exist.
        /// </summary>
        private void OnControlObjOnDataSourceBindCallBack(object sender, EventArgs e)
        {
            // Control execution is off while values are written and back on afterwards, the same
            // pair used after saving.
            ControlObj.CanExecControl = false;
            ControlObj.SetAllControlValue(_baseRowData);
            ControlObj.CanExecControl = true;
            // The detail grids are loaded after the values are set because their SQL is filled in
            // from those control values.
            InitTabData();
        }

        /// <summary>
        /// For every detail tab, the configured SQL is resolved against current control values and
        /// run again.
        /// </summary>
        private void InitTabData()
        {
            //明细控件绑定数据
            foreach (XtraTabPage tabPage in this.tab_basicInfo.TabControlObj.TabPages)
            {
                GridDetailModel gridModel = this.tab_basicInfo.GetGridDetailModel(tabPage);
                this.tab_basicInfo.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(this.ControlObj.ReplaceControlValue(gridModel.DetailSql)));
            }
        }
        #endregion

        #region 单据已审核批注

        /// <summary>
        /// Null until InitializeControl creates it; the paint handler draws nothing before then.
        /// </summary>
        private WaterMark _waterMark;
        /// <summary>
        /// Draws the watermark text and a red 90 by 32 frame, both rotated by -20 degrees, around
        /// the center of the flow grid.
        /// </summary>
        private void gridFlow_Panint(object sender, PaintEventArgs e)
        {
            if (_waterMark != null)
            {
                System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
                GraphicsText newText = new GraphicsText();
                newText.Graphics = e.Graphics;
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The offsets center a 90 by 32 box; for a 488 by 289 control, x is 199 and y is
                // 128.
                int x = (control.Width - 90) / 2;
                int y = (control.Height - 32) / 2;

                // An empty watermark text skips both the text and the frame.
                if (!string.IsNullOrEmpty(_waterMark.Text))
                {

                    newText.DrawString(_waterMark.Text, new System.Drawing.Font("宋体", 20F, FontStyle.Bold), new SolidBrush(Color.Red), new PointF(x, y), sf, -20);
                    // After translating to (x, y) and rotating, the rectangle at (-45, -19) is
                    // drawn in the rotated space, so the frame turns together with the text.
                    e.Graphics.TranslateTransform(x, y);
                    e.Graphics.RotateTransform(-20);
                    e.Graphics.DrawRectangle(new Pen(Color.Red, 2), new Rectangle(-45, -19, 90, 32));
                }
            }
        }
        #endregion

        #region 流转控制

        /// <summary>
        /// 附件管理
        /// </summary>
        private void btnAttach_Click(object sender, EventArgs e)
        {
            // A record with no primary value cannot have attachments, so the viewer is not opened.
            if (string.IsNullOrWhiteSpace(SysModel.PrimaryValue))
            {
                MessageUtil.Show(ResourceKeys.NotFoundMaterielNo); 
                return;
            }

            //权限参数
            string advUrl = string.Format("pages/PhotoView.html?left=1&username={0}&password={1}&id={2}&isview={3}&dllcoid=", ERPInfo.Instance.UserName, ERPInfo.Instance.Password, SysModel.PrimaryValue, btnSave.Enabled ? "0" : "1"); //附件管理浏览器地址 
            // The base arguments are formatted from DefaultArgs and then split on '~' into the
            // leading parameter array.
            string arg = string.Format(ModuleArgs.DefaultArgs, SysModel.FormText, SysModel.UserId, SysModel.UserName, SysModel.Privilege, SysModel.ModuleCode);
            string[] parents = arg.Split('~');
            //调用主面板附件管理参数,兼容odoo附件管理
            string[] idParam = Talsanix.Business.SystemInfo.Instance.BsAttachFlag.Equals("1") ? new string[] { "", " ", advUrl } : new string[] { string.Format(ModuleArgs.PubPhotoViewArgs, SysModel.PrimaryValue), "0", ModuleModelObj.MenuDirId + "", "" };
            // Which parameters are appended depends on BsAttachFlag: when it is "1", the browser
            // form gets a page address whose isview flag is "0" when saving is allowed and "1"
            // otherwise; in other cases the photo viewer gets its formatted key and the module's
            // directory id.
            string[] args = parents.Concat(idParam).ToArray();

            //兼容odoo附件管理
            IForm subForm = FormHelper.LoadDllForm(Talsanix.Business.SystemInfo.Instance.BsAttachFlag.Equals("1") ? ResourceDynamic.PubBrower : ResourceDynamic.PhotoView, args);
            // Shown modally, and the dialog result is not used afterwards.
            DialogResult result = subForm.SubForm.ShowDialog();
        }

        /// <summary>
        /// 保存
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            // Saving needs the required-field check to pass and at least one change; with no
            // change the user is told nothing was updated.
            if (ControlObj.VerifyNull())
            {
                if (ControlObj.VerifyUpdated())
                {
                    // The primary value is passed by ref here, so a save can change
                    // SysModel.PrimaryValue; the audit handlers pass a local copy to keep it
                    // unchanged.
                    if (ControlObj.SaveBaseModuleData(SysModel.ModuleCode, ModuleModelObj.MenuTable, ModuleModelObj.ParmaryKey, ref SysModel.PrimaryValue, false, "", true, ModuleModelObj.NewVer))
                    {
                        //明细控件绑定数据
                        foreach (XtraTabPage tabPage in tab_basicInfo.TabControlObj.TabPages)
                        {
                            GridDetailModel gridModel = tab_basicInfo.GetGridDetailModel(tabPage);
                            tab_basicInfo.SetGridDataSource(tabPage, BaseImpl.GetDataTableResult(ControlObj.ReplaceControlValue(gridModel.DetailSql)));
                        }
                    }
                }
                else
                {
                    MessageUtil.Show(ResourceKeys.UnUpdateData); 
                }
            }
            //重新获取界面表头数据
            _flowRowData = BaseAuditImpl.GetCurrentFlowRowData(ModuleModelObj.MenuTable, ModuleModelObj.ParmaryKey,SysModel.PrimaryValue);
            //获取任务控件数据
            _baseRowData = BaseAuditImpl.GetCurrentControlData(ReplaceHelper.ReplaceWhereCond(ReplaceHelper.ReplaceUserInfo(ModuleModelObj.MenuSql)), ModuleModelObj.ParmaryKey, SysModel.PrimaryValue);
            // The flow row and control row are reloaded on every click, even when validation
            // failed, and the controls are refilled with the stored values.
            if (_baseRowData == null)
                _baseRowData = _flowRowData;

            //刷新
            ControlObj.CanExecControl = false;
            // Controls are refilled with the reloaded data while control execution is off.
            ControlObj.SetAllControlValue(_baseRowData);
            ControlObj.CanExecControl = true;
        }

        /// <summary>
        /// 退出
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // Sets DialogResult to No, which closes a modal form without reporting success.
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// A reminder audit: in confirmation mode it records the confirmation; otherwise it asks
        /// for reminder and confirm users, saves the record and runs the audit with action "F".
        /// </summary>
        private void btnRemindAudit_Click(object sender, EventArgs e)
        {
            try
            {
                // In confirmation mode nothing is saved; a positive count from SetBaseFlowComfirm
                // means the confirmation was stored and the form closes.
                if (SysModel.StepOver == "1")
                {
                    if (BaseAuditImpl.SetBaseFlowComfirm(SysModel.ConfirmId, SysModel.UserId, txt_remark.Text) > 0)
                    {
                        MessageUtil.Show(ResourceKeys.ConfirmSuccess);  
                        this.Close();
                    }
                    else
                    {
                        MessageUtil.Show(ResourceKeys.ConfirmFail);  
                    }
                    return;
                }

                bool returnState = true;  
                string confirmOpers = string.Empty;//确认人
                string remindOpers = string.Empty;//提醒人
                // Both the confirm and remind operator strings are read from this dialog whatever
                // result it returns, but they are used only when the result is Yes.
                FrmRemindSelectForm frmRemindSelectForm = new FrmRemindSelectForm();
                frmRemindSelectForm.KeyValue = SysModel.PrimaryValue;
                frmRemindSelectForm.MenuCode = SysModel.ModuleCode;
                // Any result other than Yes ends the handler without saving or auditing.
                returnState = frmRemindSelectForm.ShowDialog() == DialogResult.Yes;//取消关闭时，返回状态为”是“
                confirmOpers = frmRemindSelectForm.ConfirmOpers;
                remindOpers = frmRemindSelectForm.RemindOpers;

                // With a Yes result the record must pass the required-field check; a failed check
                // ends the handler silently.
                if (returnState)
                {
                    if (ControlObj.VerifyNull())
                    {
                        //保存后修改表头单据状态数据
                        var materielNo = SysModel.PrimaryValue;//物料档案定制了EH，保存后会驱动eh，导致主键值为0
                        if (ControlObj.SaveBaseModuleData(SysModel.ModuleCode, ModuleModelObj.MenuTable, ModuleModelObj.ParmaryKey, ref materielNo, false, "", false, ModuleModelObj.NewVer))
                        {
                            // The audit runs only after a successful save and uses the original
                            // SysModel.PrimaryValue, not the value returned by the save.
                            string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "F", _flowTypeStepModel.RemindSelect, txt_remark.Text, remindOpers, confirmOpers);
                            // Only the exact string "1" is success; any other returned text is
                            // shown to the user after the failure message.
                            if ("1".Equals(result))
                            {
                                //推送消息
                                var push = new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
                                push.Push_Base_Oper_Message();

                                // Setting DialogResult closes the modal form and reports success
                                // to the caller.
                                this.DialogResult = DialogResult.OK;
                            }
                            else
                                MessageUtil.Show(ResourceKeys.AuditFail + "\r\n" + result);  
                        }
                    }
                }
            }
            catch (Exception x)
            {
                // Every exception in the handler is logged and shown with its full text; the form
                // stays open.
                LogUtil.WriteError("审核出错！", x);
                MessageUtil.Show("审核出错！" + x);
            }
        }

        /// <summary>
        /// 审核
        /// </summary>
        private void btnAudit_Click(object sender, EventArgs e)
        {
            // Same flow as the reminder audit but without the operator dialog: both operator
            // strings stay empty.
            try
            {
                // In confirmation mode the button confirms instead of auditing, using the remark
                // text as the opinion.
                if (SysModel.StepOver == "1")
                {
                    if (BaseAuditImpl.SetBaseFlowComfirm(SysModel.ConfirmId, SysModel.UserId, txt_remark.Text) > 0)
                    {
                        MessageUtil.Show(ResourceKeys.ConfirmSuccess);  
                        this.Close();
                    }
                    else
                    {
                        MessageUtil.Show(ResourceKeys.ConfirmFail);  
                    }
                    return;
                }

                string remindOpers = string.Empty;//提醒人
                string confirmOpers = string.Empty;//确认人
                // A failed required-field check or a failed save ends the handler without
                // auditing.
                if (ControlObj.VerifyNull())
                {
                    //保存后修改表头单据状态数据
                    var materielNo = SysModel.PrimaryValue;
                    if (ControlObj.SaveBaseModuleData(SysModel.ModuleCode, ModuleModelObj.MenuTable, ModuleModelObj.ParmaryKey, ref materielNo, false, "", false, ModuleModelObj.NewVer))
                    {
                        // Audit action "F" carries the step's RemindSelect and the remark text.
                        string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "F", _flowTypeStepModel.RemindSelect, txt_remark.Text, confirmOpers, remindOpers);
                        if ("1".Equals(result))
                        {
                            //推送消息
                            var push = new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
                            push.Push_Base_Oper_Message();

                            // The push message is sent before the form closes, using the operator
                            // info read by InitPushOpers.
                            this.DialogResult = DialogResult.OK;
                        }else
                            MessageUtil.Show(ResourceKeys.AuditFail + "\r\n" + result);//处理失败
                    }
                }
            }
            catch (Exception x)
            {
                LogUtil.WriteError("审核出错！", x);
                MessageUtil.Show("审核出错！" + x);
            }
        }

        //提醒型反退
        private void btnRemindReturn_Click(object sender, EventArgs e)
        {
            // A result of -9 means no row was found or the return dialog was cancelled, and
            // nothing is sent.
            int selectStepCode = ExecuteBackSelect(_baseRowData);
            if (selectStepCode == -9)
                return;

            // An opinion from the return dialog takes priority; when there is none, the remark
            // text is used.
            _auditAdvic = string.IsNullOrWhiteSpace(_auditAdvic) ? txt_remark.Text : _auditAdvic;
            // In confirmation mode the user must confirm the return first, and no operator
            // selection is shown.
            if (SysModel.StepOver == "1")
            {
                if (MessageUtil.Show(string.Format(ResourceKeys.ConfimAuditFailAndReturnBill), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    // Return action "R" is sent with the chosen step code; true is passed the same
                    // way in every return call.
                    string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "R", "", _auditAdvic, "", "", true, selectStepCode);
                    if (result == "1")
                    {
                        MessageUtil.Show(ResourceKeys.ForcedSuccess);
                        //推送消息
                        var push = new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
                        push.Push_Base_Oper_Message();

                        this.DialogResult = DialogResult.OK;
                    }
                    else
                        MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, result));  
                }
                return;
            }

            bool returnState = true;  
            string confirmOpers = string.Empty;//确认人
            string remindOpers = string.Empty;//提醒人
            // After choosing the return step, the user also picks the reminder and confirm users;
            // anything other than Yes cancels the return.
            FrmRemindSelectForm frmRemindSelectForm = new FrmRemindSelectForm();
            frmRemindSelectForm.KeyValue = SysModel.PrimaryValue;
            frmRemindSelectForm.MenuCode = SysModel.ModuleCode;
            returnState = frmRemindSelectForm.ShowDialog() == DialogResult.Yes;//取消关闭时，返回状态为”是“
            confirmOpers = frmRemindSelectForm.ConfirmOpers;
            remindOpers = frmRemindSelectForm.RemindOpers;

            if (returnState)
            {
                // Return action "R" with the selected reminder and confirm users and the chosen
                // step.
                string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "R", "", _auditAdvic, remindOpers, confirmOpers, true, selectStepCode);
                if (result == "1")
                {
                    MessageUtil.Show(ResourceKeys.ForcedSuccess);
                    //推送消息
                    var push = new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
                    push.Push_Base_Oper_Message();

                    this.DialogResult = DialogResult.OK;
                }
                else
                    MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, result)); 
            }
        }

        /// <summary>
        /// 返退按钮
        /// </summary>
        private void btnReturnd_Click(object sender, EventArgs e)
        {
            // Same return flow as the reminder return, without the operator selection dialog.
            int selectStepCode = ExecuteBackSelect(_baseRowData);
            if (selectStepCode == -9)
                return;//取消反退


            // As in the reminder return, the dialog's opinion wins over the remark text.
            _auditAdvic = string.IsNullOrWhiteSpace(_auditAdvic) ? txt_remark.Text : _auditAdvic;
            if (SysModel.StepOver == "1")
            {
                if (MessageUtil.Show(string.Format(ResourceKeys.ConfimAuditFailAndReturnBill), MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "R", "", _auditAdvic, "", "", true, selectStepCode);
                    if (result == "1")
                    {
                        MessageUtil.Show(ResourceKeys.ForcedSuccess);
                        //推送消息
                        var push = new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
                        push.Push_Base_Oper_Message();

                        this.DialogResult = DialogResult.OK;
                    }
                    else
                        MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, result));  
                }
                return;
            }

            string remindOpers = string.Empty;//提醒人
            string confirmOpers = string.Empty;//确认人
            // Both operator strings are empty here, so only the step code and opinion describe the
            // return.
            string result2 = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "R", "", _auditAdvic, confirmOpers, remindOpers, true, selectStepCode);
            if (result2 == "1")
            {
                MessageUtil.Show(ResourceKeys.ForcedSuccess);
                //推送消息
                var push = new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId);
                push.Push_Base_Oper_Message();

                this.DialogResult = DialogResult.OK;
            }
            else
                MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, result2));  
        }

        //反退
        private int ExecuteBackSelect(DataRow row)
        {
            // Returns a step code for Audit or -9 to stop: -9 when there is no control row or the
            // dialog is cancelled, -1 when the module disables return selection, 0 at step "100",
            // and otherwise the step picked in FrmBackSelect.
            if (row == null)
            {
                MessageUtil.Show(ResourceKeys.NoFindAntiauditBill);  
                return -9;
            }

            // When return selection is off ("0"), no dialog is shown and -1 is passed on to Audit.
            if (ModuleModelObj.BackSelected == "0")
                return -1;//无反退操作，直接返回

            // At step "100" no dialog is shown and 0 is returned.
            if (SysModel.StepCode == "100")
                return 0;//不是返回拟稿状态下，不给反退

            // The dialog gets both models before InitControl, which builds its choices from them.
            FrmBackSelect frmBackSelect = new FrmBackSelect();
            frmBackSelect.Sysmodel = SysModel;
            frmBackSelect.ModuleModelObj = ModuleModelObj;
            frmBackSelect.InitControl();
            // Any result other than OK is treated as a cancel.
            if (frmBackSelect.ShowDialog() != DialogResult.OK)
                return -9;

            // The opinion typed in the dialog is stored so the caller uses it instead of the
            // remark text.
            _auditAdvic = frmBackSelect.ComfirmMsg;
            return frmBackSelect.SelectStepCode;
        }

        /// <summary>
        /// 结案按钮
        /// </summary>
        private void btnClose_Click(object sender, EventArgs e)
        {
            // With no close prompt configured the close runs at once; otherwise it runs only after
            // Yes.
            if (string.IsNullOrEmpty(AccditModelObj.StepCloseTip) || MessageUtil.Show(string.Format(AccditModelObj.StepCloseTip), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Close action "Q" sends no opinion and no operators; "1" is success.
                string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BaseAuditModelObj.ProcedureName, "Q", "", "", "", "");
                if ("1".Equals(result))
                {
                    MessageUtil.Show(ResourceKeys.CloseSuccess);  
                    this.DialogResult = DialogResult.OK;
                }
                else
                    MessageUtil.Show(ResourceKeys.CloseFail + "\r\n" + result);
            }

        }
        #endregion

        #region SplitContainerControl事件

        /// <summary>
        /// Saves the inner splitter position per module code, only after loading has finished.
        /// </summary>
        private void splitContainer_SplitterPositionChanged(object sender, EventArgs e)
        {
            // Without this guard, the position changes made during load would overwrite the saved
            // value before InitSpliterPosition reads it.
            if (_isInitFinish)
            {
                IniHelper.Write($"base_SplitterPositionLeft_{SysModel.ModuleCode}",splitContainer.SplitterPosition+"");
            }
        }

        /// <summary>
        /// Saves the main left-right splitter per module code under its own key.
        /// </summary>
        private void splitMain_SplitterPositionChanged(object sender, EventArgs e)
        {
            if (_isInitFinish)
            {
                IniHelper.Write($"base_spliterPositionMain_{SysModel.ModuleCode}", splitMain.SplitterPosition + "");
            }
        }

        /// <summary>
        /// 初始化面板分割位置
        /// </summary>
        private void InitSpliterPosition()
        {
            // Keys include the module code, so each module restores its own layout.
            string value = IniHelper.Read($"base_SplitterPositionLeft_{SysModel.ModuleCode}");

            // A missing or empty value leaves the position from SetFormSize; a non-numeric value
            // throws and is caught by OnLoad.
            if (!string.IsNullOrEmpty(value))
                splitContainer.SplitterPosition = Convert.ToInt32(value);

            string spliterPosition = IniHelper.Read($"base_spliterPositionMain_{SysModel.ModuleCode}");

            if (!string.IsNullOrEmpty(spliterPosition))
                splitMain.SplitterPosition = Convert.ToInt32(spliterPosition);
        }

        #endregion

        #region 帮助文档

        /// <summary>
        /// Opens the help document for this module in the browser.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // The tool name comes from the module configuration row loaded in InitializeSetting; a
            // null value becomes an empty string.
            WebBrowserUtil.StartWebBrowser(SysModel.ModuleCode, mRowItem["ToolsName"] + "");
        }


        #endregion
    }
}
