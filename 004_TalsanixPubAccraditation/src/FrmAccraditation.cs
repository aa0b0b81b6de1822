/*
 * Shows one bill for audit at its current step: read-only header controls, a detail grid and the
 * flow record grid. The user can audit, return or close the bill. OnLoad runs in a fixed order. It
 * loads the bill configuration, step settings and master row, then the previously pushed
 * operators, then the controls, and last the button state computed from the current operators.
 * Each action calls BaseAuditImpl.Audit with its own action code, and a result of "1" means
 * success. Audit and return then push an operator notification, and every successful action closes
 * the dialog with OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.PubAccraditation
{
    /// <summary>
    /// 单据审批窗体（由基础审批 011 的 FrmBaseAccraditation 改为单据模型）：表头、明细、流转记录，审核/返退/结案
    /// </summary>
    public class FrmAccraditation : BaseForm
    {
        #region 属性
        /// <summary>
        /// Must be assigned before the form loads. Its module code, step code, primary value, user
        /// name and StepOver flag drive every query and every button state below.
        /// </summary>
        public DynamicPubAccraditionPopModel SysModel;
        public BillAuditModel BillModelObj;
        public AccraditationModel AccditModelObj;
        public BillAuditCommonModel BillComModelObj = new BillAuditCommonModel();//审核调用的公共参数
        public MyControl ControlObj;

        /// <summary>
        /// Master-table row of the bill being audited. A null row makes InitializeSetting fail.
        /// </summary>
        private DataRow _flowRowData;//单据数据
        /// <summary>
        /// Filled by InitPushOpers from the previously pushed operators row and passed unchanged to
        /// PushHelper after an audit or return succeeds. They stay null or 0 when no such row
        /// exists.
        /// </summary>
        private string _beforeMenuName;
        private string _beforeUsers;
        private int _beforeId;
        #endregion

        #region 控件
        private Panel pl_top;
        private SplitContainer splitMain;
        private GridControlEx gcDetail;
        private GridControlEx gridFlow;
        private Panel pl_bottom;
        private Label label_remark;
        private TextBox txt_remark;
        private Button btnAudit;
        private Button btnReturnd;
        private Button btnClose;
        private Button btnCancel;
        #endregion

        public FrmAccraditation()
        {
            InitializeComponent();
        }

        #region 初始化
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm();
            try
            {
                // If setup fails, the audit, return and close buttons are disabled and the rest of
                // loading is skipped, so only the exit button still works.
                if (!InitializeSetting())
                {
                    btnAudit.Enabled = btnReturnd.Enabled = btnClose.Enabled = false;
                    return;
                }
                // InitializeControl and SetButtonStatus read the AccditModelObj and row that
                // InitializeSetting loaded, so this call order must be kept.
                InitPushOpers();
                InitializeControl();
                SetButtonStatus();
            }
            catch (Exception exception)
            {
                LogHelper.Instance.WriteError(exception, ResourceKeys.BaseModuleAudit);
                MessageUtil.Show(exception);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// 单据配置、当前步骤设置和单据数据
        /// </summary>
        private bool InitializeSetting()
        {
            BillModelObj = new BillAuditModel(BillImpl.GetBillInfo(SysModel.ModuleCode));
            // An empty FormKey stops loading. MasterPreFix and the step data are only fetched
            // after this check passes.
            if (string.IsNullOrEmpty(BillModelObj.FormKey))
            {
                MessageUtil.Show(ResourceKeys.ModuleConfigError);
                return false;
            }
            BillModelObj.MasterPreFix = BaseImpl.GetColumnPrefix(BillModelObj.MasterTable);
            AccditModelObj = new AccraditationModel(BillAuditImpl.GetBillFlowData(SysModel.ModuleCode, SysModel.StepCode));
            _flowRowData = BaseAuditImpl.GetCurrentFlowRowData(BillModelObj.MasterTable, BillModelObj.PrimaryKey, SysModel.PrimaryValue);
            if (_flowRowData == null)
            {
                MessageUtil.Show(ResourceKeys.NotFoundBillNo);
                return false;
            }
            return true;
        }

        private void InitPushOpers()
        {
            var row = BillAuditImpl.GetPushedOpers(SysModel.PrimaryValue, SysModel.StepCode);
            if (row != null)
            {
                _beforeMenuName = Convert.ToString(row["menuname"]);
                _beforeUsers = Convert.ToString(row["operators"]);
                _beforeId = Convert.ToInt32(row["id"]);
            }
        }

        /// <summary>
        /// 表头控件(只读，本步骤可修改字段除外)、明细和流转记录
        /// </summary>
        private void InitializeControl()
        {
            // Captions from the step settings replace the default button texts only when they are
            // set.
            if (!string.IsNullOrEmpty(AccditModelObj.StepApplyText))
                btnAudit.Text = AccditModelObj.StepApplyText;
            if (!string.IsNullOrEmpty(AccditModelObj.StepCloseText))
                btnClose.Text = AccditModelObj.StepCloseText;

            ControlObj = new MyControl();
            ControlObj.PrimaryValue = SysModel.PrimaryValue;
            ControlObj.InitControl(BaseModuleImpl.GetControlLocation(BillModelObj.FormKey, SysModel.ModuleCode), pl_top, BaseModuleImpl.GetAddGroupData(BillModelObj.FormKey));
            // Row values are loaded while CanExecControl is false, and the flag is set back to
            // true right after the load.
            ControlObj.CanExecControl = false;
            ControlObj.SetAllControlValue(_flowRowData);
            ControlObj.CanExecControl = true;
            // Any BillModifyFields value other than "-1" first locks every header control, and
            // then each comma-separated field is unlocked. For example, ",qty,price," is trimmed
            // to "qty,price" and unlocks those two fields. A null or empty value unlocks nothing.
            if (AccditModelObj.BillModifyFields != "-1")
                ControlObj.SetReadOnlyAllControl(true, true);
            foreach (string field in (AccditModelObj.BillModifyFields ?? "").Trim(',').Split(','))
            {
                if (!string.IsNullOrEmpty(field))
                    ControlObj.SetReadOnlyControl(field, false, false);
            }

            //明细
            gcDetail.Model = SysModel;
            gcDetail.SetReadOnlyColumns(BillImpl.GetDetailColumns(SysModel.ModuleCode), GridCustomColumnStruct.AuditPopupDetailGridView + SysModel.ModuleCode);
            // The parameter in the detail SQL is replaced with the bill's primary value before the
            // query runs.
            gcDetail.SetGridViewDataSource(BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceParamToValue(BillModelObj.DetailSql, SysModel.PrimaryValue)));

            //流转记录
            gridFlow.SetReadOnlyColumns(BaseAuditImpl.GetFlowRecordColumn());
            gridFlow.SetGridViewDataSource(BaseAuditImpl.GetFlowRecordData(BillComModelObj.SystemTabFlowStep, SysModel.PrimaryValue), true);
        }

        /// <summary>
        /// 当前审批人才能审核、返退、结案；已处理的单据只查看
        /// </summary>
        private void SetButtonStatus()
        {
            DataRow operRow = BaseAuditImpl.GetFlowOperators(SysModel.ModuleCode, SysModel.PrimaryValue);
            string operUsers = operRow == null ? "" : Convert.ToString(operRow["operators"]);
            // The user can act only when the bill was opened as pending (StepOver is not "1"), the
            // user name is non-empty, and the name appears in the operators string of the current
            // flow row.
            bool isOper = SysModel.StepOver != "1" && !string.IsNullOrEmpty(SysModel.UserName) && operUsers.Contains(SysModel.UserName);
            // Audit and return also require HasReadPrivilege to be false; close needs only the
            // operator check.
            btnAudit.Enabled = btnReturnd.Enabled = isOper && !SysModel.HasReadPrivilege();
            btnClose.Enabled = isOper;
            // A default remark is filled in only when the step has its own apply text and the
            // remark box is still empty.
            if (!string.IsNullOrEmpty(AccditModelObj.StepApplyText) && string.IsNullOrEmpty(txt_remark.Text))
                txt_remark.Text = "同意";
        }
        #endregion

        #region 审核、返退、结案
        private void btnAudit_Click(object sender, EventArgs e)
        {
            try
            {
                // VerifyNull must pass before the audit call runs.
                if (!ControlObj.VerifyNull())
                    return;
                // Audit uses action code "F". Any result other than "1" is failure text, which is
                // shown to the user.
                string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BillComModelObj.ProcedureName, "F", "", txt_remark.Text, "", "");
                if ("1".Equals(result))
                {
                    // On success, the notification is pushed using the operators captured at load
                    // time, and then the dialog closes with OK.
                    new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId).Push_Bill_Oper_Message();
                    this.DialogResult = DialogResult.OK;
                }
                else
                    MessageUtil.Show(ResourceKeys.AuditFail + "\r\n" + result);//处理失败
            }
            catch (Exception x)
            {
                LogUtil.WriteError("审核出错！", x);
                MessageUtil.Show("审核出错！" + x.Message);
            }
        }

        private void btnReturnd_Click(object sender, EventArgs e)
        {
            try
            {
                string advice = txt_remark.Text;
                int selectStepCode = -1;
                // A step picker appears only when the bill allows choosing the return target
                // (BackSelected is not "0") and the current step is not "100". Otherwise
                // selectStepCode stays -1.
                if (BillModelObj.BackSelected != "0" && SysModel.StepCode != "100")
                {
                    DataTable dtSteps = BaseAuditImpl.GetBackSelect(BillComModelObj.SystemTabFlowStep, BillModelObj.MasterTable, "", Convert.ToInt32(SysModel.StepCode), BillModelObj.PrimaryKey, SysModel.PrimaryValue, BillModelObj.MasterPreFix);
                    FrmBackSelectEx backSelect = new FrmBackSelectEx();
                    Form frm = new Form { Text = "选择返退步骤", ClientSize = new Size(401, 218), StartPosition = FormStartPosition.CenterParent, FormBorderStyle = FormBorderStyle.FixedSingle, MaximizeBox = false, MinimizeBox = false };
                    backSelect.Dock = DockStyle.Fill;
                    frm.Controls.Add(backSelect);
                    backSelect.SetSelectStepDataSource(dtSteps);
                    // Setting DialogResult on a modal form closes it, so each callback ends
                    // ShowDialog with the matching result.
                    backSelect.BtnOkCallBack += (s, a) => { frm.DialogResult = DialogResult.OK; };
                    backSelect.BtnCancelCallBack += (s, a) => { frm.DialogResult = DialogResult.Cancel; };
                    if (frm.ShowDialog(this) != DialogResult.OK)
                        return;//取消返退
                    // A non-blank confirmation text from the picker replaces the typed remark; a
                    // blank one keeps the remark.
                    advice = string.IsNullOrWhiteSpace(backSelect.ComfirmMsg) ? advice : backSelect.ComfirmMsg;
                    selectStepCode = backSelect.SelectStepCode;
                }
                // Return uses action code "R" and passes the chosen step code, or -1 when no
                // picker was shown.
                string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BillComModelObj.ProcedureName, "R", "", advice, "", "", true, selectStepCode);
                if (result == "1")
                {
                    MessageUtil.Show(ResourceKeys.ForcedSuccess);
                    new PushHelper(SysModel.PrimaryValue, SysModel.StepCode, SysModel.ModuleCode, _beforeUsers, _beforeMenuName, _beforeId).Push_Bill_Oper_Message();
                    this.DialogResult = DialogResult.OK;
                }
                else
                    MessageUtil.Show(string.Format(ResourceKeys.ForcedFail, result));
            }
            catch (Exception x)
            {
                LogUtil.WriteError("返退出错！", x);
                MessageUtil.Show("返退出错！" + x.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            // With no close tip configured, the close runs immediately; otherwise it runs only if
            // the user answers Yes.
            if (string.IsNullOrEmpty(AccditModelObj.StepCloseTip) || MessageUtil.Show(AccditModelObj.StepCloseTip, MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                // Close uses action code "Q" and, unlike audit and return, pushes no notification.
                string result = BaseAuditImpl.Audit(SysModel, SysModel.StepCode, SysModel.PrimaryValue, "", BillComModelObj.ProcedureName, "Q", "", txt_remark.Text, "", "");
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

        #region 界面
        /// <summary>
        /// Creates a fixed-size button in the bottom panel at the given x offset. It is anchored
        /// top-right so the button row follows the right edge when the form is resized.
        /// </summary>
        private Button NewButton(string text, int left, EventHandler click)
        {
            Button btn = new Button { Text = text, Size = new Size(90, 28), Location = new Point(left, 40), Anchor = AnchorStyles.Top | AnchorStyles.Right };
            btn.Click += click;
            pl_bottom.Controls.Add(btn);
            return btn;
        }

        /// <summary>
        /// Exit sets DialogResult.No. FrmMain refreshes its tabs after ShowDialog whatever the
        /// result.
        /// </summary>
        private void InitializeComponent()
        {
            this.pl_top = new Panel();
            this.splitMain = new SplitContainer();
            this.gcDetail = new GridControlEx();
            this.gridFlow = new GridControlEx();
            this.pl_bottom = new Panel();
            this.label_remark = new Label();
            this.txt_remark = new TextBox();
            this.SuspendLayout();
            this.pl_top.Dock = DockStyle.Top;
            this.pl_top.Height = 160;
            this.pl_top.AutoScroll = true;
            this.splitMain.Dock = DockStyle.Fill;
            this.splitMain.Orientation = Orientation.Horizontal;
            this.splitMain.SplitterDistance = 220;
            this.gcDetail.Dock = DockStyle.Fill;
            this.gridFlow.Dock = DockStyle.Fill;
            this.splitMain.Panel1.Controls.Add(this.gcDetail);
            this.splitMain.Panel2.Controls.Add(this.gridFlow);
            this.pl_bottom.Dock = DockStyle.Bottom;
            this.pl_bottom.Size = new Size(980, 76);
            this.label_remark.Text = "审核意见";
            this.label_remark.AutoSize = true;
            this.label_remark.Location = new Point(8, 12);
            this.txt_remark.Location = new Point(70, 8);
            this.txt_remark.Size = new Size(900, 21);
            this.txt_remark.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pl_bottom.Controls.Add(this.label_remark);
            this.pl_bottom.Controls.Add(this.txt_remark);
            this.btnAudit = NewButton("审核(&Y)", 592, btnAudit_Click);
            this.btnReturnd = NewButton("返退(&N)", 688, btnReturnd_Click);
            this.btnClose = NewButton("结案", 784, btnClose_Click);
            this.btnCancel = NewButton("退出", 880, (s, e) => { this.DialogResult = DialogResult.No; });
            this.ClientSize = new Size(980, 640);
            this.Controls.Add(this.splitMain);
            this.Controls.Add(this.pl_top);
            this.Controls.Add(this.pl_bottom);
            this.Name = "FrmAccraditation";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "单据审核";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
