/*
 * Shows a dialog listing the steps a record can be sent back to, then hands the chosen step and a
 * confirmation message back to the caller. The caller sets ModuleModelObj, Sysmodel and StepCode,
 * then calls InitControl before showing the form. The embedded control's OK and Cancel callbacks
 * close the form with DialogResult OK or Cancel.
 */
using Talsanix.Business.Impl;
using Talsanix.Control.Model;
using Talsanix.Model;
using System;
using System.Data;
using System.Windows.Forms;

namespace Talsanix.BaseInfo
{
    public partial class FrmBackSelect : Talsanix.Control.BaseForm
    {
        /// <summary>
        /// Stays 0 unless OK is pressed, so read it only after the dialog returns OK.
        /// </summary>
        public int SelectStepCode=0;
        public string ComfirmMsg;
        public string StepCode;
        public DynamicBaseInfoModel Sysmodel;
        
        public BaseAuditModel ModuleModelObj;
        private Talsanix.Control.Model.BaseAuditCommonModel _baseAuditModelObj;
        public FrmBackSelect()
        {
            InitializeComponent();
        }

        public void InitControl()
        {
            this._baseAuditModelObj=new BaseAuditCommonModel();
         
                // Convert.ToInt32 gives 0 for a null StepCode and throws if the text is not an
                // integer.
                DataTable dtSScopeType = BaseAuditImpl.GetBackSelect(_baseAuditModelObj.SystemTabFlowStep,this.ModuleModelObj.MenuTable,this._baseAuditModelObj.FlowStepTable,Convert.ToInt32( this.StepCode),this.ModuleModelObj.ParmaryKey,this.Sysmodel.PrimaryValue,this.ModuleModelObj.PrefixKey);
                this.frmBackSelectEx.SetSelectStepDataSource(dtSScopeType);
                this.frmBackSelectEx.BtnOkCallBack += new EventHandler(btnOk_CallBack);
                this.frmBackSelectEx.BtnCancelCallBack += new EventHandler(btnCancel_CallBack);

        }

        private void btnOk_CallBack(object sender, EventArgs e)
        {
            // Copied before Close so the caller can still read the choice after ShowDialog
            // returns.
            this.ComfirmMsg=this.frmBackSelectEx.ComfirmMsg;
            this.SelectStepCode =this.frmBackSelectEx.SelectStepCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_CallBack(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
