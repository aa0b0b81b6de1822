/*
 * Wraps a FrmBackSelectEx control in a fixed dialog for choosing the step a bill is sent back to.
 * The caller sets SysModel, BillModelObj and StepCode, then calls InitControl and shows the
 * dialog. After an OK result it reads SelectStepCode and ComfirmMsg.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Model;

namespace Talsanix.PubBillInfo
{
    /// <summary>
    /// 选择返审步骤（单据）：列出已流转过的步骤，确定后由 SelectStepCode/ComfirmMsg 取回所选步骤和意见
    /// </summary>
    public class FrmBackSelect : BaseForm
    {
        #region 属性
        /// <summary>
        /// 确定前为 0
        /// </summary>
        public int SelectStepCode = 0;
        public string ComfirmMsg;
        public string StepCode;
        public DynamicBillInfoModel SysModel;
        public BillAuditModel BillModelObj;
        #endregion

        private BillAuditCommonModel _billAuditModelObj;
        private FrmBackSelectEx frmBackSelectEx;

        public FrmBackSelect()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 设置 SysModel、BillModelObj、StepCode 后、显示前调用一次
        /// </summary>
        public void InitControl()
        {
            this._billAuditModelObj = new BillAuditCommonModel();
            // StepCode goes through Convert.ToInt32, so it must hold an integer string; a null
            // StepCode becomes 0.
            DataTable dtSScopeType = BaseAuditImpl.GetBackSelect(_billAuditModelObj.SystemTabFlowStep, this.BillModelObj.MasterTable, "", Convert.ToInt32(this.StepCode), this.BillModelObj.PrimaryKey, this.SysModel.BillDocumentId, this.BillModelObj.MasterPreFix);
            this.frmBackSelectEx.SetSelectStepDataSource(dtSScopeType);
            // The handlers are added on every call, which is why InitControl is to be called once
            // per dialog.
            this.frmBackSelectEx.BtnOkCallBack += new EventHandler(btnOk_CallBack);
            this.frmBackSelectEx.BtnCancelCallBack += new EventHandler(btnCancel_CallBack);
        }

        private void btnOk_CallBack(object sender, EventArgs e)
        {
            // The values are copied from the inner control before closing. On cancel nothing is
            // copied, so SelectStepCode stays 0.
            this.ComfirmMsg = this.frmBackSelectEx.ComfirmMsg;
            this.SelectStepCode = this.frmBackSelectEx.SelectStepCode;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_CallBack(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #region 界面
        private void InitializeComponent()
        {
            this.frmBackSelectEx = new FrmBackSelectEx();
            this.SuspendLayout();
            this.frmBackSelectEx.BackColor = Color.Transparent;
            this.frmBackSelectEx.Dock = DockStyle.Fill;
            this.frmBackSelectEx.Name = "frmBackSelectEx";
            this.ClientSize = new Size(401, 218);
            this.Controls.Add(this.frmBackSelectEx);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FrmBackSelect";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "选择返审步骤";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
