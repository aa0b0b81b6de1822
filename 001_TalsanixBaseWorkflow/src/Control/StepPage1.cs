/*
 * Builds a workflow step editor for one menu code: the left strip lists the saved steps, and the
 * right side shows the selected step's texts plus one checkbox per header field that may be
 * changed during review. InitializeControl must run first, because it sets the menu code and
 * module model that every query uses. It then loads the steps through InitializeStepFlow, which
 * makes step 1 the selection and builds the checkboxes once. Clicking a step title copies that
 * step into the editors and checkboxes. Adding, updating or deleting a step saves through
 * WorkFlowBaseImpl or BaseImpl and reloads the list.
 */
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Model;
using Talsanix.Util;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Talsanix.Workflow.Control;

namespace Talsanix.BaseWorkflow.Control
{
    public partial class StepPage1 : UserControl
    {
        /// <summary>
        /// Left offsets for the seven checkbox columns, 110 px apart; their count matches the
        /// column value of 7 in InitializeMainField.
        /// </summary>
        int[] mLocationX = new int[] { 10, 120, 230, 340, 450, 560, 670 };
        /// <summary>
        /// Row positions 30 px apart. Row r is placed 30 × r below the first, so any number of fields fits.
        /// </summary>
        int[] mLocationY = new int[] { 10, 40, 70, 100, 130, 160, 190, 220, 250, 280, 310, 340, 370 };
        /// <summary>
        /// Key passed to every load, save and delete call; set by InitializeControl.
        /// </summary>
        public String mMenuCode;
        public ModuleModel moduleModel;
        public List<BaseflowModel> BaseflowModelList = new List<BaseflowModel>();
        /// <summary>
        /// List item whose title UpdateBaseFlow rewrites after a save; it changes whenever a step
        /// title is clicked.
        /// </summary>
        public StepItem1 SeletStepItem1Obj;
        /// <summary>
        /// Step shown in the editors; the same instance sits in BaseflowModelList and in its list
        /// item's Tag, so edits to it are seen everywhere.
        /// </summary>
        public BaseflowModel SelectBaseflowModel;
        /// <summary>
        /// When true, new list items get a disabled delete button.
        /// </summary>
        public bool SerpPagePower = false;

        public StepPage1()
        {
            InitializeComponent();
        }

        #region 方法区

        /// <summary>
        /// 初始化流程控件列表
        /// </summary>
        private void InitializeStepFlow()
        {
            // Old list items are dropped before reloading, but the field checkboxes in
            // xtraScrollableControl1 are kept and only rechecked.
            PlStep1Container.Controls.Clear();
            DataTable dt = WorkFlowBaseImpl.GetBaseFlowData(mMenuCode);
            BaseflowModelList.Clear();

            if (dt.Rows.Count == 0)
            {
                panelControl1.Visible = false;
            }
            else
            {
                panelControl1.Visible = true;
                //动态添加控件
                for (int i = dt.Rows.Count; i > 0; i--)
                {
                    DataRow row = dt.Rows[i - 1];
                    BaseflowModel model = new BaseflowModel(row);
                    // The final pass (i == 1) selects the first step. This runs before
                    // InitializeMainField below, so the checkboxes are built from this step on a
                    // first load.
                    if (i == 1)
                    {
                        SelectBaseflowModel = model;
                        SetFlowItem(model);
                        SetMainFieldCheckState(model);
                    }
                    PlStep1Container.Controls.Add(InitStepFlowItem(model, i));
                    this.BaseflowModelList.Add(model);

                    if ((xtraScrollableControl1).Controls.Count == 0)
                    {
                        InitializeMainField();
                    }
                }
            }
        }
        /// <summary>
        /// 初始化表头数据
        /// </summary>
        private void InitializeMainField()
        {
            // With no selected step nothing is built; InitializeControl calls this again, but it
            // still builds nothing when the list is empty.
            if (SelectBaseflowModel != null)
            {
                int column = 7;
                int width = 100;
                int height = 20;
                int x = 0;
                int y = 0;
                DataTable dt = BaseModuleImpl.GetControlLocation(moduleModel.FormKey, mMenuCode);
                // Only rows where both visible and edited are 0 get a checkbox; an empty result
                // falls back to an empty copy of the schema.
                DataRow[] viewRows = dt.Select("visible=0 and edited=0");
                DataTable viewData = viewRows.Length > 0 ? viewRows.CopyToDataTable() : dt.Clone();
                // Sorting by ControlTop, then ControlLeft, lays the checkboxes out in the form's
                // own reading order.
                viewData.DefaultView.Sort = "ControlTop,ControlLeft";
                viewData = viewData.DefaultView.ToTable();
                for (int i = 0; i < viewData.Rows.Count; i++)
                {
                    DataRow row = viewData.Rows[i];
                    // Seven per row: for i = 9, x = mLocationX[9 % 7] = 230 and y = 10 + 30 × (9 /
                    // 7) = 40. Both branches give the same result, since mLocationX[0] is column
                    // 0.
                    if (i % column == 0)
                    {
                        x = this.mLocationX[0];
                        y = this.mLocationY[0] + 30 * Convert.ToInt32(i / column);
                    }
                    else
                    {
                        x = this.mLocationX[Convert.ToInt32(i % column)];
                        y = this.mLocationY[0] + 30 * Convert.ToInt32(i / column);
                    }

                    LabelCheckEdit readTextEdit = new LabelCheckEdit();
                    readTextEdit.TextEdit.Name = row["fieldname"] + "";
                    readTextEdit.LabelText = row["username"] + "";
                    readTextEdit.Size = new Size(width, height);
                    readTextEdit.Location = new Point(x, y);
                    // Wrapping both sides in commas makes the test match whole names only: with
                    // "Qty,Price", ",Qty,Price," contains ",Price," but not ",Pri,".
                    readTextEdit.EditText = ("," + this.SelectBaseflowModel.billModifyFields + ",").Contains("," + row["fieldname"] + ",") ? "1" : "0";
                    // The field's row is kept so SetMainFieldCheckState can read its fieldname
                    // later.
                    readTextEdit.Tag = row;
                    (xtraScrollableControl1).Controls.Add(readTextEdit);
                }
            }
        }
        /// <summary>
        /// 流动控件列表
        /// </summary>
        /// <param name="model"></param>
        /// <returns></returns>
        private StepItem1 InitStepFlowItem(BaseflowModel model, int pos)
        {
            StepItem1 stepPage = new StepItem1();
            // pos is the 1-based display number, e.g. "2、" + name; TabIndex keeps it for later
            // title rebuilds.
            stepPage.TitleLabelObj.Text = pos + "、" + model.stepName;
            if (SerpPagePower)
            {
                stepPage.DeletePabelObj.Enabled = false;
            }
            // The handler is attached even when the button is disabled.
            stepPage.DeletePabelObj.Click += new EventHandler(this.OnDeletePabelObjClick);
            stepPage.Dock = DockStyle.Top;
            // One model on the item, title label and delete panel lets each event handler find the
            // step from its sender or argument.
            stepPage.Tag = stepPage.TitleLabelObj.Tag = stepPage.DeletePabelObj.Tag = model;
            stepPage.SetHoverEvent(new StepItem1.ButtonHoverEventHandler(this.OnTitleLabelObjClick));
            stepPage.TabIndex = pos;
            if (pos == 1)
            {
                // Matches SelectBaseflowModel, which InitializeStepFlow sets to the same first
                // step.
                SeletStepItem1Obj = stepPage;
                stepPage.SetDefaultSelectItem(stepPage);
            }

            return stepPage;
        }

        /// <summary>
        /// 判断是否输入了必要的内容
        /// </summary>
        /// <returns></returns>
        public bool VerifyNull()
        {
            // Controls are checked in collection order; the first empty required field gets focus
            // and a message, and the rest go unchecked. ltestepCode is not Required, so it never
            // blocks.
            foreach (System.Windows.Forms.Control control in panelControl6.Controls)
            {
                if (control is LabelTextEdit)
                {
                    LabelTextEdit comboxEdit = control as LabelTextEdit;
                    if (string.IsNullOrEmpty(comboxEdit.EditText) && comboxEdit.Required)
                    {
                        comboxEdit.Focus();
                        MessageUtil.Show(comboxEdit.LabelText + "不能为空!");
                        return false;
                    }
                }
            }
            return true;
        }
        //初始化
        public void InitializeControl(String menuCode)
        {
            this.mMenuCode = menuCode;
            // moduleModel must exist before InitializeMainField, which reads its FormKey.
            this.moduleModel = new ModuleModel(MainImpl.GetSystemdllTab(menuCode));//根据菜单代码查找 表头模型
            InitializeStepFlow();
            // InitializeStepFlow already builds the field checkboxes when there is a step.
            if (xtraScrollableControl1.Controls.Count == 0)
                InitializeMainField();
        }

        /// <summary>
        /// 添加流程项
        /// </summary>
        public void AddFlowItem(String stepGroup, String stepName)
        {
            // The new code is the highest code's hundreds plus one, with "00" appended; with steps
            // 100 and 300 left after a delete, "4" + "00" gives 400.
            BaseflowModel model = new BaseflowModel()
            {
                stepCode = Convert.ToInt32((this.BaseflowModelList.Select(x => x.stepCode / 100).DefaultIfEmpty(0).Max() + 1) + "00"),
                typeCode = mMenuCode,
                stepGroup = stepGroup,
                stepName = stepName,
                stepApplyText = "审核(&Y)",
                stepApplyContent = "同意",
                stepBackText = "反退(&N)",
                stepBackContent = "不同意"
            };

            // A new step gets default approve and reject texts. After a save the list is reloaded
            // and the selection returns to step 1; a thrown error is shown rather than propagated.
            try
            {
                if (WorkFlowBaseImpl.SaveBaseFlow(model))
                {
                    InitializeStepFlow();
                }
            }
            catch (Exception ex)
            {
                MessageUtil.Show("保存失败!" + ex.Message);
            }
        }

        /// <summary>
        /// 更新明细流信息
        /// </summary>
        public void UpdateBaseFlow()
        {
            if (this.VerifyNull())
            {
                // The editor values are written into the shared instance before saving, so memory
                // holds them even when the save returns false.
                BaseflowModel model = (this.SelectBaseflowModel as BaseflowModel);
                model.stepGroup = this.ltestepGroup.EditText;
                model.stepName = this.ltestepName.EditText;
                model.stepApplyText = this.ltestepApplyText.EditText;
                model.stepApplyContent = this.ltestepApplyContent.EditText;
                model.stepBackText = this.ltestepBackText.EditText;
                model.stepBackContent = this.ltestepBackContent.EditText;
                model.stepCloseText = this.ltestepCloseText.EditText;
                model.stepCloseContent = this.ltestepCloseContent.EditText;
                // Checked field names as a comma list, e.g. "Qty,Price".
                model.billModifyFields = this.GetMainFieldCheckState();
                bool result = WorkFlowBaseImpl.UpdateBaseFlow(model);
                if (result)
                {
                    // The TabIndex set in InitStepFlowItem rebuilds the "n、name" title.
                    SeletStepItem1Obj.TitleLabelObj.Text = SeletStepItem1Obj.TabIndex + "、" + model.stepName;
                    this.SelectBaseflowModel = model;
                }
                MessageUtil.Show(result ? "保存成功!" : "保存失败!");
            }
        }
        /// <summary>
        /// A null model leaves the editors and the selection unchanged.
        /// </summary>
        public void SetFlowItem(BaseflowModel model)
        {
            if (model != null)
            {
                this.ltestepCode.EditText = model.stepCode + "";
                this.ltestepGroup.EditText = model.stepGroup;
                this.ltestepName.EditText = model.stepName;
                this.ltestepApplyText.EditText = model.stepApplyText;
                this.ltestepApplyContent.EditText = model.stepApplyContent;
                this.ltestepBackText.EditText = model.stepBackText;
                this.ltestepBackContent.EditText = model.stepBackContent;
                this.ltestepCloseText.EditText = model.stepCloseText;
                this.ltestepCloseContent.EditText = model.stepCloseContent;
                this.SelectBaseflowModel = model;
            }
        }
        /// <summary>
        /// Uses the same whole-name comma test as InitializeMainField; if no checkboxes exist yet,
        /// nothing happens.
        /// </summary>
        public void SetMainFieldCheckState(BaseflowModel model)
        {
            foreach (object obj in (xtraScrollableControl1).Controls)
            {
                LabelCheckEdit ctl = obj as LabelCheckEdit;
                if (ctl != null)
                {
                    DataRow row = ctl.Tag as DataRow;
                    ctl.EditText = ("," + model.billModifyFields + ",").Contains("," + row["fieldname"] + ",") ? "1" : "0";
                }
            }
        }
        /// <summary>
        /// Inverse of SetMainFieldCheckState: checked boxes give "a,b,"; the trim gives "a,b"; none
        /// checked gives an empty string.
        /// </summary>
        public String GetMainFieldCheckState()
        {
            String models = string.Empty;
            foreach (object obj in (xtraScrollableControl1).Controls)
            {
                LabelCheckEdit ctl = obj as LabelCheckEdit;
                if (ctl != null)
                {
                    if ("1".Equals(ctl.EditText))
                    {
                        models += ctl.TextEdit.Name + ",";
                    }
                }
            }
            return models.TrimEnd(',');
        }
        #endregion

        #region 事件区

        /// <summary>
        /// 删除图片触发事件
        /// </summary>
        private void OnDeletePabelObjClick(object sender, EventArgs e)
        {
            // sender is the item's delete panel, whose Tag holds its step (set in
            // InitStepFlowItem).
            Panel panel = sender as Panel;
            if (panel != null && panel.Tag != null)
            {
                BaseflowModel model = panel.Tag as BaseflowModel;
                if (MessageUtil.Show("删除审批步骤将同步删除方案步骤相关数据\r\n是否删除?", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    try
                    {
                        String errorMsg = String.Empty;
                        // A return of 1 means deleted; otherwise errorMsg carries the reason to
                        // show. After a delete the list is reloaded and step 1 is selected again.
                        if (BaseImpl.deleteFlow(0, mMenuCode, model.stepCode + "", model.id, ref errorMsg) == 1)
                        {
                            MessageUtil.Show("删除成功!");
                            InitializeStepFlow();
                        }
                        else
                        {
                            MessageUtil.Show(errorMsg);
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageUtil.Show("删除失败：\r\n" + ex.Message);
                    }
                }
            }
        }


        /// <summary>
        /// 流程标题文本点击时触发改变事件
        /// </summary>
        private void OnTitleLabelObjClick(StepItem1 before, StepItem1 after)
        {
            // Only the newly clicked item matters: it becomes the selection, and its step fills
            // the editors and checkboxes.
            BaseflowModel model = after.Tag as BaseflowModel;
            SeletStepItem1Obj = after;
            this.SetFlowItem(model);
            this.SetMainFieldCheckState(model);
        }

        #endregion
    }
}
