/*
 * Shows one bill's detail rows in the left grid; clicking a row fills the main grid and, when the
 * module has a linked detail module, the bottom grid, using SQL from module metadata with that
 * row's values filled in. OnLoad runs four steps in order: read the bill and its flag, wire the
 * left grid, build the module models and bottom grid, then build the header controls, load the
 * left grid and set what is visible from the bill status. The save, barcode and add actions run
 * their SQL and then reload both grids from the query each last ran. Closing runs a configured
 * query that can ask the user and cancel the close.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.ProductBarCode
{
    /// <summary>
    /// 打印模板界面
    /// </summary>
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// Field row for the left grid; its fieldsqlid and fieldsqlname fill the row placeholders,
        /// and it is null when the module defines no such field, in which case row clicks are not
        /// wired.
        /// </summary>
        public DataRow LeftRowObj;//左-表头对像
        private string _primaryLeftKey;//左边表格主键列名称
        public ModuleModel MoudleObj;
        public ModuleModel MoudleBottomObj;//中表明细
        public List<GridDetailModel> GridDetailModelObjs;//下表明细模块表体模型对象
        private DataTable _dtFields;
        private readonly DataRow[] _nullFields = new DataRow[0];//必填字段集
        private DataRow _drBillInfo;
        public BillModel BillModelObj;
        /// <summary>
        /// Every load step reads this, so it must be set before the form is shown; if it is not,
        /// loading fails inside OnLoad's try and the error is logged and shown.
        /// </summary>
        public DynamicBarCodeModel SysModel;
        public DynamicModuleModel dmoudelModel;
        public DynamicModuleModel moudelModel;
        private DataTable _controlTable;
        private DataTable _detailColumns;
        public string BillRelation;
        public int MxId;
        public string BillStatus;
        public string typename;
        private GridControlEx gcLeft;
        private SplitContainerControl splitMainControl;

        public GridControlEx GridControlObj { get { return gcMain; } }
        public MyControl ControlObj { get; private set; }
        public int ControlHeight { get; private set; }
        /// <summary>
        /// Starts true and is cleared by SetInterfaceState. InitializeSetting and InitControls read
        /// it later to decide whether the grids get right-click menus.
        /// </summary>
        public bool Ispower = true;
        private SplitContainerControl splitRightControl;
        private GridControlEx gcMain;
        private addControl addControl;
        private GridControlEx gcBottom;
        private PanelControl pl_top;
        private PanelControl pl_top_main;
        private PanelControl pl_top_right;
        private SimpleButton btn_save;
        private SimpleButton but_CreatBarCode;
        private IContainer components = null;

        public FrmMain()
        {
            InitializeComponent();
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            try
            {
                // The order matters: Ispower is settled here before the next steps read it, and
                // InitializeSetting builds moudelModel and MoudleObj, which InitControls uses.
                SetInterfaceState();
                SetLeftGridView();
                InitializeSetting();

                InitControls();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                // Runs in finally so the wait form closes even when loading throws.
                WaitForm.HideForm();
            }
        }
        protected void SetInterfaceState()
        {
            try
            {
                BillModelObj = new BillAuditModel(BillImpl.GetBillInfo(SysModel.ModuleCode));
                BillModelObj.MasterPreFix = BaseImpl.GetColumnPrefix(BillModelObj.MasterTable);
                BillModelObj.DetailPreFix = BaseImpl.GetColumnPrefix(BillModelObj.DetailTable);
                // Reads the master row by the bill's primary key, with single quotes doubled. If
                // no row matches, Rows[0] throws and OnLoad reports the error.
                DataRow drInfo = SqlHelper.ExecuteDataTable(string.Format("SELECT * FROM {2} WHERE {0}='{1}'",
                    BillModelObj.PrimaryKey, (SysModel.BillDocumentId + "").Replace("'", "''"), BillModelObj.MasterTable)).Rows[0];
                // The prefixed stepover column locks the form when it reads "1" or "true" in any
                // case. For example, "True" locks it, while DBNull becomes "" and leaves it
                // editable.
                if ("1".Equals(drInfo[BillModelObj.MasterPreFix + "stepover"] + "") || "true".Equals((drInfo[BillModelObj.MasterPreFix + "stepover"] + "").ToLower()))
                {
                    but_CreatBarCode.Enabled = btn_save.Enabled = false;
                    Ispower = false;

                }
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// 设置左边GridView
        /// </summary>
        protected void SetLeftGridView()
        {
            LeftRowObj = BaseModuleImpl.GetBaseLeftTreeField(SysModel.MoudelId);
            if (LeftRowObj != null)
            {
                DataTable dt = BaseModuleImpl.GetBaseLeftGridField(SysModel.MoudelId);
                DataTable dtColor = BaseModuleImpl.GetBaseGridRowColors(LeftRowObj["fieldKey"] + "");
                // Wraps the field name as a placeholder, so a fieldsqlname of billid gives
                // "{billid}".
                BillRelation = "{" + LeftRowObj["fieldsqlname"] + "}";
                gcLeft.GridView.RowClick += OnGridViewRowClick;
                gcLeft.SetGridRowColors(dtColor);
                gcLeft.SetReadOnlyColumns(dt, GridCustomColumnStruct.BaseLeftGridView + SysModel.MoudelId);
            }

            // Looks up the bill type name by module code, with one character stripped by replace.
            // If no row is found, the null scalar plus "" gives an empty string.
            typename = SqlHelper.ExecuteScalar(string.Format("select  replace(typename,'单','') as typename  from p_systembilltype where typecode='{0}'",
                (SysModel.ModuleCode + "").Replace("'", "''"))) + "";



        }

        private void InitializeSetting()
        {
            // Module model for SysModel.MoudelId, with null replaced by "".
            moudelModel = new DynamicModuleModel("0", ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", SysModel.MoudelId ?? "", "0");
            MoudleObj = new ModuleModel(MainImpl.GetSystemdllTab(moudelModel.ModuleCode));
            ControlObj = new MyControl();
            // Built from the module's MenuSql; OnGridViewRowClick later fills the same MenuSql
            // from the clicked row to load the main grid.
            ControlObj = new MyControl(MoudleObj.MenuSql, null, null, null, null);
            GridDetailModelObjs = GetDetailGrids();
            // Indexes the first detail page, so the module needs at least one detail or add-tab
            // row; otherwise this throws.
            var dpModule = GridDetailModelObjs[0].UnionModule;//明细表
            // With no linked module, MoudleBottomObj stays null and row clicks load only the main
            // grid.
            if (dpModule != null)
            {
                var dmoudel = new DynamicModuleModel("0", ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", dpModule ?? "", "0");
                MoudleBottomObj = new ModuleModel(MainImpl.GetSystemdllTab(dmoudel.ModuleCode));
                // The add control gets the linked module and SysModel.AddbtnSql; OnGridAddCallBack
                // later runs its addbtnSql.
                addControl.InitControls(dmoudel, SysModel.AddbtnSql);
                DataTable dt = BaseModuleImpl.GetBaseGridColumns(dpModule);
                gcBottom.Model = dmoudel;
                gcBottom.SetReadOnlyColumns(dt, GridCustomColumnStruct.BaseMainGridView + MoudleObj.FormKey);
                if (Ispower)
                {
                    gcBottom.SetGridRightMenus(BaseModuleImpl.GetBaseGridRightMenus(dmoudel.ModuleCode, ModuleType.TableView),
                    dmoudel, OnGridViewRightCallBack, ControlObj);
                }
            }
            // An AddFlag of "1" hides the add control, so OnGridAddCallBack cannot be triggered.
            if (SysModel.AddFlag == "1")
            {
                addControl.Visible = false;
            }

            _dtFields = BaseModuleImpl.GetControlLocation(MoudleObj.FormKey, moudelModel.ModuleCode);

            addControl.OnAddGridCallback += OnGridAddCallBack;
        }
        /// <summary>
        /// 隐藏控件
        /// </summary>
        private void HideControls()
        {
            foreach (System.Windows.Forms.Control control in pl_top_main.Controls)
            {

                if (control is SimpleButton)
                {
                    {
                        SimpleButton btn = control as SimpleButton;
                        btn.Visible = false;

                    }


                }


            }
        }
        /// <summary>
        /// 得到所有的表体
        /// </summary>
        /// <returns></returns>
        private List<GridDetailModel> GetDetailGrids()
        {
            List<GridDetailModel> gridObjs = new List<GridDetailModel>();
            // Uses the detail pages if there are any, and falls back to the add-tab detail rows
            // only when there are none.
            DataTable dtTables = BaseModuleImpl.GetBaseDetailPages(moudelModel.ModuleCode);
            if (dtTables.Rows.Count == 0)
            {
                dtTables = BaseModuleImpl.GetBaseAddTabDetail(moudelModel.ModuleCode);
            }
            foreach (DataRow dr in dtTables.Rows)
            {
                DataTable dtColumns = ReportImpl.GetReportDetailColumns(moudelModel.ModuleCode, dr["id"] + "");
                // One model per page row, with the report columns for that page's id.
                gridObjs.Add(new GridDetailModel(dr, dtColumns, GridCustomColumnStruct.BaseDetailGridView, false));
            }
            return gridObjs;
        }
        private void InitControls()
        {



            _drBillInfo = BaseAuditImpl.GetCurrentFlowRowData(BillModelObj.MasterTable, BillModelObj.PrimaryKey, SysModel.BillDocumentId);
            // The status is read from the RtagidKey column of the bill's current flow row as text,
            // and it drives the visibility choice at the end.
            BillStatus = _drBillInfo[BillModelObj.RtagidKey] + "";

            _controlTable = BaseModuleImpl.GetControlLocation(MoudleObj.FormKey, moudelModel.ModuleCode);
            // Header controls are created inside pl_top_main and then set by
            // SetReadOnlyAllControl; the barcode action reads their values.
            ControlObj.InitControl(_controlTable, pl_top_main, BaseModuleImpl.GetAddGroupData(MoudleObj.FormKey));
            ControlObj.SetReadOnlyAllControl(false, true);

            _detailColumns = BillImpl.GetDetailColumns(SysModel.ModuleCode);
            gcLeft.Model = SysModel;
            gcLeft.ParentControl = ControlObj;
            DataTable dt = BaseModuleImpl.GetBaseGridColumns(moudelModel.ModuleCode);//模块所有的列
            gcMain.SetEditColumns(dt, GridCustomColumnStruct.BaseMainGridView + MoudleObj.FormKey);
            gcMain.Model = moudelModel;

            // The left grid lists the bill's details from DetailSql, with the bill id substituted.
            gcLeft.SetGridViewDataSource(BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceParamToValue(BillModelObj.DetailSql, SysModel.BillDocumentId)));
            if (Ispower)
            {
                gcMain.SetGridRightMenus(BaseModuleImpl.GetBaseGridRightMenus(moudelModel.ModuleCode, ModuleType.TableView),
                   moudelModel, OnGridViewRightCallBack, ControlObj);
            }

            // For red-flag bills status "1" is the open case, otherwise status "0" is. The open
            // case shows only Panel1 (main grid and add control); any other status hides the
            // header controls and barcode button. For example, isRedFlag "0" with status "2" hides
            // both and keeps both panels.
            if (SysModel.isRedFlag.Equals("1"))
            {
                if ("1".Equals(BillStatus))
                {
                    splitRightControl.PanelVisibility = SplitPanelVisibility.Panel1;
                }
                else
                {
                    pl_top_main.Visible = false;
                    but_CreatBarCode.Visible = false;
                }
            }
            else
            {
                if ("0".Equals(BillStatus))
                {
                    splitRightControl.PanelVisibility = SplitPanelVisibility.Panel1;
                }
                else
                {
                    pl_top_main.Visible = false;
                    but_CreatBarCode.Visible = false;
                }
            }



        }
        private void OnGridViewRowClick(object sender, EventArgs e)
        {

            DataRow row = gcLeft.GetViewFocusedDataRow();
            // The field placeholder is replaced by the clicked row's value; int.Parse throws if
            // the result is not an integer.
            MxId = int.Parse(ReplaceHelper.ReplaceRowParam(row, "{" + LeftRowObj["fieldsqlid"] + "}" ));
            string sql = ReplaceHelper.ReplaceRowParam(row, MoudleObj.MenuSql);
            // Storing the query lets the save, add and barcode actions reload the same rows later.
            gcMain.LastSearchSql = sql;
            gcMain.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcMain.LastSearchSql));
            if (MoudleBottomObj == null) return;
            string bottomSql = ReplaceHelper.ReplaceRowParam(row, MoudleBottomObj.MenuSql);
            // The bottom query is filled first from the clicked row and then from the bill's flow
            // row, so it can use placeholders from both.
            bottomSql = ReplaceHelper.ReplaceRowParam(_drBillInfo, bottomSql);
            gcBottom.LastSearchSql = bottomSql;
            gcBottom.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcBottom.LastSearchSql));

        }
        protected void OnGridViewRightCallBack(object sender, EventArgs e)
        {
            // Only refreshes once a row click has set the main query.
            if (gcMain.LastSearchSql != null)
            {
                gcMain.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcMain.LastSearchSql));
                gcBottom.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcBottom.LastSearchSql));
                MessageUtil.Show("成功!");
            }
        }

        protected void OnGridAddCallBack(object sender, EventArgs e)
        {
            if (addControl.addbtnSql == null) return;
            int result = SqlHelper.ExecuteNonQuery(addControl.addbtnSql);
            // Refreshes only when exactly one row is affected; any other count returns with no
            // message.
            if (result == 1)
            {
                gcMain.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcMain.LastSearchSql));
                gcBottom.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcBottom.LastSearchSql));
                MessageUtil.Show("成功!");
            }
        }



        private void but_CreatBarCode_Click(object sender, EventArgs e)
        {
            DataRow row = gcLeft.GetViewFocusedDataRow();
            // Placeholders are filled first from the header control values and then from the
            // focused left row.
            string sql = ControlObj.ReplaceControlValue(SysModel.BillbtnSql);
            sql = ReplaceHelper.ReplaceRowParam(row, sql);
            string iscreatebarcode = SqlHelper.ExecuteScalar(sql) + "";
            // A scalar of "1" means success; any other value is shown as the message, so a null
            // result shows an empty message.
            if (iscreatebarcode == "1")
            {
                gcMain.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcMain.LastSearchSql));
                gcBottom.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcBottom.LastSearchSql));
                MessageUtil.Show("成功!");
            }
            else
            {
                MessageUtil.Show(iscreatebarcode);
            }
        }
        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void btn_save_Click(object sender, EventArgs e)
        {
            // Stops before writing when the required-field check on the main grid fails.
            if (!GridExtend.ValidateNullRequired(gcMain.GridView, _nullFields)) return;
            try
            {
                if (GridControlObj != null && GridControlObj.AdapterObj != null)
                {
                    // Writes the changes in the main grid's DataTable through its adapter, and
                    // confirms only when more than zero rows change.
                    var result = GridControlObj.AdapterObj.Update(gcMain.GridControl.DataSource as DataTable);
                    if (result > 0)
                    {
                        MessageUtil.Show(ResourceKeys.SaveSuccess);
                    }
                }
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("基础档案明细保存失败", ex);
                MessageUtil.Show(ex);

            }
            finally
            {
                // Reloads both grids after success or failure, so they show what is in the
                // database.
                gcMain.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcMain.LastSearchSql));
                gcBottom.SetGridViewDataSource(BaseImpl.GetAdapterResult(gcBottom.LastSearchSql));
            }

        }

        void FrmMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {

                DataRow row = gcLeft.GetViewFocusedDataRow();
                string commandText = ReplaceHelper.ReplaceRowParam(row, SysModel.ClosebtnSql);
                // A scalar of "1" lets the form close; any other value is shown as a Yes/No
                // prompt.
                var info = SqlHelper.ExecuteScalar(commandText);
                var infostr = info + "";
                if (infostr == "1")
                {
                    e.Cancel = false;
                }
                else
                {
                    DialogResult = MessageUtil.Show(string.Format(infostr), MessageBoxButtons.YesNo);
                    if (DialogResult == DialogResult.No)
                    {
                        // Only No cancels; Yes lets the close go on.
                        e.Cancel = true;
                    }
                }
            }
            catch (Exception)
            {

                throw;
            }

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The left grid fills the left panel at 290 pixels. The right panel has a top bar with
        /// header controls and the two buttons, above a vertical split with the main grid and add
        /// control on top and the bottom grid below. Button and closing handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            gcLeft = new GridControlEx();
            splitMainControl = new SplitContainerControl();
            splitRightControl = new SplitContainerControl();
            gcMain = new GridControlEx();
            addControl = new addControl();
            gcBottom = new GridControlEx();
            pl_top = new PanelControl();
            pl_top_main = new PanelControl();
            pl_top_right = new PanelControl();
            btn_save = new SimpleButton();
            but_CreatBarCode = new SimpleButton();
            ((ISupportInitialize)splitMainControl).BeginInit();
            splitMainControl.SuspendLayout();
            ((ISupportInitialize)splitRightControl).BeginInit();
            splitRightControl.SuspendLayout();
            ((ISupportInitialize)pl_top).BeginInit();
            pl_top.SuspendLayout();
            ((ISupportInitialize)pl_top_main).BeginInit();
            ((ISupportInitialize)pl_top_right).BeginInit();
            pl_top_right.SuspendLayout();
            SuspendLayout();
            // 
            // gcLeft
            // 
            gcLeft.AdapterObj = null;
            gcLeft.Dock = DockStyle.Fill;
            gcLeft.Location = new Point(0, 0);
            gcLeft.Margin = new Padding(4, 3, 4, 3);
            gcLeft.Name = "gcLeft";
            gcLeft.Size = new Size(290, 748);
            gcLeft.TabIndex = 0;
            // 
            // splitMainControl
            // 
            splitMainControl.Dock = DockStyle.Fill;
            splitMainControl.Location = new Point(0, 0);
            splitMainControl.Margin = new Padding(3, 2, 3, 2);
            splitMainControl.Name = "splitMainControl";
            splitMainControl.Panel1.Controls.Add(gcLeft);
            splitMainControl.Panel1.Text = "Panel1";
            splitMainControl.Panel2.Controls.Add(splitRightControl);
            splitMainControl.Panel2.Controls.Add(pl_top);
            splitMainControl.Panel2.Text = "Panel2";
            splitMainControl.Size = new Size(1367, 748);
            splitMainControl.SplitterPosition = 290;
            splitMainControl.TabIndex = 0;
            splitMainControl.Text = "splitContainerControl1";
            // 
            // splitRightControl
            // 
            splitRightControl.Dock = DockStyle.Fill;
            splitRightControl.Horizontal = false;
            splitRightControl.Location = new Point(0, 53);
            splitRightControl.Name = "splitRightControl";
            splitRightControl.Panel1.Controls.Add(gcMain);
            splitRightControl.Panel1.Controls.Add(addControl);
            splitRightControl.Panel1.Text = "Panel1";
            splitRightControl.Panel2.Controls.Add(gcBottom);
            splitRightControl.Panel2.Text = "Panel2";
            splitRightControl.Size = new Size(1071, 695);
            splitRightControl.SplitterPosition = 387;
            splitRightControl.TabIndex = 6;
            splitRightControl.Text = "splitContainerControl2";
            // 
            // gcMain
            // 
            gcMain.AdapterObj = null;
            gcMain.Dock = DockStyle.Fill;
            gcMain.Location = new Point(0, 0);
            gcMain.Margin = new Padding(4, 5, 4, 5);
            gcMain.Name = "gcMain";
            gcMain.Size = new Size(1071, 340);
            gcMain.TabIndex = 6;
            // 
            // addControl
            // 
            addControl.Dock = DockStyle.Bottom;
            addControl.Location = new Point(0, 340);
            addControl.Margin = new Padding(3, 4, 3, 4);
            addControl.Name = "addControl";
            addControl.Size = new Size(1071, 47);
            addControl.TabIndex = 5;
            // 
            // gcBottom
            // 
            gcBottom.AdapterObj = null;
            gcBottom.Dock = DockStyle.Fill;
            gcBottom.Location = new Point(0, 0);
            gcBottom.Margin = new Padding(4);
            gcBottom.Name = "gcBottom";
            gcBottom.Size = new Size(1071, 302);
            gcBottom.TabIndex = 4;
            // 
            // pl_top
            // 
            pl_top.Appearance.BackColor = Color.White;
            pl_top.Appearance.Options.UseBackColor = true;
            pl_top.BorderStyle = BorderStyles.NoBorder;
            pl_top.Controls.Add(pl_top_main);
            pl_top.Controls.Add(pl_top_right);
            pl_top.Dock = DockStyle.Top;
            pl_top.Location = new Point(0, 0);
            pl_top.Name = "pl_top";
            pl_top.Size = new Size(1071, 53);
            pl_top.TabIndex = 5;
            // 
            // pl_top_main
            // 
            pl_top_main.Appearance.BackColor = Color.White;
            pl_top_main.Appearance.Options.UseBackColor = true;
            pl_top_main.BorderStyle = BorderStyles.NoBorder;
            pl_top_main.Dock = DockStyle.Fill;
            pl_top_main.Location = new Point(0, 0);
            pl_top_main.LookAndFeel.Style = LookAndFeelStyle.Flat;
            pl_top_main.LookAndFeel.UseDefaultLookAndFeel = false;
            pl_top_main.Margin = new Padding(4);
            pl_top_main.Name = "pl_top_main";
            pl_top_main.Size = new Size(864, 53);
            pl_top_main.TabIndex = 4;
            // 
            // pl_top_right
            // 
            pl_top_right.Appearance.BackColor = Color.White;
            pl_top_right.Appearance.Options.UseBackColor = true;
            pl_top_right.BorderStyle = BorderStyles.NoBorder;
            pl_top_right.Controls.Add(btn_save);
            pl_top_right.Controls.Add(but_CreatBarCode);
            pl_top_right.Dock = DockStyle.Right;
            pl_top_right.Location = new Point(864, 0);
            pl_top_right.Name = "pl_top_right";
            pl_top_right.Size = new Size(207, 53);
            pl_top_right.TabIndex = 0;
            // 
            // btn_save
            // 
            btn_save.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            btn_save.Location = new Point(115, 7);
            btn_save.Name = "btn_save";
            btn_save.Size = new Size(87, 34);
            btn_save.TabIndex = 0;
            btn_save.Text = "保存";
            btn_save.Click += btn_save_Click;
            // 
            // but_CreatBarCode
            // 
            but_CreatBarCode.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            but_CreatBarCode.Location = new Point(12, 7);
            but_CreatBarCode.Name = "but_CreatBarCode";
            but_CreatBarCode.Size = new Size(87, 34);
            but_CreatBarCode.TabIndex = 0;
            but_CreatBarCode.Text = "生成条码";
            but_CreatBarCode.Click += but_CreatBarCode_Click;
            // 
            // FrmMain
            // 
            Appearance.BackColor = SystemColors.Control;
            Appearance.Options.UseBackColor = true;
            Appearance.Options.UseFont = true;
            AutoScaleDimensions = new SizeF(8F, 15F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(1367, 748);
            Controls.Add(splitMainControl);
            Margin = new Padding(4, 3, 4, 3);
            Name = "FrmMain";
            Text = "Form1";
            FormClosing += FrmMain_FormClosing;
            ((ISupportInitialize)splitMainControl).EndInit();
            splitMainControl.ResumeLayout(false);
            ((ISupportInitialize)splitRightControl).EndInit();
            splitRightControl.ResumeLayout(false);
            ((ISupportInitialize)pl_top).EndInit();
            pl_top.ResumeLayout(false);
            ((ISupportInitialize)pl_top_main).EndInit();
            ((ISupportInitialize)pl_top_right).EndInit();
            pl_top_right.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
