/*
 * Shows one base-data record read-only so it can be reviewed, together with its flow history,
 * extra detail tabs, custom menu commands, report printing, attachments and a reverse-audit
 * action. OnLoad settles the user's privilege and then runs its set-up steps in a fixed order:
 * InitializeSetting loads the module configuration and the record, InitializeControl builds the
 * grid, dynamic controls, tabs and print menu, and the later steps read fields filled by the
 * earlier ones. The record row _currentControlSource is shared by control binding, the watermark,
 * printing and reverse audit. Once loading has finished, splitter positions are saved per module
 * code through IniHelper.
 */
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace Talsanix.BaseInfo
{
    /// <summary>
    /// 基础单据审核
    /// </summary>
    public partial class FrmMain : BaseForm
    {
        #region 变量
        /// <summary>
        /// 当前选择行的datarow
        /// </summary>
        public DataRow mRowItem;

        /// <summary>
        /// 系统模块控制器
        /// </summary>
        public DynamicBaseInfoModel SysModel;

        /// <summary>
        /// 当前单据界面控制器
        /// </summary>
        public MyControl ControlObj;

        /// <summary>
        /// 窗体是否初始化完成
        /// </summary>
        private bool _isInitFinish = false;

        /// <summary>
        /// 保存反审确认信息
        /// </summary>
        string _auditAdvic;
        /// <summary>
        /// 保留上一审核步骤id
        /// </summary>
        int _beforeId = 0;
        /// <summary>
        /// 保存上一审核步骤字段值
        /// </summary>
        string _beforeMenuName;
        /// <summary>
        /// Operators of the previous pushed step, filled by InitPushOpers. After a successful
        /// reverse audit they are passed to PushHelper together with _beforeMenuName and _beforeId.
        /// </summary>
        string _beforeUsers;

        #region Rmf报表打印

        /// <summary>
        /// 是否导出为excel格式
        /// </summary>
        bool _isExcPrint;
        /// <summary>
        /// 打印sql语句
        /// </summary>
        string _mainPrintSql;

        /// <summary>
        /// 打印模式 如1;数据源
        /// </summary>
        string _printModeCond;

        /// <summary>
        /// Current flow step code of the record. InitializeSetting reads it from the prefixed
        /// "stepCode" column, or sets "0" when the table has no such column. The value "100" makes
        /// ExecuteBackSelect skip the step dialog.
        /// </summary>
        string _stepCode;

        /// <summary>
        /// 打印保存必须参数
        /// </summary>
        List<string> _printSaveParams = null;

        /// <summary>
        /// 当前选择行的datarow
        /// </summary>
        DataRow _currentControlSource;

        /// <summary>
        /// 控件集合
        /// </summary>
        DataTable _dtFileds;
        /// <summary>
        /// 添加群组列表
        /// </summary>
        DataTable _dtAddGroup;

        /// <summary>
        /// 审核控制器
        /// </summary>
        BaseAuditCommonModel _baseAuditModelObj;

        /// <summary>
        /// 其他应用程序中模块控制
        /// </summary>
        BaseAuditModel _baseInfoModelObj;

        /// <summary>
        /// 是否已审核水印
        /// </summary>
        WaterMark _waterMark;

        #endregion

        #endregion

        #region 构造函数
        /// <summary>
        /// The caller must assign SysModel before the form loads, because OnLoad reads it straight
        /// away and the constructor never sets it.
        /// </summary>
        public FrmMain()
        {
            InitializeComponent();
        }
        #endregion

        #region 系统事件
        /// <summary>
        /// 初始化
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Hidden in the finally block, so the wait form also closes when the privilege check
            // closes the form or a set-up step throws.
            WaitForm.ShowForm();
            try
            {
                // Privilege "3" is mapped to "1". Otherwise the privilege is looked up by ModuleId
                // when it is positive, else by ModuleCode, and stored as a string. For example,
                // ModuleId 0 with code "X" calls GetUserPurviewsByMenuCode("X").
                SysModel.Privilege = SysModel.Privilege.Equals("3") ? "1" : (SysModel.ModuleId > 0
                    ? BaseImpl.GetUserPurviewsByMenuId(SysModel.ModuleId + "") + ""
                    : BaseImpl.GetUserPurviewsByMenuCode(SysModel.ModuleCode) + "");
                // Without privilege the form closes and set-up stops, but the finally block still
                // runs.
                if (!SysModel.HasPrivilege())
                {
                    MessageUtil.Show(ResourceKeys.UnPurview);
                    this.Close();
                    return;
                }
                // Kept false during set-up so splitter events raised by layout changes are not
                // written to the ini store.
                _isInitFinish = false;
                this.Text = !string.IsNullOrEmpty(SysModel.FormText) ? SysModel.FormText : this.Text;

                // Must exist before InitializeControl, which reads its SystemTabFlowStep for the
                // flow grid.
                this._baseAuditModelObj = new BaseAuditCommonModel();

                //初始化设置
                InitializeSetting();
                //初始化界面
                InitializeControl();
                // Depends on _stepCode set by InitializeSetting.
                InitPushOpers();
                // Reads _baseInfoModelObj.PrintSql, which InitializeSetting creates. It must also
                // run before any print click, because the click handlers use _printSaveParams and
                // _isExcPrint.
                GetPrintOtherParam();
                InitCommonTools();
                //初始化上下分割条位置
                InitializeSplitterPosition();
            }
            catch (Exception ex)
            {
                // An exception skips all remaining set-up steps, and the form stays open with
                // whatever was built so far.
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModuleAudit);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
                _isInitFinish = true;//保证窗体载入完成后才触发拆分事件
            }
        }


        #region 初始化页面分割条位置
        private void InitializeSplitterPosition()
        {
            try
            {
                // The key includes the module code, so each module keeps its own left splitter
                // position. splitLeft_SplitterPositionChanged writes the value under the same key.
                string tmpValue = IniHelper.Read(string.Format("base_splitterPositionLeft_{0}", SysModel.ModuleCode));
                if (!string.IsNullOrEmpty(tmpValue))
                {
                    // A non-numeric stored value throws here and is reported by the catch below.
                    splitLeft.SplitterPosition = Convert.ToInt32(tmpValue);
                }
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show("初始化分割条出错!" + ex);
            }
        }
        #endregion

        #region 初始化设置
        /// <summary>
        /// 初始化设置
        /// </summary>
        private void InitializeSetting()
        {
            // Module configuration row. simpleButton1_Click also reads its ToolsName column later.
            this.mRowItem = MainImpl.GetSystemdllTab(SysModel.ModuleCode);
            _baseInfoModelObj = new BaseAuditModel(mRowItem);
            // With no FormKey the method returns early, leaving the column prefix, primary key,
            // control tables, record row and _stepCode unset.
            if (string.IsNullOrEmpty(_baseInfoModelObj.FormKey))
            {
                MessageUtil.Show(ResourceKeys.ModuleConfigError);
                return;
            }

            // The prefix builds prefixed column names such as the stepCode column, and it is
            // handed to the watermark.
            _baseInfoModelObj.PrefixKey = BaseImpl.GetColumnPrefix(_baseInfoModelObj.MenuTable);
            _baseInfoModelObj.ParmaryKey = BaseImpl.GetBasePrimaryKey(SysModel.ModuleCode);

            _dtFileds = BaseAuditImpl.GetControlLocation(_baseInfoModelObj.FormKey);
            _dtAddGroup = BaseModuleImpl.GetAddGroupData(_baseInfoModelObj.FormKey);
            // Loads the single record from the module table, using the primary key column name and
            // the primary value from SysModel.
            _currentControlSource = BaseAuditImpl.GetCurrentFlowRowData(_baseInfoModelObj.MenuTable, _baseInfoModelObj.ParmaryKey, SysModel.PrimaryValue);


            var stepCodeColumn = _baseInfoModelObj.PrefixKey + "stepCode";
            // With prefix P the column read is P + "stepCode". If the record table lacks that
            // column, the step code falls back to "0".
            _stepCode = _currentControlSource.Table.Columns.Contains(stepCodeColumn) ? _currentControlSource[stepCodeColumn] + "" : "0";

        }
        #endregion

        #region 初始化界面
        /// <summary>
        /// 初始化界面
        /// </summary>
        private void InitializeControl()
        {
            //表格加载
            gridFlow.SetReadOnlyColumns(BaseAuditImpl.GetFlowRecordColumn());
            // The flow history is selected by the flow-step table and the record's primary value.
            gridFlow.SetGridViewDataSource(BaseAuditImpl.GetFlowRecordData(_baseAuditModelObj.SystemTabFlowStep, SysModel.PrimaryValue));//流转记录
            // The paint handler draws the audited mark only after the bind callback has created
            // _waterMark.
            this.gridFlow.gridControl.Paint += new PaintEventHandler(gridFlow_Panint);
            gridFlow.GridView.RowStyle += gridFlow_RowStyle;

            // InitSetSize must run first, because BindTab's SetControlPanelHeight adjusts the
            // panel height that it sets.
            InitSetSize();
            CreateBaseInfoControl();
            BindTab();
            InitPrint();
        }

        /// <summary>
        /// 初始化推送的隐藏域
        /// </summary>
        void InitPushOpers()
        {
            // Looks up the pushed-operator row for this record and step. When it is null the
            // _before fields keep their defaults, 0 and null.
            var dr = BaseAuditImpl.GetPushedOpers(SysModel.PrimaryValue, _stepCode);
            if (dr != null)
            {
                _beforeMenuName = dr["menuname"] + "";
                _beforeUsers = dr["operators"] + "";
                _beforeId = Convert.ToInt32(dr["id"]);
            }
        }

        void gridFlow_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            // Negative handles have no data row behind them, so they are skipped.
            if (e.RowHandle >= 0)
            {
                DataRow row = gridFlow.GridView.GetDataRow(e.RowHandle);
                // Flow rows whose "sh" column equals "审" are drawn in blue.
                if ((row["sh"] + "") == "审")
                    e.Appearance.ForeColor = Color.Blue;
            }
        }

        /// <summary>
        /// 根据单据配置来获取窗体的大小
        /// </summary>
        private void InitSetSize()
        {
            DataRow row = BaseModuleImpl.GetControlParentSize(_baseInfoModelObj.FormKey);
            if (row != null)
            {
                int height = Convert.ToInt32(row["height"]);
                int width = Convert.ToInt32(row["width"]);
                // The form height is always set to the configured height plus 130, while the panel
                // height and form width change only for positive values. For example, height 400
                // and width 800 give a form 530 tall, a panel 400 tall and a form 1042 wide.
                this.Height = height + 130;
                pl_main.Height = height > 0 ? height : pl_main.Height;
                this.Width = width > 0 ? width + 242 : this.Width;
            }
        }

        /// <summary>
        /// 动态创建单据界面
        /// </summary>
        private void CreateBaseInfoControl()
        {
            // A new MyControl is created on each load and bound to the record's primary value
            // before its controls are built from _dtFileds.
            this.ControlObj = new MyControl();
            ControlObj.PrimaryValue = SysModel.PrimaryValue;
            //初始化控件
            ControlObj.InitControl(_dtFileds, pl_main, _dtAddGroup);
            //设置表头为只读
            ControlObj.SetReadOnlyAllControl(true, true);

            // Values are filled in this callback rather than right away, so the record is shown,
            // and the watermark created, only once the control raises it.
            ControlObj.OnDataSourceBindCallBack += ControlObj_OnDataSourceBindCallBack;
        }

        void ControlObj_OnDataSourceBindCallBack(object sender, EventArgs e)
        {
            // CanExecControl is set to false before the record row's values are copied into the
            // read-only controls.
            ControlObj.CanExecControl = false;
            ControlObj.SetAllControlValue(_currentControlSource, false);
            // From this point gridFlow_Panint draws the audited mark.
            _waterMark = new WaterMark(_baseInfoModelObj.PrefixKey, _currentControlSource);

        }

        /// <summary>
        /// 绑定表体数据
        /// </summary>
        private void BindTab()
        {
            // The tab control needs Model set before InitTabPages builds its pages.
            baseTab.Model = this.SysModel;
            baseTab.InitTabPages(GetTabDetails());
            SetControlPanelHeight();
        }

        private List<GridDetailModel> GetTabDetails()
        {
            List<GridDetailModel> list = new List<GridDetailModel>();
            // Every attach-tab row configured for the module becomes one GridDetailModel, with
            // both extra filters left empty.
            DataTable dt = BaseAuditImpl.GetAttachTabs(SysModel.ModuleCode, "", "");
            foreach (DataRow row in dt.Rows)
            {
                list.Add(new GridDetailModel(row));
            }
            return list;
        }
        /// <summary>
        /// 动态调整窗体高度
        /// </summary>
        private void SetControlPanelHeight()
        {
            // With tabs, the panel is at least 350 tall and the form is the panel height plus 300;
            // for example, a panel of 280 becomes 350 and the form 650. Without tabs, the form
            // grows only when the panel exceeds 600, and only Panel1 of splitLeft stays visible.
            if (baseTab.TabControlObj.TabPages.Count > 0)
            {
                pl_main.Height = pl_main.Height < 350 ? 350 : pl_main.Height;
                this.Height = pl_main.Height + 300;
            }
            else
            {
                this.Height = pl_main.Height > 600 ? pl_main.Height : this.Height;
                if (baseTab.TabControlObj.TabPages.Count == 0)
                    splitLeft.PanelVisibility = DevExpress.XtraEditors.SplitPanelVisibility.Panel1;
            }
        }
        #endregion

        #endregion

        #region 通用权限控制
        /// <summary>
        /// 通用权限控制
        /// </summary>
        private void InitCommonTools()
        {
            // Adds one bar button for each configured right-menu row of type DetailTow.
            DataTable dt = BaseModuleImpl.GetBaseGridRightMenus(SysModel.ModuleCode, ModuleType.DetailTow);
            foreach (DataRow row in dt.Rows)
            {
                var itemCommon = new DevExpress.XtraBars.BarButtonItem();
                itemCommon.Caption = row["menuname"] + "";
                // The row is kept in Tag so itemCommon_ItemClick knows which command to apply.
                itemCommon.Tag = row;
                itemCommon.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(itemCommon_ItemClick);
                pMenu.AddItem(itemCommon);
            }

            // The tools drop-down is disabled when no commands are configured.
            drop_tools.Enabled = dt.Rows.Count > 0;
        }

        #region 通用权限按扭事件

        /// <summary>
        /// 通用权限
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void itemCommon_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // A new CommonMenu is built on each click from the current SysModel and ControlObj,
            // then applies the clicked row.
            var row = e.Item.Tag as DataRow;
            CommonMenu menu = new CommonMenu(this.SysModel, this.ControlObj);
            menu.Apply(row);
        }
        #endregion
        #endregion

        #region 已审核水印
        void gridFlow_Panint(object sender, PaintEventArgs e)
        {
            // Nothing is drawn until ControlObj_OnDataSourceBindCallBack has created _waterMark.
            if (null != _waterMark)
            {
                System.Windows.Forms.Control control = sender as System.Windows.Forms.Control;
                GraphicsText graphicsText = new GraphicsText();
                graphicsText.Graphics = e.Graphics;
                StringFormat format = new StringFormat();
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                // Centres a 90 by 32 box on the grid; for example, a 500 by 300 grid gives left
                // 205 and top 134.
                int left = (control.Width - 90) / 2;
                int top = (control.Height - 32) / 2;
                // The caption is drawn centred at (left, top) and rotated by -20 degrees through
                // GraphicsText.
                graphicsText.DrawString("已审核", new Font("宋体", 20, FontStyle.Bold), new SolidBrush(Color.Red), new PointF(left, top), format, -20);

                // Translate first and then rotate, so the rectangle at (-45, -19) is centred on
                // the same point and tilted by the same -20 degrees as the caption.
                e.Graphics.TranslateTransform(left, top); //将图形旋转
                e.Graphics.RotateTransform(-20f);

                e.Graphics.DrawRectangle(new Pen(Color.Red, 2), new Rectangle(-45, -19, 90, 32));
            }
        }
        #endregion

        #region RMF报表打印部分

        #region 初始化打印
        /// <summary>
        /// 初始化打印
        /// </summary>
        private void InitPrint()
        {
            // When print templates from this query exist, each row becomes a button tagged with
            // its row and handled by OnPrintItem70Click. Otherwise the '|'-separated PrintFile
            // names become buttons tagged with the name and handled by OnPrintItemClick.
            DataTable dtPrint = BaseImpl.GetPrintTemp70(SysModel.ModuleCode);
            if (dtPrint.Rows.Count > 0)
            {
                for (int i = 0; i < dtPrint.Rows.Count; i++)
                {
                    DataRow row = dtPrint.Rows[i];
                    DevExpress.XtraBars.BarButtonItem item = new DevExpress.XtraBars.BarButtonItem();
                    int iIndex = i + 1;
                    // The caption drops the .rmf and .frx extensions; for example, "Label.rmf"
                    // shows as "Label".
                    item.Caption = (row["printFile"] + "").Replace(".rmf", "").Replace(".frx", "");
                    item.Tag = row;
                    item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPrintItem70Click);
                    pMprint.AddItem(item);
                }
            }
            else
            {
                if ((_baseInfoModelObj.PrintFile + "") != "")
                {
                    // For example, "A.rmf|B.frx" gives two buttons, "A" and "B".
                    var names = _baseInfoModelObj.PrintFile.Split('|');
                    for (int i = 0; i < names.Length; i++)
                    {
                        DevExpress.XtraBars.BarButtonItem item = new DevExpress.XtraBars.BarButtonItem();
                        int iIndex = i + 1;
                        item.Caption = names[i].Replace(".rmf", "").Replace(".frx", "");
                        item.Tag = names[i];
                        item.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(OnPrintItemClick);
                        pMprint.AddItem(item);
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// 获取打印其他的参数
        /// </summary>
        protected void GetPrintOtherParam()
        {
            //分两部分获取，格式：打印模式<<@Module_id;数据源@;打印文件名.rmf(或.frx)||单据头打印sql语句>>查询主表部分语句
            if (_baseInfoModelObj.PrintSql.Contains("<<"))
            {
                // Splits on the first ">>" only. For example, "<<M;S>>SQL" gives _printModeCond
                // "M;S" once "<<" is removed, and _mainPrintSql "SQL".
                string[] strs = _baseInfoModelObj.PrintSql.Split(new[] { ">>" }, 2, StringSplitOptions.None);
                _mainPrintSql = strs[1];
                _printModeCond = strs[0].Replace("<<", "");
            }

            //判断打印模式是否是1;formId格式
            if ((!string.IsNullOrEmpty(_printModeCond)) && _printModeCond.IndexOf(';') > 0)
            {
                string[] conds = _printModeCond.Split(';');

                DataRow report = AttachImpl.GetSystemModule(conds[0]);
                string tableName = report["TableName"] + "";
                string modType = report["modType"] + "";
                string prefix = BaseImpl.GetColumnPrefix(tableName);
                // Modules of type "1" use their configured base primary key; other types use
                // prefix + "billdocument_id".
                string pkName = modType == "1" ? BaseImpl.GetBasePrimaryKey(conds[0]) : prefix + "billdocument_id";

                // Layout: [0] table, [1] prefix, [2] key column name, [3] data-source part, [4]
                // module code, [5] main SQL. OnPrintItemClick later overwrites [3] with the
                // record's key value and [5] with the filled SQL.
                _printSaveParams = new List<string>() { tableName, prefix, pkName, conds[1], conds[0], _mainPrintSql };

                //判断是否导出为excel格式
                if (modType == "1")
                {
                    var model = new ModuleModel(MainImpl.GetSystemdllTab(conds[0]));
                    if (model != null) _isExcPrint = model.PrintType == 3;
                }
                else if (modType == "2")
                {
                    var model = new BaseAccraditationModel(BillAuditImpl.GetPubAuditProperty(conds[0]));
                    if (model != null) _isExcPrint = model.BillPrintType == 3;
                }
            }
            return;
        }

        /// <summary>
        /// 打印基础资料
        /// </summary>
        protected void OnPrintItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The Tag holds the file name set by InitPrint's fallback branch.
            var printfile = e.Item.Tag + "";

            string printPath = PubUtil.PrintFileAbsolutelyPath;

            // The external print program must exist at this path, otherwise nothing is printed.
            if (!File.Exists(printPath))
            {
                MessageUtil.Show(ResourceKeys.NotFoundPrintFile);
                return;
            }
            if (_currentControlSource == null)
            {
                MessageUtil.Show(ResourceKeys.SelectRowIsNull);
                return;
            }
            try
            {
                // Placeholders in all three SQL statements are filled from the current record row.
                string printSql = ReplaceHelper.ReplaceRowParam(_currentControlSource, _baseInfoModelObj.PrintSql);
                string printSql1 = ReplaceHelper.ReplaceRowParam(_currentControlSource, _baseInfoModelObj.PrintSql1);
                string printSql2 = ReplaceHelper.ReplaceRowParam(_currentControlSource, _baseInfoModelObj.PrintSql2);
                // Template files go through FastReport. printSql2 is split on ';', and when a
                // print mode is configured, printSql1 and the filled main SQL are appended; for
                // example, "q1;q2" becomes [q1, q2, printSql1, main].
                if (printfile.Contains(PrintUtil.TemplateFlag))
                {
                    //打印方式2
                    var list = printSql2.Split(';').ToList();
                    string otherPrintSql = string.Empty;
                    if (_printSaveParams != null && _printSaveParams.Count > 0)
                    {
                        _printSaveParams[5] = otherPrintSql = ReplaceHelper.ReplaceRowParam(_currentControlSource, _mainPrintSql);
                        // Takes the record's value under the key column name stored in [2].
                        _printSaveParams[3] = _currentControlSource[_printSaveParams[2]] + "";
                        list.Add(printSql1);
                        list.Add(otherPrintSql);
                    }

                    //填充打印主表的值
                    PrintUtil.OnAfterPrint -= OnReportPrintAfter;
                    // Removing the handler first keeps repeated clicks from subscribing it more
                    // than once. OnFormClosed removes it again.
                    PrintUtil.OnAfterPrint += OnReportPrintAfter;
                    PrintUtil.FastReportPrint(list, printfile, _isExcPrint);
                }
                else
                {
                    // Files without the template flag go to the external print DLL with the three
                    // filled SQL statements and the module's PrintType.
                    DelphiHelper.LoadDelphiDll(printPath, printPath, printfile, printSql, printSql1, _baseInfoModelObj.PrintType, printSql2);
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
                LogHelper.Instance.WriteError(ex);
            }
        }

        /// <summary>
        /// 自动打印
        /// </summary>
        protected void OnPrintItem70Click(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The Tag row comes from InitPrint's first branch.
            var row = e.Item.Tag as DataRow;
            string printfile = row["printFile"] + "";
            string printName = row["printName"] + "";
            string printParams = row["printParams"] + "";
            string printType = row["printType"] + "";
            string sourceType = row["sourceType"] + "";
            string printPath = PubUtil.PrintFileAbsolutelyPath70;
            if (!File.Exists(printPath))
            {
                MessageUtil.Show(ResourceKeys.NotFoundPrintFile);
                return;
            }
            if (_currentControlSource == null)
            {
                MessageUtil.Show(ResourceKeys.SelectRowIsNull);
                return;
            }
            try
            {
                // Source types "2" and "3" receive the whole record as JSON; other types get the
                // row's values filled into printParams.
                printParams = (sourceType != "2" && sourceType != "3") ? ReplaceHelper.ReplaceRowParam(_currentControlSource, printParams) : JsonUtil.ToJsonObject(_currentControlSource);
                // printType must be integer text, otherwise Convert throws and the catch below
                // reports it.
                DelphiHelper.LoadDelphiDll(printPath, printPath, SysModel.ModuleCode, printName, printParams, Convert.ToInt32(printType));
            }
            catch (Exception ex)
            {
                MessageUtil.Show(ex.Message + "\r\n" + ex.StackTrace);
                LogHelper.Instance.WriteError(ex);
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Detaching here means a closed form no longer receives print callbacks.
            PrintUtil.OnAfterPrint -= OnReportPrintAfter;
            base.OnFormClosed(e);
        }

        private void OnReportPrintAfter(object sender, EventArgs e)
        {
            // Without a print mode there is no record to save.
            if (_printSaveParams == null) return;
            int result = BaseModuleImpl.SavePrintRecord(_printSaveParams[0], _printSaveParams[1], _printSaveParams[2],
                _printSaveParams[3], _printSaveParams[4]);
        }

        #region 附件
        private void btnAttach_Click(object sender, EventArgs e)
        {
            // Attachments are keyed by the record's primary value, so a blank value stops here.
            if (string.IsNullOrWhiteSpace(SysModel.PrimaryValue))
            {
                MessageUtil.Show(ResourceKeys.NotFoundMaterielNo);
                return;
            }

            //新网络附件
            string newNetUrl = "pages/PhotoView.html?left=1&username={0}&password={1}&id={2}&isview={3}&dllcoid=";
            // The web page address is filled with the current user name, password and primary
            // value, plus a view flag: "0" while the return button is enabled, else "1".
            newNetUrl = string.Format(newNetUrl, ERPInfo.Instance.UserName, ERPInfo.Instance.Password, this.SysModel.PrimaryValue, this.btnReturn.Enabled ? "0" : "1");

            //动态模块参数
            string[] strLoadArgs = string.Format(ModuleArgs.DefaultArgs, SysModel.FormText, SysModel.UserId, SysModel.UserName, SysModel.Privilege, SysModel.ModuleCode).Split('~');

            // When BsAttachFlag is "1", the browser module receives ["", " ", newNetUrl].
            // Otherwise the photo viewer receives its formatted arguments, the IsView flag,
            // MenuDirId and an empty string. Both sets follow the '~'-split default arguments.
            string[] strArgs = (!SystemInfo.Instance.BsAttachFlag.Equals("1") ? new[]
            {
                string.Format(ModuleArgs.PubPhotoViewArgs, this.SysModel.PrimaryValue),
                this.SysModel.IsView ? "1" : "0",
                _baseInfoModelObj.MenuDirId + "",""
             } : new[] { "", " ", newNetUrl });

            string[] args = strLoadArgs.Concat(strArgs).ToArray();
            var loadForm = FormHelper.LoadDllForm(SystemInfo.Instance.BsAttachFlag.Equals("1") ? ResourceDynamic.PubBrower : ResourceDynamic.PhotoView, args);
            // Shown modally, so this form waits until the attachment window closes.
            var result = loadForm.SubForm.ShowDialog();
        }
        #endregion
        #endregion

        #region 拆分事件
        /// <summary>
        /// 控制左右方向分割条位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void splitLeft_SplitterPositionChanged(object sender, EventArgs e)
        {
            // Writes only after load has finished, so positions set during layout are not saved.
            if (_isInitFinish)
            {
                IniHelper.Write(string.Format("base_splitterPositionLeft_{0}", SysModel.ModuleCode), splitLeft.SplitterPosition + "");
            }
        }
        private void splitMain_SplitterPositionChanged(object sender, EventArgs e)
        {
            if (_isInitFinish)
            {
                // Uses its own key, distinct from the left splitter's key.
                // InitializeSplitterPosition restores only the left splitter.
                IniHelper.Write(string.Format("base_spliterPositionMain_{0}", this.SysModel.ModuleCode), this.splitMain.SplitterPosition + "");
            }
        }
        #endregion

        #region 审核&&返审


        /// <summary>
        /// Returns -9 when there is no row or the dialog is cancelled, -1 when BackSelected is "0",
        /// 0 when the step is "100", and otherwise the step chosen in FrmBackSelect. OnReturnClick
        /// stops only on -9 and passes any other value to Audit as the target step.
        /// </summary>
        private int ExecuteBackSelect(DataRow row)
        {
            if (row == null)
            {
                MessageUtil.Show(ResourceKeys.NoFindAntiauditBill);
                return -9;
            }

            //反审方式【0不允许反审 1可直接反审 2操作员选择反审步骤】
            if (_baseInfoModelObj.BackSelected == "0")
            {
                return -1;
            }
            if (_stepCode == "100")
                return 0;

            FrmBackSelect frm = new FrmBackSelect();
            frm.Sysmodel = this.SysModel;
            frm.StepCode = _stepCode;
            frm.ModuleModelObj = _baseInfoModelObj;

            // InitControl reads the properties assigned above, so it must come after them.
            frm.InitControl();

            if (frm.ShowDialog() != DialogResult.OK) return -9;

            // The confirmation text entered in the dialog is kept in _auditAdvic.
            _auditAdvic = frm.ComfirmMsg;
            return frm.SelectStepCode;
        }

        /// <summary>
        /// 返审
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReturnClick(object sender, EventArgs e)
        {
            var obj = ExecuteBackSelect(_currentControlSource);
            if (obj == -9)
                return;//用户选择自行取消

            // The user must still confirm before the audit procedure runs.
            if (MessageUtil.Show(string.Format(ResourceKeys.ConfimAuditFailAndReturnBill), MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Runs the "R" action for the current step and record through the configured
                // procedure, with obj as the target step. Only the result "1" counts as success;
                // any other value appears in the failure message.
                string resParam = BaseAuditImpl.Audit(SysModel, _stepCode, SysModel.PrimaryValue, "", _baseAuditModelObj.ProcedureName, "R", "", "", "", "", true, obj);
                if ("1".Equals(resParam))
                {
                    MessageUtil.Show(ResourceKeys.ForcedSuccess);

                    //提前获取自己上一步的相关参数用于推送消息
                    PushHelper push = new PushHelper(SysModel.PrimaryValue, _stepCode, SysModel.ModuleCode,
                        _beforeUsers, _beforeMenuName, _beforeId);
                    push.Push_Base_Oper_Message();

                    // Setting DialogResult closes the form when it is shown modally and reports OK
                    // to the caller.
                    this.DialogResult = DialogResult.OK;
                }
                else MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, resParam));
            }
        }
        #endregion

        private void simpleButton1_Click(object sender, EventArgs e)
        {
            // Opens the web page for the module, using ToolsName from the configuration row read
            // in InitializeSetting.
            WebBrowserUtil.StartWebBrowser(this.SysModel.ModuleCode, mRowItem["ToolsName"] + "");
        }
    }

}
