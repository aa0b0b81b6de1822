/*
 * Provides a WinForms control for setting up the approval steps of one menu code's workflow.
 * InitializeControl stores the menu code, then loads the approval schemes into comboBoxEdit1 and
 * the steps of the chosen scheme into PlStep2Container, the operator and role grids, and the
 * department filter. Choosing a step copies its model into the editors through
 * SetStepTypeFlowItem, which also makes it SelectBillflowTypeStepModel; the save methods read the
 * editors back into that model and write it through WorkFlowBillImpl. Dragging grid rows onto the
 * two memos appends employee names or role tokens. mMenuCode, SelectBillflowTypeModel and
 * SelectBillflowTypeStepModel are shared by almost every method, so InitializeControl must run
 * before the others.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTab;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.Workflow.Control
{
    public partial class StepPage3 : UserControl
    {
        public StepPage3()
        {
            InitializeComponent();
            // setCombox fills combos that InitializeComponent creates, so it has to come after it;
            // no database data is loaded until InitializeControl is called.
            setCombox();
            // The name box and the department combo both re-query the operator list as the user
            // types or picks, see the two handlers below.
            labelTextEdit1.TextEdit.EditValueChanged += OnUserEditValueChanged;
            labelComboxEdit1.TextEdit.EditValueChanged += OnDepEditValueChanged;
            // The four colour editors share one handler; it is attached to the inner TextEdit, so
            // that TextEdit is what color_Click receives as sender.
            FlowCharfillcolor.TextEdit.Click += color_Click;
            LeftFlowCharfillcolor.TextEdit.Click += color_Click;
            fontColor.TextEdit.Click += color_Click;
            LeftFontColor.TextEdit.Click += color_Click;
        }


        public void setCombox()
        {
            //b.FlowCharShape  tagid  --[1:矩形;2:圆角矩形;3:椭圆;4:菱形;5:平行四边形],
            DataTable dtt = new DataTable();
            // Each list is an in-memory table of code (dm) and display name (mc); the combo binds
            // its value to dm and shows mc.
            dtt.Columns.Add("dm");
            dtt.Columns.Add("mc");
            dtt.Rows.Add(new object[] { "1", "普通的长方形" });
            dtt.Rows.Add(new object[] { "2", "圆角长方形" });
            dtt.Rows.Add(new object[] { "3", "椭圆" });
            dtt.Rows.Add(new object[] { "4", "菱形" });
            dtt.Rows.Add(new object[] { "5", "平行四边形" });
            // The save methods read this combo through EditValue, so the stored shape is the code
            // "1" to "5", while fontFamily and fontWeight are read through EditText, matching the
            // text defaults used in SetStepTypeFlowItem ("Microsoft YaHei", "normal").
            flowcharTagId.ValueMember = "dm";
            flowcharTagId.ValueField = "dm";
            flowcharTagId.TextField = "mc";
            flowcharTagId.SetDataSource(dtt);

            // fontFamily	字体类型
            DataTable dt = new DataTable();
            dt.Columns.Add("dm");
            dt.Columns.Add("mc");
            dt.Rows.Add(new object[] { "1", "Microsoft YaHei" });
            dt.Rows.Add(new object[] { "2", "Arial" });
            dt.Rows.Add(new object[] { "3", "仿宋" });
            fontFamily.ValueMember = "dm";
            fontFamily.ValueField = "dm";
            fontFamily.TextField = "mc";
            fontFamily.SetDataSource(dt);


            // fontWeight	字体宽度

            DataTable dttt = new DataTable();
            dttt.Columns.Add("dm");
            dttt.Columns.Add("mc");
            dttt.Rows.Add(new object[] { "1", "normal" });
            dttt.Rows.Add(new object[] { "2", "lighter" });
            dttt.Rows.Add(new object[] { "3", "bold" });
            fontWeight.ValueMember = "dm";
            fontWeight.ValueField = "dm";
            fontWeight.TextField = "mc";
            fontWeight.SetDataSource(dttt);
        }


        public void InitializeControl(string menuCode)
        {
            // Stored first because every WorkFlowBillImpl query below is filtered by it.
            mMenuCode = menuCode;
            // InitializeStepType selects the first scheme and already builds its step list; the
            // next call rebuilds that list for the same scheme.
            InitializeStepType();
            InitializeStepTypeFlow();
            InitializeUsers();
            InitializeDeps();
        }

        /// <summary>
        /// 初始化流程类型
        /// </summary>
        public void InitializeStepType()
        {
            // Both lists are cleared and filled together so that combo item i always belongs to
            // modellist[i], which comboBoxEdit1_SelectedIndexChanged relies on.
            comboBoxEdit1.Properties.Items.Clear();
            modellist.Clear();
            var data = WorkFlowBillImpl.GetBillFlowType(mMenuCode);
            // With no schemes the combo is hidden and the method returns without touching the step
            // list or the previously selected scheme.
            if (data.Rows.Count == 0)
            {
                comboBoxEdit1.Visible = false;
                return;
            }
            else
            {
                comboBoxEdit1.Visible = true;
            }
            for (int i = 0; i < data.Rows.Count; i++)
            {
                var d = data.Rows[i];
                var model = new BillflowTypeModel(d);
                comboBoxEdit1.Properties.Items.Add(model.billTypeName);
                modellist.Add(model);
                // Only the first row is made the selected scheme; its steps are loaded and its
                // name is shown in the combo. The other rows are only added to the lists.
                if(i == 0)
                {
                    SetStepTypeItem(model);
                    InitializeStepTypeFlow();
                    comboBoxEdit1.EditValue=model.billTypeName;
                    comboBoxEdit1.RefreshEditValue();
                }
            }


        }

        /// <summary>
        /// Set when any step fails to save during InitAllStepTypeFlow.
        /// </summary>
        private bool mStepSaveFailed;

        /// <summary>
        /// Applies the current flowchart style editors and the approval description to every step
        /// of the selected scheme, then reports one overall result.
        /// </summary>
        public void InitAllStepTypeFlow()
        {
            
            if (SelectBillflowTypeModel != null)
            {
                // Required fields in the basic settings group must be filled first, otherwise
                // nothing is written.
                if (!VerifyNull())
                {
                    return;
                }
                // The list is emptied here and rebuilt by InitializeStepTypeFlow after all steps
                // are written.
                PlStep2Container.Controls.Clear();
                // Reset before the loop so a failure from an earlier run does not turn this run's
                // message into a failure.
                mStepSaveFailed = false;
                try
                {
                    var data = WorkFlowBillImpl.GetBillFlowTypeStep(mMenuCode, SelectBillflowTypeModel.id + "");
                    // Rows are visited from last to first (row i-1 for i = Count down to 1); each
                    // save failure only sets mStepSaveFailed, so the loop always runs to the end.
                    for (int i = data.Rows.Count; i > 0; i--)
                    {
                        var d = data.Rows[i - 1];
                        var model = new BaseflowTypeStepModel(d);
                        UpdateBillFlowTypeStep(model);
                    }
                    InitializeStepTypeFlow();
                    MessageUtil.Show(mStepSaveFailed ? "保存失败!" : "保存成功");
                }
                catch (Exception)
                {

                    throw;
                }
            }
            
        }

        /// <summary>
        /// 初始化审批步骤
        /// </summary>
        public void InitializeStepTypeFlow()
        {
            // Without a selected scheme nothing is loaded and the list keeps whatever it showed.
            if (SelectBillflowTypeModel != null)
            {
                PlStep2Container.Controls.Clear();
                var data = WorkFlowBillImpl.GetBillFlowTypeStep(mMenuCode, SelectBillflowTypeModel.id + "");
                // An empty scheme hides the whole settings tab control; the list is already
                // cleared, but SelectBillflowTypeStepModel keeps the previous step.
                if (data.Rows.Count == 0)
                {
                    xtraTabControl1.Visible = false;
                    return;
                }
                else
                {
                    // Rows are added in reverse with DockStyle.Top, and WinForms docks the last
                    // added control on top, so for three rows the items are added as 3, 2, 1 and
                    // read 1, 2, 3 from the top.
                    for (int i = data.Rows.Count; i > 0; i--)
                    {
                        var d = data.Rows[i - 1];
                        var model = new BillflowTypeStepModel(d);
                        // i == 1 is the first row: it becomes the selected step and its values are
                        // copied into the editors.
                        if (i == 1)
                        {
                            SelectBillflowTypeStepModel = model;
                            SetStepTypeFlowItem(model);
                        }
                        PlStep2Container.Controls.Add(InitStepTypeFlowItem(model, i));
                    }
                    xtraTabControl1.Visible = true;
                }
            }
        }

        /// <summary>
        /// 创建配置直接
        /// 返回 0 成功 , -1 失败
        /// </summary>
        public int createFlow(int tagid, string Dllcode, int typeID)
        {

            // The procedure's integer return value comes back through the ReturnValue parameter
            // ret after ExecProcedure runs.
            SqlParameter msg = new SqlParameter("@msg", System.Data.SqlDbType.VarChar, 2000);
            msg.Direction = ParameterDirection.Output;
            SqlParameter ret = new SqlParameter("@return", System.Data.SqlDbType.Int, 4);
            ret.Direction = ParameterDirection.ReturnValue;
            SqlParameter[] para = {
                new SqlParameter("@tagid",System.Data.SqlDbType.Int),
                new SqlParameter("@Dllcode", System.Data.SqlDbType.VarChar, 50),
                new SqlParameter("@typeID", System.Data.SqlDbType.Int),
                msg,
                ret
            };
            para[0].Value = tagid;
            para[1].Value = Dllcode;
            para[2].Value = typeID;
            BaseImpl.ExecProcedure("[p_systemInsertSpeciesFlowInfo]", para);
            // Per the method summary, 0 means the flow was created and -1 that it failed.
            int result = Convert.ToInt32(ret.Value.ToString());
            return result;
        }

        /// <summary>
        /// 创建流程步骤
        /// </summary>
        public void CreateFlowTypeStep()
        {
            if (SelectBillflowTypeModel != null)
            {
                // Creates steps with shape tag 1 for the current menu code and scheme id; the step
                // list is only reloaded when the procedure returns 0.
                int result = createFlow(1, mMenuCode, SelectBillflowTypeModel.id);
                if (result == 0)
                {
                    InitializeStepTypeFlow();
                }
            }
        }

        /// <summary>
        /// 更新当前审批方案审批步骤
        /// </summary>
        public void UpdateBillFlowTypeStep()
        {
            if (VerifyNull())
            {
                // model is the same object as SelectBillflowTypeStepModel, so the assignments
                // below change the selected step in memory even if the save then fails.
                var model = SelectBillflowTypeStepModel;
                model.stepTime = ltestepTime.EditText;
                model.autoStep = lceautoStep.EditText;
                // Appending "" turns a null memo value into an empty string instead of null.
                model.viewUser = memoEdit1.EditValue + "";
                model.operUser = memoEdit2.EditValue + "";
                model.stepBackCode = ltestepBackCode.EditText;
                model.StepOverCondBak = lceStepOverCondBak.EditText;
                model.pStepCode = ltepStepCode.EditText;
                model.SameAudited = lceSameAudited.EditText;
                model.stepClosed = lcestepClosed.EditText;
                model.comfirmOper = lcecomfirmOper.EditText;
                model.remindOper = lceremindOper.EditText;
                model.remindSelect = lceremindSelect.EditText;
                model.signOper = lcesignOper.EditText;
                model.FlowCharfillcolor = FlowCharfillcolor.EditText;
                model.flowcharHeght = flowcharHeght.EditText;
                // The shape is saved as the combo's code value, not its display text.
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
                // The result decides the single success or failure message; nothing is reloaded
                // from the database.
                var b = WorkFlowBillImpl.UpdateBillFlowTypeStep(model);
                if (b)
                {
                    SelectBillflowTypeStepModel = model;
                }
                MessageUtil.Show(b ? "保存成功!" : "保存失败!");
            }
        }
        /// <summary>
        /// Used by InitAllStepTypeFlow: copies only the flowchart style fields and the approval
        /// description onto the given step, leaving its own step settings as they are.
        /// </summary>
        public void UpdateBillFlowTypeStep(Talsanix.Model.BaseflowTypeStepModel model)
        {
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
                // A failed write only sets mStepSaveFailed and shows nothing, so the caller can
                // report once for all steps.
                var b = WorkFlowBillImpl.UpdateAllBillFlow(model);
                if (!b)
                {
                    mStepSaveFailed = true;
                }
          
            }
        }

        public void ResetPurview()
        {
            try
            {
                // Both a scheme and a step must be selected; the confirmation names the scheme,
                // while the reset call uses the menu code and the selected step's id.
                if (SelectBillflowTypeStepModel != null && SelectBillflowTypeModel != null)
                {
                    if (MessageUtil.Show($"确定重置当前审批方案[{SelectBillflowTypeModel.billTypeName}]权限？", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WorkFlowBillImpl.ResetPurview(mMenuCode, SelectBillflowTypeStepModel.id);
                        MessageUtil.Show("重置成功!");
                    }
                }

            }
            catch (Exception e)
            {
                // Any exception from the reset is shown with its message and also written to the
                // error log.
                MessageUtil.Show("重置失败!" + e.Message);
                LogUtil.WriteError("重置失败！", e);
            }
        }

        public void InitPurview()
        {
            try
            {
                // A selected scheme is required, although the call itself only passes the menu
                // code and initializes all schemes.
                if (SelectBillflowTypeModel != null)
                {
                    if (MessageUtil.Show("确定初始化所有审批方案权限？", MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        WorkFlowBillImpl.InitPurview(mMenuCode);
                        MessageUtil.Show("初始化成功!");
                    }
                }

            }
            catch (Exception e)
            {
                MessageUtil.Show("初始化失败!" + e.Message);
                LogUtil.WriteError("初始化权限出错！", e);
            }
        }

        public void InitFlow()
        {
           
            try
            {
                // The flowchart dialog URL is built from the selected step's typeCode and
                // billType.
                var step = SelectBillflowTypeStepModel;//需要设置的步骤
                if (SelectBillflowTypeModel != null)
                {
                    FlowChart flowChart = new FlowChart();
                    flowChart.SetUrl($"http://203.0.113.10:9004/app/pages/flowchart/FlowChart.html?ModuleId={step.typeCode}&ModuleType=1&billType={step.billType}");
                    flowChart.ShowDialog();
                };
            }
            catch (Exception)
            {

            }
        }

        /// <summary>
        /// 初始化操作员列表
        /// </summary>
        private void InitializeUsers()
        {
            // Empty department and name filters are passed for the first load; the filter handlers
            // replace these sources later.
            var data = WorkFlowBillImpl.GetWorkFlowUsers("", "");
            var data2 = WorkFlowBillImpl.GetWorkFlowRole("");
            gridControl.DataSource = data;
            gridControl1.DataSource = data2;
            // Each grid (gridView for users, gridView2 for roles) is linked to each memo: drops on
            // memoEdit1 go to OnDragGridCompleted and drops on memoEdit2 to OnDragGridCompleted2.
            GridDragMemo dragger = new GridDragMemo(gridView, memoEdit1);
            dragger.OnDragComplete += OnDragGridCompleted;
            GridDragMemo dragger2 = new GridDragMemo(gridView, memoEdit2);
            dragger2.OnDragComplete += OnDragGridCompleted2;
            GridDragMemo dragger3 = new GridDragMemo(gridView2, memoEdit1);
            dragger3.OnDragComplete += OnDragGridCompleted;
            GridDragMemo dragger4 = new GridDragMemo(gridView2, memoEdit2);
            dragger4.OnDragComplete += OnDragGridCompleted2;
        }

        /// <summary>
        /// 初始化部门
        /// </summary>
        private void InitializeDeps()
        {
            var data = WorkFlowBillImpl.GetDeps();
            // The department combo keeps departmentid as its value, which OnDepEditValueChanged
            // passes to GetWorkFlowUsers, and shows departmentname.
            labelComboxEdit1.ValueMember = "departmentid";
            labelComboxEdit1.ValueField = "departmentid";
            labelComboxEdit1.TextField = "departmentname";
            labelComboxEdit1.SetDataSource(data);
        }


        public void SetStepTypeFlowItem(Talsanix.Model.BillflowTypeStepModel model)
        {
            // A null model is ignored and the editors keep their current values.
            if (model != null)
            {
                ltestepGroup.EditText = model.stepGroup;
                ltestepName.EditText = model.stepName;
                ltestepTime.EditText = model.stepTime;
                ltestepBackCode.EditText = model.stepBackCode;
                ltestepCode.EditText = model.stepCode;
                ltepStepCode.EditText = model.pStepCode;
                lceStepOverCondBak.EditText = model.StepOverCondBak;
                lceremindOper.EditText = model.remindOper;
                lcecomfirmOper.EditText = model.comfirmOper;

                lcesignOper.EditText = model.signOper;
                lceautoStep.EditText = model.autoStep;
                lceSameAudited.EditText = model.SameAudited;
                lcestepClosed.EditText = model.stepClosed;
                lceremindSelect.EditText = model.remindSelect;
                // The view and operator memos receive the stored strings of names and role tokens
                // that the drag handlers build.
                memoEdit1.EditValue = model.viewUser;
                memoEdit2.EditValue = model.operUser;


                //流程图样式
                flowcharTagId.EditText = (string.IsNullOrWhiteSpace(model.flowcharTagId) || model.flowcharTagId == "0") ? "1" : model.flowcharTagId;
                // Shape, width and height fall back to a default when blank or "0"; the other
                // style fields only when blank, so a width of "0" shows "200" but a fontSize of
                // "0" stays "0".
                flowcharWidth.EditText = (string.IsNullOrWhiteSpace(model.flowcharWidth) || model.flowcharWidth == "0") ? "200" : model.flowcharWidth;
                flowcharHeght.EditText = (string.IsNullOrWhiteSpace(model.flowcharHeght) || model.flowcharHeght == "0") ? "50" : model.flowcharHeght;
                FlowCharfillcolor.EditText = string.IsNullOrWhiteSpace(model.FlowCharfillcolor) ? "#FFFFFF" : model.FlowCharfillcolor;
                // The editor's background previews the colour, so the stored value must be a
                // colour string that ColorTranslator.FromHtml can parse, such as "#FFFFFF".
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

                affirmbak.Text = model.affirmbak;


                // Marks this as the selected step, so the next UpdateBillFlowTypeStep writes the
                // editors into this model.
                SelectBillflowTypeStepModel = model;
            }
        }

      
        /// <summary>
        /// 设置流程类型
        /// </summary>
        private void SetStepTypeItem(BillflowTypeModel model)
        {
            // A null model leaves the previous scheme selected.
            if (model != null)
            {
                SelectBillflowTypeModel = model;
            }
        }

        /// <summary>
        /// 初始化流程图步骤
        /// </summary>
        private StepItem3 InitStepTypeFlowItem(BillflowTypeStepModel model, int pos)
        {
            // The title is position, "、", name, two spaces and code, e.g. position 2 gives "2、"
            // followed by the step name and code; the delete button is hidden and the model is
            // kept in Tag.
            StepItem3 item = new StepItem3
            {
                TitleLabelObj = { Text = pos + "、" + model.stepName + "  " + model.stepCode },
                DeletePabelObj = { Visible = false },
                Dock = DockStyle.Top,
                Tag = model
            };
            // The model is also put on the title label; OnBillFlowLabelObjClick reads it from the
            // item's Tag.
            item.TitleLabelObj.Tag = model;
            item.SetHoverEvent(OnBillFlowLabelObjClick);
            // Position 1 is shown as selected, matching the step InitializeStepTypeFlow loads into
            // the editors.
            if (pos == 1)
            {
                item.SetDefaultSelectItem(item);
            }
            return item;
        }

        /// <summary>
        /// 初始化流程图类型
        /// </summary>
        private StepTypeItem InitStepTypeItem(BillflowTypeModel model, int pos)
        {
            // Builds a left-docked scheme button whose click makes its model the selected scheme
            // and reloads the steps.
            StepTypeItem item = new StepTypeItem
            {
                LabelObj = { Text = model.billTypeName },
                Dock = DockStyle.Left,
                Tag = model
            };
            item.LabelObj.Tag = model;
            item.SetClickEvent(OnBillFlowTypeLabelObjClick);
            if (pos == 1)
            {
                item.SetDefaultSelectItem(item);
            }
            return item;
        }

        public bool VerifyNull()
        {
            // Only LabelTextEdit controls placed directly in groupBox1 are checked; memo and check
            // editors are skipped, and in the designer only ltestepBackCode is marked Required.
            foreach (var control in groupBox1.Controls)
            {
                if (control is LabelTextEdit)
                {
                    var edit = control as LabelTextEdit;
                    // IsNullOrEmpty lets a value of only spaces pass; the first empty required
                    // field gets focus and a message, and checking stops there.
                    if (string.IsNullOrEmpty(edit.EditText) && edit.Required)
                    {
                        edit.Focus();
                        MessageUtil.Show(edit.LabelText + "不能为空!");
                        return false;
                    }
                }
            }
            return true;
        }

        #region 事件

        /// <summary>
        /// 审批方案项选中
        /// </summary>
        private void OnBillFlowLabelObjClick(StepItem3 before, StepItem3 after)
        {
            // The step model is taken from the newly selected item's Tag; if it is not a
            // BillflowTypeStepModel, SetStepTypeFlowItem receives null and does nothing.
            BillflowTypeStepModel model = after.Tag as BillflowTypeStepModel;
            SetStepTypeFlowItem(model);
        }

        private void OnBillFlowTypeLabelObjClick(StepTypeItem before, StepTypeItem after)
        {
            
            // Selecting a scheme item replaces the selected scheme and rebuilds its step list.
            BillflowTypeModel model = after.Tag as BillflowTypeModel;
            SetStepTypeItem(model);
            InitializeStepTypeFlow();
            
        }

        /// <summary>
        /// 操作员筛选事件
        /// </summary>
        private void OnDepEditValueChanged(object sender, EventArgs e)
        {
           
            
            // A department change filters only the user grid, by department and the current name
            // text; the role grid is left as it is.
            var depid = labelComboxEdit1.EditValue;
            var name = labelTextEdit1.EditText;
            var data = WorkFlowBillImpl.GetWorkFlowUsers(depid, name);
            gridControl.DataSource = data;
        }

        private void OnUserEditValueChanged(object sender, EventArgs e)
        {
            // A name change filters users by department and name, and roles by name only.
            var depid = labelComboxEdit1.EditValue;
            var name = labelTextEdit1.EditText;
            var data = WorkFlowBillImpl.GetWorkFlowUsers(depid, name);
            var data2 = WorkFlowBillImpl.GetWorkFlowRole(name);
            gridControl.DataSource = data;
            gridControl1.DataSource = data2;
        }


        private void OnDragGridCompleted(object sender, GridDragMemoArgs e)
        {
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0)
                return;
            try
            {
                string str = string.Empty;
                // The source is identified by the view Name set in the designer, so renaming
                // either view stops its rows from being added.
                if (e.SourceGridViewObj.Name == "gridView")
                {
                    foreach (DataRow row in e.GridViewSelectRows)
                    {
                        // Users are appended as name plus comma, e.g. two rows give "张三,李四,";
                        // roles are wrapped as "{&role&}," so they can be told apart from names in
                        // the same memo.
                        str += row["employeename"] + ",";
                    }
                }
                else if (e.SourceGridViewObj.Name == "gridView2")
                {
                    foreach (DataRow row in e.GridViewSelectRows)
                    {
                        str += "{&"+row["roleName"]+"&}," ;
                    }
                }
                // EditValue is an object, so += joins it as a string; an empty memo simply
                // receives the new text.
                memoEdit1.EditValue += str;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.OperFault);
            }
        }

        /// <summary>
        /// Same as OnDragGridCompleted but fills the operator memo, memoEdit2.
        /// </summary>
        private void OnDragGridCompleted2(object sender, GridDragMemoArgs e)
        {
            if (e.GridViewSelectRows == null || e.GridViewSelectRows.Length == 0)
                return;
            try
            {
                string str = string.Empty;
                if (e.SourceGridViewObj.Name == "gridView")
                {
                    foreach (DataRow row in e.GridViewSelectRows)
                    {
                        str += row["employeename"] + ",";
                    }
                }
                else if (e.SourceGridViewObj.Name == "gridView2")
                {
                    foreach (DataRow row in e.GridViewSelectRows)
                    {
                        str += "{&" + row["roleName"] + "&},";
                    }
                }
                // Appends to the operator permission memo, which UpdateBillFlowTypeStep saves as
                // operUser.
                memoEdit2.EditValue += str;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ResourceKeys.OperFault);
            }
        }

        private void color_Click(object sender, EventArgs e)
        {
            if (colorDialog.ShowDialog() == DialogResult.OK)
            {
                // sender is the inner TextEdit the handler was attached to; its background shows
                // the chosen colour.
                var btn = sender as TextEdit;
                btn.BackColor = colorDialog.Color;
                Color _color = colorDialog.Color;
                // Rebuilding the colour from R, G and B makes ToHtml return a hex string: a picked
                // Color.Red would give "Red", but FromArgb(255, 0, 0) gives "#FF0000", which
                // SetStepTypeFlowItem can parse back.
                string strHtmlColor = System.Drawing.ColorTranslator.ToHtml(System.Drawing.Color.FromArgb(_color.R, _color.G, _color.B));
                btn.EditValue = strHtmlColor;
            }
        }
        #endregion

        private void comboBoxEdit1_SelectedIndexChanged(object sender, EventArgs e)
        {

            // The index maps directly into modellist because both were filled in the same order;
            // -1 (no selection) is ignored.
            int index = comboBoxEdit1.SelectedIndex;
            if(index>=0)
            {
                SetStepTypeItem(modellist[index]);
                InitializeStepTypeFlow();
            }
         
        }

        private void xtraTabControl1_SelectedPageChanged(object sender, TabPageChangedEventArgs e)
        {
            // Each visit to the flowchart page creates a fresh web view, after clearing the
            // previous one, for the selected step's typeCode and billType under the configured OA
            // URL.
            if (xtraTabControl1.SelectedTabPage == xtraTabPage2)
            {
                xtraTabPage2.Controls.Clear();
                ModuleWebView webForm = new ModuleWebView();
                xtraTabPage2.Controls.Add(webForm);
                var step = SelectBillflowTypeStepModel;
                string url = SystemInfo.Instance.OAUrl + "/pages/flowchart/FlowChart.html?ModuleId=" + step.typeCode + "&ModuleType=1&billType=" + step.billType;
                webForm.Navigate(url,1);

            }
        
        }

  
    }
}
