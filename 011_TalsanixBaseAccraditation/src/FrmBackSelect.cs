//基础审批选择返退步骤类
using System;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Model;

namespace Talsanix.BaseAccraditation
{
    public partial class FrmBackSelect : BaseForm
    {
        public FrmBackSelect()
        {
            InitializeComponent();
        }

        //初始化
        public void InitControl()
        {
            // InitControl must be called after Sysmodel and ModuleModelObj are set and before the
            // form is shown; each call builds a fresh common model.
            _baseAuditModelObj = new Control.Model.BaseAuditCommonModel();

            // StepCode goes through Convert.ToInt32, so a non-numeric step throws here before the
            // list is filled.
            frmBackSelectEx.SetSelectStepDataSource(BaseAuditImpl.GetBackSelect(_baseAuditModelObj.SystemTabFlowStep, ModuleModelObj.MenuTable, _baseAuditModelObj.FlowStepTable,
              Convert.ToInt32(Sysmodel.StepCode), ModuleModelObj.ParmaryKey, Sysmodel.PrimaryValue, ModuleModelObj.PrefixKey));

            // Handlers are added with +=, so calling InitControl twice registers each one twice.
            frmBackSelectEx.BtnOkCallBack += new EventHandler(btnOk_CallBack);
            frmBackSelectEx.BtnCancelCallBack += new EventHandler(btnCancel_CallBack);
        }

        //确定按钮事件
        private void btnOk_CallBack(object sender, EventArgs e)
        {
            // The step and message are copied into public fields so the caller can read them after
            // ShowDialog returns OK.
            ComfirmMsg = frmBackSelectEx.ComfirmMsg;
            SelectStepCode = frmBackSelectEx.SelectStepCode;
            DialogResult = DialogResult.OK;
            Close();
        }

        //关闭按钮
        private void btnCancel_CallBack(object sender, EventArgs e)
        {
            // Cancel leaves SelectStepCode and ComfirmMsg unchanged.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
