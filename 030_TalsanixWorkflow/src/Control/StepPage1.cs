/*
 * Edits the approval steps stored for one menu code in a WinForms user control. InitializeControl
 * loads the bill info, then InitializeStepFlow reads the step rows. It builds one StepItem1 per
 * step in the left panel and fills the basic fields and the two field-checkbox grids from the
 * first step. Hovering a step item copies that step into the same fields, and UpdateBillFlow
 * writes them back into that model and saves it. Adding or deleting a step saves through the data
 * layer and then rebuilds the list. SelectBillflowModel and SeletStepItem1Obj hold the current
 * selection that all of these paths share.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Control;
using Talsanix.Business.Impl;
using Talsanix.Data.Impl;
using Talsanix.Model;
using Talsanix.Data;
using Talsanix.Control.Common;
using Talsanix.Business;

namespace Talsanix.Workflow.Control
{
    /// <summary>
    /// 审批流程基本设置页面
    /// </summary>
    public class StepPage1 : UserControl
    {

        #region 属性
        /// <summary>
        /// 菜单编号
        /// </summary>
        public string mMenuCode;
        /// <summary>
        /// 单据实体
        /// </summary>
        public BillModel mBillModel;
        /// <summary>
        /// 选中的步骤
        /// </summary>
        public StepItem1 SeletStepItem1Obj;

        /// <summary>
        /// When true, the delete button of each step item built afterwards is disabled.
        /// InitStepFlowItem reads it, so it must be set before InitializeControl or a rebuild for
        /// it to take effect.
        /// </summary>
        public bool SerpPagePower;
        #endregion


        // 步骤位置X轴容器
        private int[] mLocationX = { 10, 120, 230, 340, 450, 560, 670 };
        // 步骤位置Y轴容器
        private int[] mLocationY = { 10, 40, 70, 100, 130, 160, 190, 220, 250, 280, 310, 340, 370 };

        // 步骤集合
        public List<BillflowModel> BillflowModelList = new List<BillflowModel>();
        // 选中的步骤属性
        public BillflowModel SelectBillflowModel;

        // 构造
        public StepPage1()
        {
            // Only the designer layout is built here; no data is loaded until InitializeControl is
            // called.
            InitializeComponent();
        }

        #region 初始化数据

        /// <summary>
        /// 初始化步骤流程
        /// </summary>
        private void InitializeStepFlow()
        {
            // Removing the old step items first keeps each rebuild after an add or delete from
            // stacking a second copy of every step.
            PlStep1Container.Controls.Clear();

            DataTable dtTable = WorkFlowBillImpl.GetBillFlowData(mMenuCode);

            BillflowModelList.Clear();

            // With no steps the whole settings area is hidden, and SelectBillflowModel keeps
            // whatever it held before.
            if (dtTable.Rows.Count == 0)
            {
                panelControl1.Visible = false;
            }
            else
            {
                panelControl1.Visible = true;

                // Rows are walked from last to first because each item docks Top, and WinForms
                // places the last added Top-docked control highest. With 3 rows the items are
                // added as 3, 2, 1 and shown as 1, 2, 3. BillflowModelList therefore ends up in
                // reverse row order.
                for (int i = dtTable.Rows.Count; i > 0; i--)
                {
                    DataRow row = dtTable.Rows[i - 1];

                    BillflowModel m = new BillflowModel(row);

                    // i == 1 is the first row, which becomes the default selection. The
                    // check-state calls only touch grid controls that already exist, so on a first
                    // load they change nothing.
                    if (i == 1)
                    {
                        SelectBillflowModel = m;
                        SetFlowItem(m);
                        SetMainFieldCheckState(m);
                        SetDetailFieldCheckState(m);
                    }

                    PlStep1Container.Controls.Add(InitStepFlowItem(m, i));
                    BillflowModelList.Add(m);

                    // The grids are built only while both are empty, and nothing here clears them.
                    // Both Initialize methods return early while SelectBillflowModel is null, so
                    // on a first load the build happens in the iteration where the first step was
                    // just selected.
                    if (xtraScrollableControl1.Controls.Count == 0 && xtraScrollableControl2.Controls.Count == 0)
                    {
                        InitializeMainField();
                        InitializeDetailField();
                    }
                }
            }
        }

        /// <summary>
        /// 初始化表头设置字段
        /// </summary>
        private void InitializeMainField()
        {
            // Without a selected step no checkboxes are created, so the grid stays empty and a
            // later call can still build it.
            if (this.SelectBillflowModel != null)
            {
                int colInterval = 7;
                int titleWidth = 100;
                int controlHeight = 20;

                int intEditX = 0;
                int intEditY = 0;

                DataTable dtModuleControl = BaseModuleImpl.GetControlLocation(mBillModel.FormKey, mMenuCode);
                // DataTable.Select keeps only rows with visible=0 and edited=0; mBillModel must
                // already be set because its FormKey is used above.
                DataTable dtColumns = dtModuleControl.Select("visible=0 and edited=0").CopyToDataTable();
                dtColumns.DefaultView.Sort = "ControlTop,ControlLeft";
                // Sorting by top and then left puts the fields in form layout order, and ToTable
                // fixes that order so Rows[i] follows it.
                dtColumns = dtColumns.DefaultView.ToTable();
                for (int i = 0; i < dtColumns.Rows.Count; i++)
                {
                    DataRow row = dtColumns.Rows[i];

                    // Fields fill a grid of 7 columns: index i goes to column i % 7 and row i / 7.
                    // For i = 9 that is column 2, row 1, so x = 230 and y = 40. Rows are 30 px
                    // apart, so any number of fields fits.
                    if (i % colInterval == 0)
                    {
                        intEditX = mLocationX[0];
                        intEditY = mLocationY[0] + 30 * Convert.ToInt32(i / colInterval);
                    }
                    else
                    {
                        intEditX = mLocationX[Convert.ToInt32(i % colInterval)];
                        intEditY = mLocationY[0] + 30 * Convert.ToInt32(i / colInterval);
                    }

                    LabelCheckEdit lafieldCode = new LabelCheckEdit();
                    // The field name is stored in the inner editor's Name; GetMainFieldCheckState
                    // reads it back to build the saved list.
                    lafieldCode.TextEdit.Name = row["fieldname"] + "";
                    lafieldCode.LabelText = row["username"] + "";
                    lafieldCode.Size = new Size(titleWidth, controlHeight);
                    lafieldCode.Location = new Point(intEditX, intEditY);
                    // Wrapping both the list and the name in commas matches whole names only. With
                    // billModifyFields "code,name", ",code,name," contains ",name," but not
                    // ",nam,".
                    lafieldCode.EditText = ("," + this.SelectBillflowModel.billModifyFields + ",").Contains("," + row["fieldname"] + ",") ? "1" : "0";
                    // The row travels in Tag so SetMainFieldCheckState can read its fieldname when
                    // the selection changes.
                    lafieldCode.Tag = row;
                    this.xtraScrollableControl1.Controls.Add(lafieldCode);
                } 
            }
        }

        /// <summary>
        /// 初始化明细设置字段
        /// </summary>
        private void InitializeDetailField()
        {
            if (this.SelectBillflowModel != null)
            {
                int colInterval = 7;
                int titleWidth = 100;
                int controlHeight = 20;

                int intEditX = 0;
                int intEditY = 0;

              
                DataTable dtDetailColumns = BillImpl.GetDetailColumns(mMenuCode);
                // Detail columns with isVisible=False and edit=0 are kept, in the order the data
                // layer returns, since no sort is applied.
                DataTable dtColumns = dtDetailColumns.Select("isVisible=False and edit=0").CopyToDataTable();

                for (int i = 0; i < dtColumns.Rows.Count; i++)
                {
                    DataRow row = dtColumns.Rows[i];

                    // Same 7-column grid as the header fields, with 30 px between rows.
                    if (i % colInterval == 0)
                    {
                        intEditX = mLocationX[0];
                        intEditY = mLocationY[0] + 30 * Convert.ToInt32(i / colInterval);
                    }
                    else
                    {
                        intEditX = mLocationX[Convert.ToInt32(i % colInterval)];
                        intEditY = mLocationY[0] + 30 * Convert.ToInt32(i / colInterval);
                    }

                    LabelCheckEdit lafieldCode = new LabelCheckEdit();
                    lafieldCode.TextEdit.Name = row["fieldname"] + "";
                    lafieldCode.LabelText = row["username"] + "";
                    lafieldCode.Size = new Size(titleWidth, controlHeight);
                    lafieldCode.Location = new Point(intEditX, intEditY);
                    // The detail checkboxes match against detailModifyFields with the same
                    // comma-wrapping.
                    lafieldCode.EditText = ("," + this.SelectBillflowModel.detailModifyFields + ",").Contains("," + row["fieldname"] + ",") ? "1" : "0";
                    lafieldCode.Tag = row;
                    this.xtraScrollableControl2.Controls.Add(lafieldCode);
                }

            }
        }

        /// <summary>
        /// 初始化审批步骤
        /// </summary>
        /// <param name="model"></param>
        /// <param name="pos"></param>
        /// <returns></returns>
        private StepItem1 InitStepFlowItem(BillflowModel model, int pos)
        {
            StepItem1 stepItem = new StepItem1();
            // pos is the 1-based display number, so the second step reads "2、" followed by its
            // name.
            stepItem.TitleLabelObj.Text = pos + "、" + model.stepName;

            if (SerpPagePower) {
                stepItem.DeletePabelObj.Enabled = false;
            }

            stepItem.DeletePabelObj.Click += new EventHandler(OnDeletePabelObjClick);
            stepItem.Dock = DockStyle.Top;
            // The same model goes into three Tags: the delete panel's Tag is read by
            // OnDeletePabelObjClick and the item's Tag by OnTitleLabelObjClick.
            stepItem.TitleLabelObj.Tag = stepItem.DeletePabelObj.Tag = stepItem.Tag = model;
            stepItem.SetHoverEvent(new StepItem1.ButtonHoverEventHandler(OnTitleLabelObjClick));
            // TabIndex keeps the display number so UpdateBillFlow can rebuild the title after a
            // rename.
            stepItem.TabIndex = pos;

            // The first item is marked selected to match SelectBillflowModel, which
            // InitializeStepFlow sets from the same row.
            if (pos == 1)
            {
                this.SeletStepItem1Obj = stepItem;
                stepItem.SetDefaultSelectItem(stepItem);
            }

            return stepItem;
        }

        /// <summary>
        /// 验证基本信息为空
        /// </summary>
        /// <returns></returns>
        public Boolean VerifyNull()
        {
            // Only LabelTextEdit children are checked, so the two LabelCheckEdit boxes are
            // skipped. The first empty required field in collection order gets focus and a
            // message, and checking stops there. The Required flags come from InitializeComponent.
            foreach (System.Windows.Forms.Control e in panelControl6.Controls)
            {
                if (e is LabelTextEdit)
                {
                    LabelTextEdit ltText = e as LabelTextEdit;

                    if (String.IsNullOrEmpty(ltText.EditText) && ltText.Required)
                    {
                        ltText.Focus();
                        Talsanix.Control.MessageUtil.Show(ltText.LabelText + "不能为空!");
                        return false;
                    }
                }
            }

            return true;
        }
        #endregion

        #region 实现窗体方法

        /// <summary>
        /// 初始化;
        /// </summary>
        /// <param name="menuCode">菜单编号;</param>
        public void InitializeControl(string menuCode)
        {
            this.mMenuCode = menuCode;

            // The bill info has to be loaded before any grid is built, because InitializeMainField
            // reads mBillModel.FormKey.
            this.mBillModel = new BillModel(BillImpl.GetBillInfo(this.mMenuCode));
            InitializeStepFlow();
            // InitializeStepFlow already builds both field grids when there is a step.
            if (xtraScrollableControl1.Controls.Count == 0 && xtraScrollableControl2.Controls.Count == 0)
            {
                this.InitializeMainField();
                this.InitializeDetailField();
            }
        }

        /// <summary>
        /// 添加审批流程
        /// </summary>
        /// <param name="stepGroup">步骤分组;</param>
        /// <param name="stepName">步骤名称;</param>
        public void AddFlowItem(string stepGroup, string stepName)
        {
            // The code is the highest code's hundreds plus one, followed by "00", so with steps
            // 100 and 300 left after a delete the new step gets 400. New steps start with default
            // button captions, including accelerator keys, and default opinions.
            BillflowModel model = new BillflowModel()
                                  {
                                      stepCode = Convert.ToInt32((BillflowModelList.Select(x => x.stepCode / 100).DefaultIfEmpty(0).Max() + 1) + "00"),
                                      typeCode = mMenuCode,
                                      stepGroup = stepGroup,
                                      stepName = stepName,
                                      stepApplyText = "审核(&Y)",
                                      stepApplyContent = "同意",
                                      stepBackText = "反退(&N)",
                                      stepBackContent = "不同意"
                                  };
            // Only an exception shows a message. When SaveBillFlow returns false nothing is shown
            // and the list is not rebuilt.
            try
            {
                if (WorkFlowBillImpl.SaveBillFlow(model))
                {
                    // The rebuild resets the selection to the first step, not to the one just
                    // added.
                    InitializeStepFlow();
                }
            }
            catch (Exception ex)
            {
                Talsanix.Control.MessageUtil.Show("保存失败!" + ex.Message);
            }
        }

        /// <summary>
        /// 更新工作流
        /// </summary>
        public void UpdateBillFlow()
        {
            // Nothing is changed or saved while a required field is empty.
            if (this.VerifyNull())
            {
                // This is the same object held in BillflowModelList and in the step item's Tags,
                // so these assignments change it in place whether or not the update succeeds.
                BillflowModel model = this.SelectBillflowModel;
                model.stepGroup = ltestepGroup.EditText;
                model.stepName = ltestepName.EditText;
                model.stepApplyText = ltestepApplyText.EditText;
                model.stepApplyContent = ltestepApplyContent.EditText;
                model.stepBackText = ltestepBackText.EditText;
                model.stepBackContent = ltestepBackContent.EditText;
                model.stepCloseText = ltestepCloseText.EditText;
                model.stepCloseContent = ltestepCloseContent.EditText;
                model.pStepCode = ltepStepCode.EditText;
                model.tm_Test = lcetm_Test.EditText;
                model.stepDivide = lcestepDivide.EditText;

              
                // Both lists are rebuilt from the current checkboxes as comma-joined field names.
                model.billModifyFields = GetMainFieldCheckState();
                model.detailModifyFields = GetDetailFieldCheckState();


                Boolean bResult = WorkFlowBillImpl.UpdateBillFlow(model);

                if (bResult)
                {

                    // The title is rebuilt from TabIndex, which holds the 1-based position set in
                    // InitStepFlowItem.
                    this.SeletStepItem1Obj.TitleLabelObj.Text = this.SeletStepItem1Obj.TabIndex + "、" + model.stepName;
                    this.SelectBillflowModel = model;
                }

                Talsanix.Control.MessageUtil.Show(bResult ? "保存成功!" : "保存失败!");
            }
        }

        /// <summary>
        /// 设置审批流程
        /// </summary>
        /// <param name="model"></param>
        public void SetFlowItem(BillflowModel model)
        {
            // A null model leaves every field and the current selection as they were.
            if (model != null)
            {
                ltestepCode.EditText = model.stepCode + "";
                ltestepGroup.EditText = model.stepGroup;
                ltestepName.EditText = model.stepName;
                ltestepApplyText.EditText = model.stepApplyText;
                ltestepApplyContent.EditText = model.stepApplyContent;
                ltestepBackText.EditText = model.stepBackText;
                ltestepBackContent.EditText = model.stepBackContent;
                ltestepCloseText.EditText = model.stepCloseText;
                ltestepCloseContent.EditText = model.stepCloseContent;
                // A null pStepCode is shown as an empty box.
                ltepStepCode.EditText = (model.pStepCode == null) ? "" : model.pStepCode.ToString();
                lcetm_Test.EditText = model.tm_Test;
                lcestepDivide.EditText = model.stepDivide;
                this.SelectBillflowModel = model;
            }
        }

        /// <summary>
        /// 设置主表字段勾选状态
        /// </summary>
        /// <param name="model"></param>
        public void SetMainFieldCheckState(BillflowModel model)
        {
            // 表头字段
            foreach (object e in xtraScrollableControl1.Controls)
            {
                if (e is LabelCheckEdit)
                {
                    LabelCheckEdit lCheck = e as LabelCheckEdit;
                    // Tag holds the DataRow attached when the grid was built, which supplies the
                    // field name to match.
                    DataRow row = lCheck.Tag as DataRow;
                    lCheck.EditText = ("," + model.billModifyFields + ",").Contains("," + row["fieldname"] + ",") ? "1" : "0";
                }
            }
        }

        /// <summary>
        /// 设置从表字段勾选状态
        /// </summary>
        /// <param name="model"></param>
        public void SetDetailFieldCheckState(BillflowModel model)
        {
            // 明细字段
            foreach (object e in xtraScrollableControl2.Controls)
            {
                if (e is LabelCheckEdit)
                {
                    LabelCheckEdit lCheck = e as LabelCheckEdit;
                    // The detail grid's rows come from InitializeDetailField and are matched
                    // against detailModifyFields.
                    DataRow row = lCheck.Tag as DataRow;
                    lCheck.EditText = ("," + model.detailModifyFields + ",").Contains("," + row["fieldname"] + ",") ? "1" : "0";
                }
            }
        }

        /// <summary>
        /// Joins the names of ticked header boxes in Controls order with a trailing comma, then
        /// trims it. Ticked "a" and "c" give "a,c,", returned as "a,c"; with none ticked the result
        /// is an empty string.
        /// </summary>
        public String GetMainFieldCheckState()
        {
            String returnStr = string.Empty;

            foreach (object e in xtraScrollableControl1.Controls)
            {
                LabelCheckEdit lCheck = e as LabelCheckEdit;
                if (lCheck != null && "1".Equals(lCheck.EditText))
                {
                    returnStr += lCheck.TextEdit.Name + ",";
                }
            }

            return returnStr.TrimEnd(',');
        }

        /// <summary>
        /// Works like GetMainFieldCheckState, but over the detail grid.
        /// </summary>
        public String GetDetailFieldCheckState()
        {
            String returnStr = string.Empty;

            foreach (object e in xtraScrollableControl2.Controls)
            {
                LabelCheckEdit lCheck = e as LabelCheckEdit;
                if (lCheck != null && "1".Equals(lCheck.EditText))
                {
                    returnStr += lCheck.TextEdit.Name + ",";
                }
            }

            return returnStr.TrimEnd(',');
        }
        #endregion

        #region 事件
        
        /// <summary>
        /// 删除按钮事件
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">e An EventArgs that contains no event data.</param>
        private void OnDeletePabelObjClick(object sender, EventArgs e)
        {
            // The sender is the delete panel of a step item, whose Tag InitStepFlowItem set to the
            // step's model.
            Panel deletePanel = sender as Panel;

            if (deletePanel != null && deletePanel.Tag != null)
            {
                BillflowModel flowModel = deletePanel.Tag as BillflowModel;

                if (Talsanix.Control.MessageUtil.Show("删除审批步骤将同步删除方案步骤相关数据\r\n是否删除?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        string message = string.Empty;
                        int schemeType = 1; //方案类型
                        // Scheme type 1 is passed with the step code as text and the row id. A
                        // return of 1 means success; any other value shows the text the call wrote
                        // into message.
                        int back = BaseImpl.deleteFlow(schemeType, mMenuCode, flowModel.stepCode + "", flowModel.id, ref message);
                        if (back == 1)
                        {
                            Talsanix.Control.MessageUtil.Show("删除成功!");
                            // Rebuilding drops the deleted item and selects the first remaining
                            // step, or hides the settings area when none are left.
                            InitializeStepFlow();
                        }
                        else {
                            Talsanix.Control.MessageUtil.Show(message);
                        }
                    }
                    catch (Exception ex)
                    {
                        Talsanix.Control.MessageUtil.Show("删除失败：\r\n" + ex.Message);
                    }
                }
            }
        }

        /// <summary>
        /// 步骤的Hover事件
        /// </summary>
        /// <param name="before">之前选中的步骤</param>
        /// <param name="after">当前选中的步骤</param>
        private void OnTitleLabelObjClick(Talsanix.Workflow.Control.StepItem1 before, Talsanix.Workflow.Control.StepItem1 after)
        {
            // Only the newly hovered item is used; its Tag carries the model that refills the
            // fields and both grids.
            BillflowModel model = after.Tag as BillflowModel;

            this.SeletStepItem1Obj = after;

            SetFlowItem(model);
            SetMainFieldCheckState(model);
            SetDetailFieldCheckState(model);
        }
        #endregion

        #region 控件

        /// <summary>
        /// Disposed in Dispose together with the rest of the control.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.XtraScrollableControl PlStep1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private System.Windows.Forms.GroupBox groupBox3;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl2;
        private System.Windows.Forms.GroupBox groupBox2;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private DevExpress.XtraEditors.PanelControl panelControl6;
        private Talsanix.Control.LabelTextEdit ltestepCode;
        private Talsanix.Control.LabelTextEdit ltestepName;
        private Talsanix.Control.LabelCheckEdit lcestepDivide;
        private Talsanix.Control.LabelTextEdit ltestepGroup;
        private Talsanix.Control.LabelCheckEdit lcetm_Test;
        private Talsanix.Control.LabelTextEdit ltestepApplyText;
        private Talsanix.Control.LabelTextEdit ltestepApplyContent;
        private Talsanix.Control.LabelTextEdit ltestepCloseContent;
        private Talsanix.Control.LabelTextEdit ltepStepCode;
        private Talsanix.Control.LabelTextEdit ltestepCloseText;
        private Talsanix.Control.LabelTextEdit ltestepBackText;
        private Talsanix.Control.LabelTextEdit ltestepBackContent;
        private System.Windows.Forms.Panel PlStep1Container;

        /// <summary>
        /// Disposes the components container when disposing is true, then hands off to the base
        /// UserControl.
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
        /// Lays out the left step list (PlStep1Container inside panelControl3), a thin top strip
        /// and the settings area. That area holds the basic fields on top, the header-field grid
        /// below them and the detail-field grid filling the rest. Only three-way docking and the
        /// Required flags set here affect behavior elsewhere.
        /// </summary>
        private void InitializeComponent()
        {
            this.PlStep1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.xtraScrollableControl2 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.xtraScrollableControl1 = new DevExpress.XtraEditors.XtraScrollableControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.panelControl6 = new DevExpress.XtraEditors.PanelControl();
            this.ltestepCode = new Talsanix.Control.LabelTextEdit();
            this.ltestepName = new Talsanix.Control.LabelTextEdit();
            this.lcestepDivide = new Talsanix.Control.LabelCheckEdit();
            this.ltestepGroup = new Talsanix.Control.LabelTextEdit();
            this.lcetm_Test = new Talsanix.Control.LabelCheckEdit();
            this.ltestepApplyText = new Talsanix.Control.LabelTextEdit();
            this.ltestepApplyContent = new Talsanix.Control.LabelTextEdit();
            this.ltestepCloseContent = new Talsanix.Control.LabelTextEdit();
            this.ltepStepCode = new Talsanix.Control.LabelTextEdit();
            this.ltestepCloseText = new Talsanix.Control.LabelTextEdit();
            this.ltestepBackText = new Talsanix.Control.LabelTextEdit();
            this.ltestepBackContent = new Talsanix.Control.LabelTextEdit();
            this.panelControl3 = new DevExpress.XtraEditors.PanelControl();
            this.panelControl2 = new DevExpress.XtraEditors.PanelControl();
            this.PlStep1Container = new System.Windows.Forms.Panel();
            this.PlStep1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).BeginInit();
            this.SuspendLayout();
            // 
            // PlStep1
            // 
            this.PlStep1.Appearance.BackColor = System.Drawing.Color.White;
            this.PlStep1.Appearance.Options.UseBackColor = true;
            this.PlStep1.AutoScroll = false;
            this.PlStep1.Controls.Add(this.panelControl1);
            this.PlStep1.Controls.Add(this.panelControl3);
            this.PlStep1.Controls.Add(this.panelControl2);
            this.PlStep1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlStep1.Location = new System.Drawing.Point(0, 0);
            this.PlStep1.Name = "PlStep1";
            this.PlStep1.Size = new System.Drawing.Size(988, 585);
            this.PlStep1.TabIndex = 3;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl1.Controls.Add(this.groupBox3);
            this.panelControl1.Controls.Add(this.groupBox2);
            this.panelControl1.Controls.Add(this.groupBox1);
            this.panelControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl1.Location = new System.Drawing.Point(180, 15);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Padding = new System.Windows.Forms.Padding(1);
            this.panelControl1.Size = new System.Drawing.Size(808, 570);
            this.panelControl1.TabIndex = 9;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.xtraScrollableControl2);
            this.groupBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox3.Location = new System.Drawing.Point(1, 326);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(806, 243);
            this.groupBox3.TabIndex = 7;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "勾选需要在审核过程中修改的明细字段";
            // 
            // xtraScrollableControl2
            // 
            this.xtraScrollableControl2.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl2.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl2.AutoScroll = false;
            this.xtraScrollableControl2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl2.Location = new System.Drawing.Point(3, 18);
            this.xtraScrollableControl2.Name = "xtraScrollableControl2";
            this.xtraScrollableControl2.Size = new System.Drawing.Size(800, 222);
            this.xtraScrollableControl2.TabIndex = 5;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.xtraScrollableControl1);
            this.groupBox2.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox2.Location = new System.Drawing.Point(1, 112);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(806, 214);
            this.groupBox2.TabIndex = 5;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "勾选需要在审核过程中修改的表头字段";
            // 
            // xtraScrollableControl1
            // 
            this.xtraScrollableControl1.Appearance.BackColor = System.Drawing.Color.White;
            this.xtraScrollableControl1.Appearance.Options.UseBackColor = true;
            this.xtraScrollableControl1.AutoScroll = false;
            this.xtraScrollableControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.xtraScrollableControl1.Location = new System.Drawing.Point(3, 18);
            this.xtraScrollableControl1.Name = "xtraScrollableControl1";
            this.xtraScrollableControl1.Size = new System.Drawing.Size(800, 193);
            this.xtraScrollableControl1.TabIndex = 4;
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.panelControl6);
            this.groupBox1.Dock = System.Windows.Forms.DockStyle.Top;
            this.groupBox1.Location = new System.Drawing.Point(1, 1);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(806, 111);
            this.groupBox1.TabIndex = 4;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "基本设置";
            // 
            // panelControl6
            // 
            this.panelControl6.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl6.Appearance.Options.UseBackColor = true;
            this.panelControl6.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.ltestepCode);
            this.panelControl6.Controls.Add(this.ltestepName);
            this.panelControl6.Controls.Add(this.lcestepDivide);
            this.panelControl6.Controls.Add(this.ltestepGroup);
            this.panelControl6.Controls.Add(this.lcetm_Test);
            this.panelControl6.Controls.Add(this.ltestepApplyText);
            this.panelControl6.Controls.Add(this.ltestepApplyContent);
            this.panelControl6.Controls.Add(this.ltestepCloseContent);
            this.panelControl6.Controls.Add(this.ltepStepCode);
            this.panelControl6.Controls.Add(this.ltestepCloseText);
            this.panelControl6.Controls.Add(this.ltestepBackText);
            this.panelControl6.Controls.Add(this.ltestepBackContent);
            this.panelControl6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelControl6.Location = new System.Drawing.Point(3, 18);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(800, 90);
            this.panelControl6.TabIndex = 9;
            // 
            // ltestepCode
            // 
            this.ltestepCode.BackColor = System.Drawing.Color.Transparent;
            this.ltestepCode.EditText = "";
            this.ltestepCode.FontSize = 0F;
            this.ltestepCode.LabelText = "步骤编号";
            this.ltestepCode.Location = new System.Drawing.Point(8, 62);
            this.ltestepCode.Model = null;
            this.ltestepCode.Name = "ltestepCode";
            this.ltestepCode.NullText = "";
            this.ltestepCode.ReadOnly = true;
            this.ltestepCode.Required = false;
            this.ltestepCode.Size = new System.Drawing.Size(180, 21);
            this.ltestepCode.TabIndex = 11;
            // 
            // ltestepName
            // 
            this.ltestepName.BackColor = System.Drawing.Color.Transparent;
            this.ltestepName.EditText = "";
            this.ltestepName.FontSize = 0F;
            this.ltestepName.LabelText = "步骤名称";
            this.ltestepName.Location = new System.Drawing.Point(200, 8);
            this.ltestepName.Model = null;
            this.ltestepName.Name = "ltestepName";
            this.ltestepName.NullText = "";
            this.ltestepName.ReadOnly = false;
            this.ltestepName.Required = true;
            this.ltestepName.Size = new System.Drawing.Size(180, 21);
            this.ltestepName.TabIndex = 8;
            // 
            // lcestepDivide
            // 
            this.lcestepDivide.BackColor = System.Drawing.Color.Transparent;
            this.lcestepDivide.EditText = "0";
            this.lcestepDivide.FontSize = 0F;
            this.lcestepDivide.LabelText = "分单";
            this.lcestepDivide.Location = new System.Drawing.Point(519, 62);
            this.lcestepDivide.Model = null;
            this.lcestepDivide.Name = "lcestepDivide";
            this.lcestepDivide.NullText = null;
            this.lcestepDivide.ReadOnly = false;
            this.lcestepDivide.Required = false;
            this.lcestepDivide.Size = new System.Drawing.Size(53, 21);
            this.lcestepDivide.TabIndex = 10;
            // 
            // ltestepGroup
            // 
            this.ltestepGroup.BackColor = System.Drawing.Color.Transparent;
            this.ltestepGroup.EditText = "";
            this.ltestepGroup.FontSize = 0F;
            this.ltestepGroup.LabelText = "步骤分组";
            this.ltestepGroup.Location = new System.Drawing.Point(8, 8);
            this.ltestepGroup.Model = null;
            this.ltestepGroup.Name = "ltestepGroup";
            this.ltestepGroup.NullText = "";
            this.ltestepGroup.ReadOnly = false;
            this.ltestepGroup.Required = true;
            this.ltestepGroup.Size = new System.Drawing.Size(180, 21);
            this.ltestepGroup.TabIndex = 0;
            // 
            // lcetm_Test
            // 
            this.lcetm_Test.BackColor = System.Drawing.Color.Transparent;
            this.lcetm_Test.EditText = "0";
            this.lcetm_Test.FontSize = 0F;
            this.lcetm_Test.LabelText = "验证SN";
            this.lcetm_Test.Location = new System.Drawing.Point(400, 62);
            this.lcetm_Test.Model = null;
            this.lcetm_Test.Name = "lcetm_Test";
            this.lcetm_Test.NullText = null;
            this.lcetm_Test.ReadOnly = false;
            this.lcetm_Test.Required = false;
            this.lcetm_Test.Size = new System.Drawing.Size(68, 21);
            this.lcetm_Test.TabIndex = 9;
            // 
            // ltestepApplyText
            // 
            this.ltestepApplyText.BackColor = System.Drawing.Color.Transparent;
            this.ltestepApplyText.EditText = "";
            this.ltestepApplyText.FontSize = 0F;
            this.ltestepApplyText.LabelText = "流转名称";
            this.ltestepApplyText.Location = new System.Drawing.Point(392, 8);
            this.ltestepApplyText.Model = null;
            this.ltestepApplyText.Name = "ltestepApplyText";
            this.ltestepApplyText.NullText = "";
            this.ltestepApplyText.ReadOnly = false;
            this.ltestepApplyText.Required = true;
            this.ltestepApplyText.Size = new System.Drawing.Size(180, 21);
            this.ltestepApplyText.TabIndex = 1;
            // 
            // ltestepApplyContent
            // 
            this.ltestepApplyContent.BackColor = System.Drawing.Color.Transparent;
            this.ltestepApplyContent.EditText = "";
            this.ltestepApplyContent.FontSize = 0F;
            this.ltestepApplyContent.LabelText = "流转意见";
            this.ltestepApplyContent.Location = new System.Drawing.Point(584, 8);
            this.ltestepApplyContent.Model = null;
            this.ltestepApplyContent.Name = "ltestepApplyContent";
            this.ltestepApplyContent.NullText = "";
            this.ltestepApplyContent.ReadOnly = false;
            this.ltestepApplyContent.Required = true;
            this.ltestepApplyContent.Size = new System.Drawing.Size(180, 21);
            this.ltestepApplyContent.TabIndex = 2;
            // 
            // ltestepCloseContent
            // 
            this.ltestepCloseContent.BackColor = System.Drawing.Color.Transparent;
            this.ltestepCloseContent.EditText = "";
            this.ltestepCloseContent.FontSize = 0F;
            this.ltestepCloseContent.LabelText = "关闭意见";
            this.ltestepCloseContent.Location = new System.Drawing.Point(584, 35);
            this.ltestepCloseContent.Model = null;
            this.ltestepCloseContent.Name = "ltestepCloseContent";
            this.ltestepCloseContent.NullText = "";
            this.ltestepCloseContent.ReadOnly = false;
            this.ltestepCloseContent.Required = false;
            this.ltestepCloseContent.Size = new System.Drawing.Size(180, 21);
            this.ltestepCloseContent.TabIndex = 7;
            // 
            // ltepStepCode
            // 
            this.ltepStepCode.BackColor = System.Drawing.Color.Transparent;
            this.ltepStepCode.EditText = "";
            this.ltepStepCode.FontSize = 0F;
            this.ltepStepCode.LabelText = "并行步骤";
            this.ltepStepCode.Location = new System.Drawing.Point(200, 62);
            this.ltepStepCode.Model = null;
            this.ltepStepCode.Name = "ltepStepCode";
            this.ltepStepCode.NullText = "";
            this.ltepStepCode.ReadOnly = false;
            this.ltepStepCode.Required = false;
            this.ltepStepCode.Size = new System.Drawing.Size(180, 21);
            this.ltepStepCode.TabIndex = 3;
            // 
            // ltestepCloseText
            // 
            this.ltestepCloseText.BackColor = System.Drawing.Color.Transparent;
            this.ltestepCloseText.EditText = "";
            this.ltestepCloseText.FontSize = 0F;
            this.ltestepCloseText.LabelText = "关闭名称";
            this.ltestepCloseText.Location = new System.Drawing.Point(392, 35);
            this.ltestepCloseText.Model = null;
            this.ltestepCloseText.Name = "ltestepCloseText";
            this.ltestepCloseText.NullText = "";
            this.ltestepCloseText.ReadOnly = false;
            this.ltestepCloseText.Required = false;
            this.ltestepCloseText.Size = new System.Drawing.Size(180, 21);
            this.ltestepCloseText.TabIndex = 6;
            // 
            // ltestepBackText
            // 
            this.ltestepBackText.BackColor = System.Drawing.Color.Transparent;
            this.ltestepBackText.EditText = "";
            this.ltestepBackText.FontSize = 0F;
            this.ltestepBackText.LabelText = "反退名称";
            this.ltestepBackText.Location = new System.Drawing.Point(8, 35);
            this.ltestepBackText.Model = null;
            this.ltestepBackText.Name = "ltestepBackText";
            this.ltestepBackText.NullText = "";
            this.ltestepBackText.ReadOnly = false;
            this.ltestepBackText.Required = true;
            this.ltestepBackText.Size = new System.Drawing.Size(180, 21);
            this.ltestepBackText.TabIndex = 4;
            // 
            // ltestepBackContent
            // 
            this.ltestepBackContent.BackColor = System.Drawing.Color.Transparent;
            this.ltestepBackContent.EditText = "";
            this.ltestepBackContent.FontSize = 0F;
            this.ltestepBackContent.LabelText = "反审意见";
            this.ltestepBackContent.Location = new System.Drawing.Point(200, 35);
            this.ltestepBackContent.Model = null;
            this.ltestepBackContent.Name = "ltestepBackContent";
            this.ltestepBackContent.NullText = "";
            this.ltestepBackContent.ReadOnly = false;
            this.ltestepBackContent.Required = true;
            this.ltestepBackContent.Size = new System.Drawing.Size(180, 21);
            this.ltestepBackContent.TabIndex = 5;
            // 
            // panelControl3
            // 
            this.panelControl3.Appearance.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.panelControl3.Appearance.Options.UseBackColor = true;
            this.panelControl3.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl3.Controls.Add(this.PlStep1Container);
            this.panelControl3.Dock = System.Windows.Forms.DockStyle.Left;
            this.panelControl3.Location = new System.Drawing.Point(0, 15);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Padding = new System.Windows.Forms.Padding(1);
            this.panelControl3.Size = new System.Drawing.Size(180, 570);
            this.panelControl3.TabIndex = 8;
            // 
            // panelControl2
            // 
            this.panelControl2.Appearance.BackColor = System.Drawing.Color.FromArgb(246, 246, 246);
            this.panelControl2.Appearance.Options.UseBackColor = true;
            this.panelControl2.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.panelControl2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Padding = new System.Windows.Forms.Padding(1);
            this.panelControl2.Size = new System.Drawing.Size(988, 15);
            this.panelControl2.TabIndex = 5;
            // 
            // PlStep1Container
            // 
            this.PlStep1Container.AutoScroll = true;
            this.PlStep1Container.BackColor = System.Drawing.Color.Transparent;
            this.PlStep1Container.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PlStep1Container.Location = new System.Drawing.Point(1, 1);
            this.PlStep1Container.Name = "PlStep1Container";
            this.PlStep1Container.Size = new System.Drawing.Size(178, 568);
            this.PlStep1Container.TabIndex = 3;
            // 
            // StepPage1
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.PlStep1);
            this.Name = "StepPage1";
            this.Size = new System.Drawing.Size(988, 585);
            this.PlStep1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.groupBox3.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl2)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
