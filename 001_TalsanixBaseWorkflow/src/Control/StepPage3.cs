/*
 * Edits the approval steps of the workflow bill-type schemes that belong to one menu code. A combo
 * lists the schemes, a left-hand list shows the steps of the selected scheme, and a tab holds
 * editors for the selected step's settings, permissions and flowchart look. Picking a scheme
 * reloads its steps and fills the editors from the first step, and picking a step refills the
 * editors from that step. User and role rows dropped from two grids are appended to the browse and
 * operate permission boxes, and a second tab loads a web flowchart preview for the selected step.
 * InitializeControl must run first, because every data call uses the menu code it stores and the
 * selected scheme and step fields it fills.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Business;
using Talsanix.Model;
using Talsanix.Business.Impl;
using Talsanix.BaseWorkflow;
using DevExpress.XtraTab;
using Talsanix.Util;
using Talsanix.Data;
using System.Data.SqlClient;
using Talsanix.Workflow.Control;

namespace Talsanix.BaseWorkflow.Control
{
    public partial class StepPage3 : UserControl
    {

        /// <summary>
        /// Menu code passed to every WorkFlowBaseImpl lookup and to the flowchart procedure; it
        /// stays null until InitializeControl sets it.
        /// </summary>
        private string mMenuCode;

        /// <summary>
        /// Set when any step fails to save during InitAllStepTypeFlow.
        /// </summary>
        private bool mStepSaveFailed;


        /// <summary>
        /// 当前选中单据类型方案
        /// </summary>
        private BaseflowTypeModel SelectBaseflowTypeModel;


        /// <summary>
        /// 当前选中单据类型方案步骤
        /// </summary>
        public BaseflowTypeStepModel SelectBaseflowTypeStepModel;
        /// <summary>
        /// Browser shown on the preview tab. It stays null until the first visit, then is released
        /// with FDispose and rebuilt each time that tab is opened.
        /// </summary>
        private ModuleWebView moduleWebView1;
        /// <summary>
        /// Holds the schemes in the same order as comboBoxEdit1's items, so a combo index picks its
        /// model here. InitializeStepType clears and refills both together.
        /// </summary>
        public List<BaseflowTypeModel> modellist = new List<BaseflowTypeModel>();//单据类型方案列表
        public StepPage3()
        {
            InitializeComponent();
            // Binds the fixed shape, font family and font weight lists, which need no data access
            // and so are ready before InitializeControl runs.
            setCombox();
            // Typing in the filter box reloads both the user and role grids, while changing the
            // department reloads only the users.
            labelTextEdit1.TextEdit.EditValueChanged += OnUserEditValueChanged;
            labelComboxEdit1.TextEdit.EditValueChanged += OnDepEditValueChanged;
            // All four color fields open the same color picker on click and receive the chosen
            // color as a #RRGGBB string.
            FlowCharfillcolor.TextEdit.Click += color_Click;
            LeftFontColor.TextEdit.Click += color_Click;
            fontColor.TextEdit.Click += color_Click;
            LeftFlowCharfillcolor.TextEdit.Click += color_Click;
  

        }

        /// <summary>
        /// 初始化下拉框
        /// </summary>
        public void setCombox()
        {
            // Each list stores a code in dm and shows text in mc. For shapes, code "1" is the
            // plain rectangle, which SetStepTypeFlowItem uses when a step has no shape.
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("dm");
            dataTable.Columns.Add("mc");
            dataTable.Rows.Add(new object[] { "1", "普通的长方形" });
            dataTable.Rows.Add(new object[] { "2", "圆角长方形" });
            dataTable.Rows.Add(new object[] { "3", "椭圆" });
            dataTable.Rows.Add(new object[] { "4", "菱形" });
            dataTable.Rows.Add(new object[] { "5", "平行四边形" });
            flowcharTagId.ValueMember = "dm";
            flowcharTagId.ValueField = "dm";
            flowcharTagId.TextField = "mc";
            flowcharTagId.SetDataSource(dataTable);


            DataTable dataTable1 = new DataTable();
            dataTable1.Columns.Add("dm");
            dataTable1.Columns.Add("mc");
            dataTable1.Rows.Add(new object[] { "1", "Microsoft YaHei" });
            dataTable1.Rows.Add(new object[] { "2", "Arial" });
            dataTable1.Rows.Add(new object[] { "3", "仿宋" });
            fontFamily.ValueMember = "dm";
            fontFamily.ValueField = "dm";
            fontFamily.TextField = "mc";
            fontFamily.SetDataSource(dataTable1);


            // The font weight texts are CSS keywords, and SetStepTypeFlowItem falls back to
            // "normal" when a step has none.
            DataTable dataTable2 = new DataTable();
            dataTable2.Columns.Add("dm");
            dataTable2.Columns.Add("mc");
            dataTable2.Rows.Add(new object[] { "1", "normal" });
            dataTable2.Rows.Add(new object[] { "2", "lighter" });
            dataTable2.Rows.Add(new object[] { "3", "bold" });
            fontWeight.ValueMember = "dm";
            fontWeight.ValueField = "dm";
            fontWeight.TextField = "mc";
            fontWeight.SetDataSource(dataTable2);


        }

        /// <summary>
        /// Stores the menu code, then loads the schemes, the steps of the selected scheme, the user
        /// and role grids and the department list. The second step load repeats the one
        /// InitializeStepType already did for the first scheme, or hides the editor tabs when no
        /// scheme is selected.
        /// </summary>
        public void InitializeControl(string menuCode)
        {
            mMenuCode = menuCode;
            InitializeStepType();
            InitializeStepTypeFlow();
            InitializeUsers();
            InitializeDeps();
        }

        /// <summary>
        /// 初始化业务类型
        /// </summary>
        public void InitializeStepType()
        {
            // Clearing the combo items and modellist together keeps their indexes matched when
            // this runs again.
            comboBoxEdit1.Properties.Items.Clear();
            modellist.Clear();
            //初始化业务类型
            DataTable flowTypeTable = WorkFlowBaseImpl.GetBaseFlowType(mMenuCode);
            // With no schemes the combo is hidden, and SelectBaseflowTypeModel is left as it was.
            if (flowTypeTable.Rows.Count == 0)
            {
                comboBoxEdit1.Visible = false;
            }
            else
            {
                comboBoxEdit1.Visible = true;
                for (int i = 0; i < flowTypeTable.Rows.Count; i++)
                {
                    DataRow dr = flowTypeTable.Rows[i];
                    BaseflowTypeModel model = new BaseflowTypeModel(dr);
                    comboBoxEdit1.Properties.Items.Add(model.billTypeName);
                    modellist.Add(model);
                    // The first scheme becomes the selection, its steps are loaded, and the combo
                    // shows its name.
                    if (i == 0)
                    {
                        SetStepTypeItem(model);
                        //加载单据类型方案
                        InitializeStepTypeFlow();
                        comboBoxEdit1.EditValue = model.billTypeName;
                        comboBoxEdit1.RefreshEditValue();
                    }
                }
            }
        }

        //保存当前方案的所有步骤
        public void InitAllStepTypeFlow()
        {
            // Applies the flowchart settings now in the editors to every step of the selected
            // scheme. It does nothing when no scheme is selected or a required field is empty.
            if (SelectBaseflowTypeModel != null)
            {
                if (!VerifyNull())
                {
                    return;
                }
                // The step list is cleared first and rebuilt by InitializeStepTypeFlow after the
                // loop. The flag is reset so that only failures from this run are reported.
                PlStep2Container.Controls.Clear();
                mStepSaveFailed = false;
                try
                {
                    DataTable flowTable = WorkFlowBaseImpl.GetBaseFlowTypeStep(mMenuCode, SelectBaseflowTypeModel.id + "");
                    // Each row becomes a fresh model, and the overload writes only the shape,
                    // size, color, font and description fields onto it. Every step therefore ends
                    // up with the same flowchart look and approval description, while its other
                    // fields come from the row as stored.
                    for (int i = flowTable.Rows.Count; i > 0; i--)
                    {
                        DataRow dr = flowTable.Rows[i - 1];
                        BaseflowTypeStepModel model = new BaseflowTypeStepModel(dr);
                        UpdateBaseFlowTypeStep(model);
                    }
                    InitializeStepTypeFlow();
                    // One message covers the whole batch: failure if any step failed to save,
                    // success otherwise.
                    MessageUtil.Show(mStepSaveFailed ? "保存失败!" : "保存成功");
                }
                catch (Exception )
                {

                    throw;
                }
               
            }
        }

        /// <summary>
        /// Rebuilds the step list for the selected scheme and selects its first step. With no
        /// scheme, or a scheme with no steps, the editor tabs are hidden.
        /// </summary>
        public void InitializeStepTypeFlow()
        {
            if (SelectBaseflowTypeModel != null)
            {
                PlStep2Container.Controls.Clear();
                //获取指定类型方案对应的步骤信息
                DataTable flowTable = WorkFlowBaseImpl.GetBaseFlowTypeStep(mMenuCode, SelectBaseflowTypeModel.id + "");
                // For a scheme with no steps only the tabs are hidden; the step editors and
                // SelectBaseflowTypeStepModel keep their previous contents.
                if (flowTable.Rows.Count == 0)
                {
                    xtraTabControl1.Visible = false;
                }
                else
                {
                    // Rows are added from last to first because controls docked Top stack with the
                    // most recently added at the top, so row 1 ends up first and the list reads in
                    // table order. For three rows, items 3, 2 and 1 are added in that order and
                    // appear as 1, 2, 3.
                    for (int i = flowTable.Rows.Count; i > 0; i--)
                    {
                        DataRow dr = flowTable.Rows[i - 1];
                        BaseflowTypeStepModel model = new BaseflowTypeStepModel(dr);
                        // i == 1 is the table's first row. It becomes the selected step and fills
                        // the editors, and InitStepTypeFlowItem marks its item as the default
                        // selection.
                        if (i == 1)
                        {
                            SelectBaseflowTypeStepModel = model;
                            SetStepTypeFlowItem(model);
                        }
                        PlStep2Container.Controls.Add(InitStepTypeFlowItem(model, i));
                    }
                    xtraTabControl1.Visible = true;
                }
            }
            else
            {
                xtraTabControl1.Visible = false;
            }
        }


        /// <summary>
        /// 开始生成流程图
        /// </summary>
        /// <param name="tagid"></param>
        /// <param name="Dllcode"></param>
        /// <returns></returns>
        public int createFlow(int tagid, string Dllcode, int typeID)
        {
            // Runs p_systemInsertSpeciesFlowInfo with tagid, Dllcode and typeID as inputs. @msg is
            // bound as an output of up to 2000 characters, and a further parameter receives the
            // procedure's return value.
            SqlParameter parameter = new SqlParameter("@msg", SqlDbType.VarChar, 2000);
            parameter.Direction = ParameterDirection.Output;
            SqlParameter returnParameter = new SqlParameter("@return", SqlDbType.Int, 4);
            returnParameter.Direction = ParameterDirection.ReturnValue;
            SqlParameter[] parameters = new SqlParameter[5] {
                                new SqlParameter("@tagid", SqlDbType.Int),
                                new SqlParameter("@Dllcode", SqlDbType.VarChar, 50),
                                 new SqlParameter("@typeID", SqlDbType.Int),
                                 parameter,
                                returnParameter
                           };
            parameters[0].Value = tagid;
            parameters[1].Value = Dllcode;
            parameters[2].Value = typeID;
            BaseImpl.ExecProcedure("[p_systemInsertSpeciesFlowInfo]", parameters);
            // The result is the procedure's RETURN value, read through the ReturnValue parameter
            // after execution and parsed with Convert.ToInt32. CreateFlowTypeStep treats 0 as
            // success.
            return Convert.ToInt32(returnParameter.Value.ToString());
        }



        /// <summary>
        /// 开始生成节点
        /// </summary>
        public void CreateFlowTypeStep()
        {
            if (SelectBaseflowTypeModel != null)
            {
                // Passes tagid 0 and the menu code as Dllcode. The step list is reloaded only when
                // the procedure returns 0; any other result leaves the screen as it was and shows
                // no message.
                if (createFlow(0, mMenuCode, SelectBaseflowTypeModel.id) == 0)
                {
                    InitializeStepTypeFlow();
                }
                
            }
        }

        /// <summary>
        /// 保存单据类型方案步骤信息
        /// </summary>
        public void UpdateBaseFlowTypeStep()
        {
            // Saves every editable field of the selected step. Step group, name and code are
            // read-only editors and are not copied back.
            if (VerifyNull())
            {
                // model is the step last shown by SetStepTypeFlowItem, so the edits go onto the
                // step whose values fill the editors.
                BaseflowTypeStepModel model = SelectBaseflowTypeStepModel;
                model.stepTime = ltestepTime.EditText;
                model.autoStep = lceautoStep.EditText;
                // Concatenating with "" turns a null memo value into an empty string.
                model.viewUser = memoEdit1.EditValue + "";
                model.operUser = memoEdit2.EditValue + "";
                model.stepBackCode = ltestepBackCode.EditText;
                model.pStepCode = ltepStepCode.EditText;
                model.SameAudited = lceSameAudited.EditText;
                model.stepClosed = lcestepClosed.EditText;
                model.comfirmOper = lcecomfirmOper.EditText;
                model.remindOper = lceremindOper.EditText;
                model.remindSelect = lceremindSelect.EditText;
                model.signOper = lcesignOper.EditText;
                model.FlowCharfillcolor = FlowCharfillcolor.EditText;
                model.flowcharHeght = flowcharHeght.EditText;
                // The shape is saved from EditValue, the code bound through dm, while the other
                // fields are saved from EditText.
                model.flowcharTagId = flowcharTagId.EditValue;
                model.flowcharWidth = flowcharWidth.EditText;
                model.LeftFlowCharfillcolor = LeftFlowCharfillcolor.EditText;
                model.LeftFlowCharWidth = LeftFlowCharWidth.EditText;
                model.fontSize = fontSize.EditText;
                model.fontWeight = fontWeight.EditText;
                model.fontFamily = fontFamily.EditText;
                model.flowcharLineHeght = flowcharLineHeght.EditText;
                model.LeftFontColor = LeftFontColor.EditText;
                model.fontColor = fontColor.EditText;
                model.affirmbak = affirmbak.Text;
                bool result = WorkFlowBaseImpl.UpdateBaseFlowTypeStep(model);
                if (result)
                {
                    SelectBaseflowTypeStepModel = model;
                }
                // Unlike the batch save, this path reports its own result.
                MessageUtil.Show(result ? "保存成功!" : "保存失败!");
            }
        }

        /// <summary>
        /// Batch variant used by InitAllStepTypeFlow. It copies only the flowchart appearance
        /// fields and affirmbak onto the given model and saves through UpdateAllBaseFlow. It shows
        /// no message; a failed save only sets mStepSaveFailed for the caller to report.
        /// </summary>
        public void UpdateBaseFlowTypeStep(BaseflowTypeStepModel model)
        {
            // VerifyNull runs again for each step. InitAllStepTypeFlow has already checked it, and
            // the editors do not change during the loop.
            if (VerifyNull())
            {
                model.FlowCharfillcolor = FlowCharfillcolor.EditText;
                model.flowcharHeght = flowcharHeght.EditText;
                model.flowcharTagId = flowcharTagId.EditValue;
                model.flowcharWidth = flowcharWidth.EditText;
                model.LeftFlowCharfillcolor = LeftFlowCharfillcolor.EditText;
                model.LeftFlowCharWidth = LeftFlowCharWidth.EditText;
                model.fontSize = fontSize.EditText;
                model.fontWeight = fontWeight.EditText;
                model.fontFamily = fontFamily.EditText;
                model.flowcharLineHeght = flowcharLineHeght.EditText;
                model.LeftFontColor = LeftFontColor.EditText;
                model.fontColor = fontColor.EditText;
                model.affirmbak = affirmbak.Text;
                bool result = WorkFlowBaseImpl.UpdateAllBaseFlow(model);
                if (!result)
                {
                    mStepSaveFailed = true;
                }

            }
        }

        /// <summary>
        /// 重置当前方案权限
        /// </summary>
        public void ResetPurview()
        {
            try
            {
                // Needs both a scheme and a step. The reset is keyed by the selected step's id,
                // while the prompt names the scheme.
                if (SelectBaseflowTypeStepModel != null && SelectBaseflowTypeModel != null)
                {
                    if (MessageUtil.Show("确定重置当前审批方案[" + SelectBaseflowTypeModel.billTypeName + "]权限？", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WorkFlowBaseImpl.ResetPurview(mMenuCode, SelectBaseflowTypeStepModel.id);
                        MessageUtil.Show("重置成功!");
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure in the confirmation or the reset is shown with its message and
                // logged, and nothing is rethrown.
                MessageUtil.Show("重置失败!" + ex.Message);
                LogUtil.WriteError("重置权限出错！", ex);
            }
        }

        /// <summary>
        /// 初始化审批权限
        /// </summary>
        public void InitPurview()
        {
            try
            {
                // A selected scheme is required to go on, but the call uses only the menu code
                // and, as the prompt says, covers every approval scheme of the menu.
                if (SelectBaseflowTypeModel != null)
                {
                    if (MessageUtil.Show("确定初始化所有审批方案权限？", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WorkFlowBaseImpl.InitPurview(mMenuCode);
                        MessageUtil.Show("初始化成功!");
                    }
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show("初始化失败!" + ex.Message);
                LogUtil.WriteError("初始化失败！", ex);
            }
        }

        /// <summary>
        /// 初始化用户
        /// </summary>
        private void InitializeUsers()
        {
            // An empty department and an empty filter load all users and all roles.
            DataTable dt = WorkFlowBaseImpl.GetWorkFlowUsers("", "");
            DataTable dt2 = WorkFlowBaseImpl.GetWorkFlowRole("");
            gridControl.DataSource = dt;
            gridControl1.DataSource = dt2;
            

            // Four drag links join each grid (users in gridView, roles in gridView2) to each
            // permission box. Drops on memoEdit1, the browse box, go to OnDragGridCompleted, and
            // drops on memoEdit2, the operate box, go to OnDragGridCompleted2.
            GridDragMemo GridDragMemoControl = new GridDragMemo(gridView, memoEdit1);
            GridDragMemoControl.OnDragComplete += OnDragGridCompleted;

            GridDragMemo GridDragMemoControl2 = new GridDragMemo(gridView, memoEdit2);
            GridDragMemoControl2.OnDragComplete += OnDragGridCompleted2;

            GridDragMemo GridDragMemoControl1 = new GridDragMemo(gridView2, memoEdit1);
            GridDragMemoControl1.OnDragComplete += OnDragGridCompleted;

            GridDragMemo GridDragMemoControl21 = new GridDragMemo(gridView2, memoEdit2);
            GridDragMemoControl21.OnDragComplete += OnDragGridCompleted2;
        }

        /// <summary>
        /// 初始化部门
        /// </summary>
        private void InitializeDeps()
        {
            // The department list shows departmentname and yields departmentid as the value that
            // OnDepEditValueChanged reads.
            DataTable dt = WorkFlowBaseImpl.GetDeps();
            labelComboxEdit1.ValueMember = "departmentid";
            labelComboxEdit1.ValueField = "departmentid";
            labelComboxEdit1.TextField = "departmentname";
            labelComboxEdit1.SetDataSource(dt);
        }

        /// <summary>
        /// 设置当前选中方案步骤
        /// </summary>
        /// <param name="model"></param>
        public void SetStepTypeFlowItem(BaseflowTypeStepModel model)
        {
            // A null model leaves the editors and SelectBaseflowTypeStepModel unchanged.
            if (model != null)
            {
                ltestepGroup.EditText = model.stepGroup;
                ltestepName.EditText = model.stepName;
                ltestepTime.EditText = model.stepTime;
                ltestepBackCode.EditText = model.stepBackCode;
                ltestepCode.EditText = model.stepCode;
                ltepStepCode.EditText = model.pStepCode;
                lceremindOper.EditText = model.remindOper;
                lcecomfirmOper.EditText = model.comfirmOper;
                lcesignOper.EditText = model.signOper;
                lceautoStep.EditText = model.autoStep;
                lceSameAudited.EditText = model.SameAudited;
                lcestepClosed.EditText = model.stepClosed;
                lceremindSelect.EditText = model.remindSelect;
                memoEdit1.EditValue = model.viewUser;
                memoEdit2.EditValue = model.operUser;
                // Empty flowchart fields get defaults: shape "1", width 200, height 50, fill and
                // left fill #FFFFFF, font size 18, weight normal, left width 160, font Microsoft
                // YaHei, line height 40, and both font colors #000000.
                flowcharTagId.EditText = !string.IsNullOrWhiteSpace(model.flowcharTagId)?model.flowcharTagId:"1";
                // Width and height fall back when unset; a value of "0" counts as unset.
                flowcharWidth.EditText = string.IsNullOrWhiteSpace(model.flowcharWidth) || model.flowcharWidth == "0" ? "200" : model.flowcharWidth;
                // For example, a stored height of "0" or "" shows 50, while "80" shows 80.
                flowcharHeght.EditText = string.IsNullOrWhiteSpace(model.flowcharHeght) || model.flowcharHeght == "0" ? "50" : model.flowcharHeght;
                FlowCharfillcolor.EditText = string.IsNullOrWhiteSpace(model.FlowCharfillcolor)? "#FFFFFF" : model.FlowCharfillcolor;
                // Each color field's background previews its value. ColorTranslator.FromHtml reads
                // #RRGGBB strings and color names but throws on text it cannot parse, so a bad
                // stored color stops the fill at that point.
                FlowCharfillcolor.TextEdit.BackColor = System.Drawing.ColorTranslator.FromHtml(FlowCharfillcolor.EditText);
                LeftFlowCharfillcolor.EditText = string.IsNullOrWhiteSpace(model.LeftFlowCharfillcolor) ? "#FFFFFF" : model.LeftFlowCharfillcolor;
                LeftFlowCharfillcolor.TextEdit.BackColor = System.Drawing.ColorTranslator.FromHtml(LeftFlowCharfillcolor.EditText);
                fontSize.EditText = string.IsNullOrWhiteSpace(model.fontSize) ? "18" : model.fontSize;
                fontWeight.EditText = string.IsNullOrWhiteSpace(model.fontWeight) ? "normal" : model.fontWeight;
                LeftFlowCharWidth.EditText = string.IsNullOrWhiteSpace(model.LeftFlowCharWidth) ? "160" : model.LeftFlowCharWidth;
                fontFamily.EditText = string.IsNullOrWhiteSpace(model.fontFamily) ? "Microsoft YaHei" : model.fontFamily;
                flowcharLineHeght.EditText = string.IsNullOrWhiteSpace(model.flowcharLineHeght) ? "40" : model.flowcharLineHeght;
                LeftFontColor.EditText = string.IsNullOrWhiteSpace(model.LeftFontColor) ? "#000000" : model.LeftFontColor;
                LeftFontColor.TextEdit.BackColor = System.Drawing.ColorTranslator.FromHtml(LeftFontColor.EditText);
                fontColor.EditText = string.IsNullOrWhiteSpace(model.fontColor) ? "#000000" : model.fontColor;
                fontColor.TextEdit.BackColor = System.Drawing.ColorTranslator.FromHtml(fontColor.EditText);
                // The approval description has no default and is shown as stored.
                affirmbak.Text = model.affirmbak;
                // The shown step becomes the selection, so saves and the preview tab use it.
                SelectBaseflowTypeStepModel = model;
                return;
               
            }
        }

        /// <summary>
        /// 设置当前选中方案
        /// </summary>
        /// <param name="model"></param>
        private void SetStepTypeItem(BaseflowTypeModel model)
        {
            // A null model is ignored and the previous scheme stays selected. The callers reload
            // the steps afterward either way.
            if (model != null)
            {
               
                SelectBaseflowTypeModel = model;

            }
        }

        /// <summary>
        /// Builds one entry of the step list. The title joins position, step name and code, so pos
        /// 2, name Review and code S02 give "2、Review  S02". Both the item and its title label
        /// carry the model in Tag, which OnBillFlowLabelObjClick reads back, and the delete control
        /// is hidden.
        /// </summary>
        private StepItem3 InitStepTypeFlowItem(BaseflowTypeStepModel model, int pos)
        {
            StepItem3 item = new StepItem3();
            item.TitleLabelObj.Text = pos + "、" + model.stepName+"  "+model.stepCode;
            item.DeletePabelObj.Visible = false;
            item.Dock = DockStyle.Top;
            item.TitleLabelObj.Tag = item.Tag = model;
            item.SetHoverEvent(OnBillFlowLabelObjClick);
            
            // The first entry starts as the selected item, which matches the step
            // InitializeStepTypeFlow loads into the editors.
            if (pos == 1)
            {
                item.SetDefaultSelectItem(item);
            }
            return item;
        }

        /// <summary>
        /// Builds a scheme entry docked Left that holds the model in Tag and runs
        /// OnBillFlowTypeLabelObjClick when clicked; pos 1 starts selected.
        /// </summary>
        private StepTypeItem InitStepTypeItem(BaseflowTypeModel model, int pos)
        {
            StepTypeItem item = new StepTypeItem();
            item.LabelObj.Text = model.billTypeName;
            item.Dock = DockStyle.Left;
         
            item.LabelObj.Tag = item.Tag = model;
            item.SetClickEvent(OnBillFlowTypeLabelObjClick);
          
            if (pos == 1)
            {
                item.SetDefaultSelectItem(item);
            }
            return item;
        }

        /// <summary>
        /// 验证方案是否为空
        /// </summary>
        /// <returns></returns>
        public bool VerifyNull()
        {
            // The step editors sit in groupBox1 inside panelControl9. The first empty required
            // field gets focus and ends the check.
            foreach (System.Windows.Forms.Control c in groupBox1.Controls)
            {
                // Only controls that are LabelTextEdit are checked. Among them, the designer marks
                // only ltestepBackCode as Required, so an empty back-review code blocks both
                // saves.
                if (c is LabelTextEdit)
                {
                    LabelTextEdit textEdit = c as LabelTextEdit;
                    // Whitespace counts as filled, because IsNullOrEmpty is used.
                    if (string.IsNullOrEmpty(textEdit.EditText) && textEdit.Required)
                    {
                        textEdit.Focus();
                        MessageUtil.Show(textEdit.LabelText+"不能为空!");
                        return false;
                    }
                }
            }
            return true;
        }


        /// <summary>
        /// 方案步骤选中事件
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        private void OnBillFlowLabelObjClick(StepItem3 before, StepItem3 after)
        {
            // The editors are overwritten from the clicked step without saving, so any unsaved
            // edits on the previous step are lost.
            BaseflowTypeStepModel selectmodel = after.Tag as BaseflowTypeStepModel;
            SetStepTypeFlowItem(selectmodel);
        }

        /// <summary>
        /// 单据类型选中事件
        /// </summary>
        /// <param name="before"></param>
        /// <param name="after"></param>
        private void OnBillFlowTypeLabelObjClick(StepTypeItem before, StepTypeItem after)
        {
            // Selecting a scheme entry has the same effect as picking that scheme in the combo.
            BaseflowTypeModel selectmodel = after.Tag as BaseflowTypeModel;
            SetStepTypeItem(selectmodel);
            //加载单据类型方案
            InitializeStepTypeFlow();
        }

        /// <summary>
        /// 部门发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDepEditValueChanged(object sender, EventArgs e)
        {
            // Only the user grid follows the department; the role grid is left as it is.
            string dept = labelComboxEdit1.EditValue;
            string userInfo = labelTextEdit1.EditText;
            DataTable dt = WorkFlowBaseImpl.GetWorkFlowUsers(dept, userInfo);
            gridControl.DataSource = dt;
            
        }
        /// <summary>
        /// 搜索条件发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnUserEditValueChanged(object sender, EventArgs e)
        {
            string dept = labelComboxEdit1.EditValue;
            string userInfo = labelTextEdit1.EditText;
            DataTable dt = WorkFlowBaseImpl.GetWorkFlowUsers(dept, userInfo);
            // The filter text narrows both grids, but roles are filtered by text only, not by
            // department.
            DataTable dt2 = WorkFlowBaseImpl.GetWorkFlowRole(userInfo);
            gridControl.DataSource = dt;
            gridControl1.DataSource = dt2;
        }
        #region
        /// <summary>
        /// 选装访问状态
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragGridCompleted(object sender, GridDragMemoArgs e)
        {
            // An empty drop adds nothing.
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0)
            {
                return;
            }
            else
            {
                try
                {
                    // The text depends on the source view's Name: each user adds "name," and each
                    // role adds "{&role&},". Dropping users Li and Wang gives "Li,Wang,", and
                    // dropping role Admin gives "{&Admin&},". These names must match the
                    // designer's Name values, or a drop adds nothing.
                    string operators = string.Empty;
                    //更新访问状态
                    if (e.SourceGridViewObj.Name == "gridView")
                    {
                        foreach (DataRow row in e.GridViewSelectRows)
                        {
                            operators += row["employeename"] + ",";
                        }
                    }
                    else if (e.SourceGridViewObj.Name == "gridView2")
                    {
                        foreach (DataRow row in e.GridViewSelectRows)
                        {
                            operators += "{&" + row["roleName"] + "&},";
                        }
                    }
                    // The text is appended to the existing browse list with no check for repeats,
                    // so dropping the same row twice lists it twice.
                    memoEdit1.EditValue = memoEdit1.EditValue + operators;
                }
                catch (Exception ex)
                {
                    // Errors are logged and shown as a generic failure, and the memo is left
                    // unchanged.
                    LogHelper.Instance.WriteError(ex);
                    MessageUtil.Show(ResourceKeys.OperFault);
                }
            }
        }

        /// <summary>
        /// 选装操作人员
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnDragGridCompleted2(object sender, GridDragMemoArgs e)
        {
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0)
            {
                return;
            }
            else
            {
                try
                {
                    // Builds the list the same way as OnDragGridCompleted, but for the operate
                    // box.
                    string operators = string.Empty;
                    //更新访问状态
                    if (e.SourceGridViewObj.Name == "gridView")
                    {
                        foreach (DataRow row in e.GridViewSelectRows)
                        {
                            operators += row["employeename"] + ",";
                        }
                    }
                    else if (e.SourceGridViewObj.Name == "gridView2")
                    {
                        foreach (DataRow row in e.GridViewSelectRows)
                        {
                            operators += "{&" + row["roleName"] + "&},";
                        }
                    }
                   

                    // Appended with no check for repeats, as with the browse list.
                    memoEdit2.EditValue = memoEdit2.EditValue + operators;
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                    MessageUtil.Show(ResourceKeys.OperFault);
                }
            }
        }




        #endregion



        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo index maps straight into modellist because both were filled in the same
            // loop. An index of -1 means no selection and is ignored.
            int index =  comboBoxEdit1.SelectedIndex;
            if(index<0)
            { return; }
            SetStepTypeItem(modellist[index]);
            //加载单据类型方案
            InitializeStepTypeFlow();
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Only entering the preview tab does anything; leaving it keeps the browser alive
            // until the next visit.
            if (xtraTabControl1.SelectedTabPage == xtraTabPage2)
            {
                //释放资源
                if (moduleWebView1 != null)
                {
                    // The previous browser is released and the page cleared before a new one is
                    // added, so at most one preview exists at a time.
                    this.moduleWebView1.FDispose();
                    this.moduleWebView1 = null;
                }

                xtraTabPage2.Controls.Clear();
                this.moduleWebView1 = new Talsanix.Control.ModuleWebView();
                this.xtraTabPage2.Controls.Add(this.moduleWebView1);
                // The preview shows the selected step's scheme: typeCode goes in ModuleId and
                // billType in billType. T is the current time as yyyyMMddHHmmss, so a visit in a
                // new second requests a distinct URL.
                BaseflowTypeStepModel model= SelectBaseflowTypeStepModel;
                string url = SystemInfo.Instance.OAUrl + "/pages/flowchart/FlowChart.html"+
                    "?ModuleId="+ model.typeCode+
                    "&ModuleType=0"+
                    "&billType="+ model.billType + "&T=" + DateTime.Now.ToString("yyyyMMddHHmmss");
                this.moduleWebView1.Navigate(url, 1);
            }
            

        }

        /// <summary>  
        /// 设置颜色  
        /// </summary>  
        /// <param name="sender"></param>  
        /// <param name="e"></param>  
        private void color_Click(object sender, EventArgs e)
        {
            // On OK, the chosen color becomes both the field's background and its text.
            ColorDialog colorDialog = new ColorDialog();
            if (colorDialog.ShowDialog() == DialogResult.OK)  // 判断是否选择的有颜色  
            {
                // sender is the inner TextEdit, because the handler is attached to each field's
                // TextEdit.Click.
                var edit = sender as DevExpress.XtraEditors.TextEdit;
                edit.BackColor = colorDialog.Color;
                var color = colorDialog.Color;
                // Rebuilding from R, G and B gives an opaque, unnamed color, so ToHtml returns the
                // #RRGGBB form rather than a color name. For example, 255, 128, 0 gives #FF8000,
                // which FromHtml in SetStepTypeFlowItem reads back.
                var s = ColorTranslator.ToHtml(Color.FromArgb(color.R, color.G, color.B));
                edit.EditValue = s;
            }
            else {
                // Cancel leaves the field's value and background unchanged.
                return;
            }
        }
    }
}
