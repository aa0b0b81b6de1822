/***************************
 *  选择提醒界面
 ***************************************/
using System;
using Talsanix.Control;
using Talsanix.Control.Model;
using Talsanix.Data;
using Talsanix.Util;

namespace Talsanix.BaseAccraditation
{
    public partial class FrmRemindSelectForm : BaseForm
    {
        public FrmRemindSelectForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// KeyValue and MenuCode must be set before the form loads, because they are passed to
        /// InitializeSetting here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            WaitForm.ShowForm(null);
            try
            {
                frmRemindSelectEx.InitializeSetting(KeyValue, MenuCode);
                // If InitializeSetting throws, this line is skipped and the OK callback never
                // closes the form.
                frmRemindSelectEx.OnOkCallback += new EventHandler(btnExamineOkAfertClosing);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModuleAudit);
                MessageUtil.Show(ex);
            }

            WaitForm.HideForm();
        }

        //提交审核弹出选择框--关闭后事件
        private void btnExamineOkAfertClosing(object sender, EventArgs e)
        {
            try
            {
                // Both fields are filled by reference and start as empty strings, so they stay
                // empty unless the control writes to them.
                frmRemindSelectEx.GetClosingSelectOpers(ref ConfirmOpers, ref RemindOpers);
                // Yes, not OK, is the result that signals a confirmed selection; if collecting the
                // operations throws, the form stays open.
                DialogResult = System.Windows.Forms.DialogResult.Yes;
                Close();
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex, ResourceKeys.BaseModuleAudit);
                MessageUtil.Show(ex);
            }
        }
    }
}
