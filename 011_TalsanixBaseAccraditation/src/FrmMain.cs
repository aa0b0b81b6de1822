/*
 * Hosts the audit panel for one module. On load it builds the audit model from SysModel's module
 * code, primary key, menu configuration and column prefix, then hands it to the panel and wires
 * the panel's double-click and search callbacks. Double-clicking a pending or finished row joins
 * the default arguments with the row's step and key, opens FrmBaseAccraditation modally, and then
 * refreshes the panel. SysModel must be set before the form loads.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Talsanix.Business;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Model;
using Talsanix.Util;

namespace Talsanix.BaseAccraditation
{
    public partial class FrmMain : BaseForm
    {
        public FrmMain()
        {
            InitializeComponent();
        }

        //处理加载事件
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // The panel stays hidden while the model is built; the finally block hides the wait
            // form and shows the panel again after success, an early return or an exception.
            WaitForm.ShowForm(null);
            auditPanelObj.Visible = false;
            try
            {
                /***组装模型***/
                BaseAuditModelObj = new BaseAccraditationModel(MainImpl.GetSystemdllTab(SysModel.ModuleCode));
                BaseAuditModelObj.KeyField = BaseImpl.GetBasePrimaryKey(SysModel.ModuleCode);
                // Returning here skips the event wiring below, so double-click and search do
                // nothing, though finally still shows the panel.
                if (string.IsNullOrEmpty(BaseAuditModelObj.KeyField))
                {
                    MessageUtil.Show(ResourceKeys.NotPrimaryKey);
                    return;
                }

                // A non-numeric ModuleId throws here and lands in the catch.
                int moduleId = Convert.ToInt32(SysModel.ModuleId);
                DataRow dr = BaseImpl.GetMenuConfigTab(moduleId);

                // If no config row is found, MenuCond is not assigned; a row without a
                // StepCodeCond column gives an empty string.
                if (dr != null)
                    BaseAuditModelObj.MenuCond = dr.Table.Columns.Contains("StepCodeCond") ? dr["StepCodeCond"] + "" : "";

                BaseAuditModelObj.ColumnPrefix = BaseImpl.GetColumnPrefix(BaseAuditModelObj.BillTable); //获取列前缀

                BaseComModelObj = new BaseAuditCommonModel();

                /***初始化流程步骤***/
                auditPanelObj.SectionAccradit = BaseAuditImpl.GetFlowStepCode(SysModel.ModuleCode);

                /***初始化具体的数据***/
                auditPanelObj.KeyValue = BaseAuditModelObj.GetParmaryKey(ModuleType.Main);
                auditPanelObj.InitializeSetting(BaseComModelObj, SysModel, BaseAuditModelObj);

                /***初始化相关的事件***/
                auditPanelObj.OnGridViewDoubleCallBack += new EventHandler(GridViewDoubleEvent);
                auditPanelObj.OnGridFinshViewDoubleCallBack += new EventHandler(GridFinshViewDoubleEvent);
                auditPanelObj.OnBtnSearchCallBack += GridFinshSerachEvent; //已经审核搜索
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModuleAudit);
                LogUtil.WriteError("基础审批模块初始化失败!", ex);
                MessageUtil.Show(ex);
            }
            finally
            {
                WaitForm.HideForm();
                auditPanelObj.Visible = true;
            }
        }

        //已经审核查询事件
        private void GridFinshSerachEvent(object sender, BtnSearchGridFinishArgs e)
        {
            // The search's cancel flag and condition are passed straight through to the
            // finished-data query.
            auditPanelObj.FinishGridObj.SetGridViewDataSource(BaseAuditImpl.GetGridFinishData(BaseAuditModelObj, e.CancelFlag, e.Cond), true);
        }

        //待审表格双击事件
        private void GridViewDoubleEvent(object sender, EventArgs e)
        {
            try
            {
                GridView view = sender as GridView;
                // Sender is the grid view; with no focused row, no dialog opens.
                DataRow dr = view.GetFocusedDataRow();
                if (dr == null) return;

                // The view's Tag must hold the AccraditationModel for the pending step, whose
                // StepCode becomes the step argument.
                AccraditationModel dmc = view.Tag as AccraditationModel;

                string[] args = string.Format(ModuleArgs.DefaultArgs, SysModel.FormText, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, SysModel.Privilege, SysModel.ModuleCode).Split('~');  //取得默认参数
                // The six values appended after the default arguments are an empty entry, the
                // module code, the step, the row key, another empty entry and a flag of 0; the
                // finished-row handler sends 1 in that last place.
                string[] array = new[] { "", SysModel.ModuleCode ?? "", dmc.StepCode, dr[BaseAuditModelObj.KeyField] + "", "", "0" };
                string[] parameters = args.Concat(array).ToArray();

                FrmBaseAccraditation form = new FrmBaseAccraditation();
                form.SysModel = new DynamicBaseAccraditionPopModel(parameters);
                form.Text = Text;
                // The dialog result is not checked, so the panel refreshes after any outcome.
                var result = form.ShowDialog();

                auditPanelObj.RefreshTabPage();
            }
            catch (Exception ex)
            {
                LogUtil.WriteError("基础审批模块弹出模块出错!", ex);
                MessageUtil.Show("基础审批模块弹出模块出错!" + ex);
            }

        }

        //已经审核表格双击事件
        private void GridFinshViewDoubleEvent(object sender, EventArgs e)
        {
            GridView view = sender as GridView;
            DataRow dr = view.GetFocusedDataRow();
            if (dr == null) return;

            // With the condition panel visible, the default key and step fields are read;
            // otherwise the key field and temporary step field are used.
            var primaryKey = auditPanelObj.PanelCondVisible ? BaseAuditModelObj.DefaultParmaryField : BaseAuditModelObj.KeyField;
            var stepField = auditPanelObj.PanelCondVisible ? BaseAuditModelObj.DefaultStepField : BaseAuditModelObj.TmpStepField;

            string[] args = string.Format(ModuleArgs.DefaultArgs, SysModel.FormText, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, SysModel.Privilege, SysModel.ModuleCode).Split('~');  //取得默认参数
            // Here the step comes from the row itself rather than from the view Tag.
            string[] array = new[] { "", SysModel.ModuleCode ?? "", dr[stepField] + "", dr[primaryKey] + "", "", "1" };
            string[] parameters = args.Concat(array).ToArray();

            // No try/catch surrounds this handler, so an exception while building or showing the
            // dialog propagates out of the event.
            FrmBaseAccraditation form = new FrmBaseAccraditation();
            form.SysModel = new DynamicBaseAccraditionPopModel(parameters);
            form.Text = Text;
            var result = form.ShowDialog();

            auditPanelObj.RefreshTabPage();
        }

    }
}
