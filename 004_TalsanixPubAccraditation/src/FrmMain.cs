/*
 * Lists bills by flow step in a shared audit panel, with pending and already-audited grids. OnLoad
 * builds the bill audit model from the module's settings and points the common model at the bill
 * flow tables. It then passes the step list, key and models to the panel and wires its events.
 * Double-clicking a row opens FrmAccraditation for that bill and step. Pending rows are opened as
 * actionable and audited rows as view-only, and the panel is refreshed when that dialog closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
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
    /// 单据审批列表（由基础审批 011 的 FrmMain 改为单据）：按步骤列出待审/已审单据，双击打开单据审批窗体
    /// </summary>
    public class FrmMain : BaseForm
    {
        #region 属性
        public BaseAccraditationModel BaseAuditModelObj; //单据审批模型
        public BaseAuditCommonModel BaseComModelObj; //审批公共类
        public DynamicPubAccraditionModel SysModel; //系统扩展参数
        private AuditPanelEx auditPanelObj;
        #endregion

        public FrmMain()
        {
            InitializeComponent();
        }

        #region 初始化
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm(null);
            // The panel is hidden during loading and shown again in finally, so it appears even
            // when loading stops early or fails.
            auditPanelObj.Visible = false;
            try
            {
                /***组装模型***/
                BaseAuditModelObj = new BaseAccraditationModel(BillAuditImpl.GetPubAuditProperty(SysModel.ModuleCode));
                // Without a key field, loading stops before the steps, data and double-click
                // handlers are set up, so the panel shows but no rows can be opened.
                if (string.IsNullOrEmpty(BaseAuditModelObj.KeyField))
                {
                    MessageUtil.Show(ResourceKeys.NotPrimaryKey);
                    return;
                }
                DataRow dr = BaseImpl.GetMenuConfigTab(SysModel.ModuleId);
                if (dr != null)
                    BaseAuditModelObj.MenuCond = dr.Table.Columns.Contains("StepCodeCond") ? dr["StepCodeCond"] + "" : "";
                BaseAuditModelObj.ColumnPrefix = BaseImpl.GetColumnPrefix(BaseAuditModelObj.BillTable); //获取列前缀

                //单据的流转记录表、步骤表和审批过程
                BillAuditCommonModel billComModel = new BillAuditCommonModel();
                // The flow record table and procedure come from the bill defaults, while
                // FlowStepTable names the bill flow-type step table. This makes the shared audit
                // panel work against bill tables.
                BaseComModelObj = new BaseAuditCommonModel
                {
                    SystemTabFlowStep = billComModel.SystemTabFlowStep,
                    ProcedureName = billComModel.ProcedureName,
                    FlowStepTable = "P_BillFlowTypeStep"
                };

                /***初始化流程步骤***/
                auditPanelObj.SectionAccradit = WorkFlowBillImpl.GetBillFlowData(SysModel.ModuleCode);

                /***初始化具体的数据***/
                auditPanelObj.KeyValue = BaseAuditModelObj.GetParmaryKey(ModuleType.Main);
                // SectionAccradit and KeyValue are assigned before this call, which receives all
                // three models.
                auditPanelObj.InitializeSetting(BaseComModelObj, SysModel, BaseAuditModelObj);

                /***初始化相关的事件***/
                auditPanelObj.OnGridViewDoubleCallBack += new EventHandler(GridViewDoubleEvent);
                auditPanelObj.OnGridFinshViewDoubleCallBack += new EventHandler(GridFinshViewDoubleEvent);
                auditPanelObj.OnBtnSearchCallBack += GridFinshSerachEvent; //已经审核搜索
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModuleAudit);
                LogUtil.WriteError("单据审批模块初始化失败!", ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
                auditPanelObj.Visible = true;
            }
        }
        #endregion

        #region 事件
        //已经审核查询事件
        private void GridFinshSerachEvent(object sender, BtnSearchGridFinishArgs e)
        {
            // Reloads the finished grid using the cancel flag and condition carried by the search
            // arguments.
            auditPanelObj.FinishGridObj.SetGridViewDataSource(BaseAuditImpl.GetGridFinishData(BaseAuditModelObj, e.CancelFlag, e.Cond), true);
        }

        //待审表格双击事件
        private void GridViewDoubleEvent(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            DataRow dr = view == null ? null : view.GetFocusedDataRow();
            AccraditationModel dmc = view == null ? null : view.Tag as AccraditationModel;
            // The pending grid's Tag carries the step model. The double-click is ignored when
            // there is no focused row or no tag. The bill opens with StepOver "0", so its action
            // buttons can be enabled.
            if (dr == null || dmc == null) return;
            OpenAccraditation(dmc.StepCode, dr[BaseAuditModelObj.KeyField] + "", "0");
        }

        //已经审核表格双击事件
        private void GridFinshViewDoubleEvent(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            DataRow dr = view == null ? null : view.GetFocusedDataRow();
            if (dr == null) return;
            // Which field names are read depends on the search panel. When it is visible, the
            // default key and step fields are used; otherwise KeyField and TmpStepField are used.
            // Opened with "1", the bill is view-only.
            var primaryKey = auditPanelObj.PanelCondVisible ? BaseAuditModelObj.DefaultParmaryField : BaseAuditModelObj.KeyField;
            var stepField = auditPanelObj.PanelCondVisible ? BaseAuditModelObj.DefaultStepField : BaseAuditModelObj.TmpStepField;
            OpenAccraditation(dr[stepField] + "", dr[primaryKey] + "", "1");
        }

        /// <summary>
        /// 打开单据审批窗体：参数与消息通知(008)一致 [5]"0" [6]模块编码 [7]步骤 [8]单据号 [9]"" [10]"0"待审/"1"已审
        /// </summary>
        private void OpenAccraditation(string stepCode, string keyValue, string stepOver)
        {
            try
            {
                // The default arguments are formatted into one '~'-separated string and split. The
                // six bill values are then appended to form the array that
                // DynamicPubAccraditionPopModel parses.
                string[] args = string.Format(ModuleArgs.DefaultArgs, SysModel.FormText, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, SysModel.Privilege, SysModel.ModuleCode).Split('~');  //取得默认参数
                string[] array = new[] { "0", SysModel.ModuleCode ?? "", stepCode, keyValue, "", stepOver };
                FrmAccraditation form = new FrmAccraditation();
                form.SysModel = new DynamicPubAccraditionPopModel(args.Concat(array).ToArray());
                form.Text = Text;
                form.ShowDialog();
                // Tabs are refreshed after the modal form closes, whatever its result.
                auditPanelObj.RefreshTabPage();
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("单据审批模块弹出模块出错!", ex);
                MessageUtil.Show("单据审批模块弹出模块出错!" + ex.Message);
            }
        }
        #endregion

        #region 界面
        private void InitializeComponent()
        {
            this.auditPanelObj = new AuditPanelEx();
            this.SuspendLayout();
            this.auditPanelObj.BackColor = Color.Transparent;
            this.auditPanelObj.Dock = DockStyle.Fill;
            this.auditPanelObj.Name = "auditPanelObj";
            this.ClientSize = new Size(1078, 676);
            this.Controls.Add(this.auditPanelObj);
            this.Name = "FrmMain";
            this.Text = "单据审核";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
