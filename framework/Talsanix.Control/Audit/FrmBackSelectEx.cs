/*
 * A panel for sending a record back to an earlier step. The host fills the step list, the user
 * picks a step and writes a comment, and OK copies the chosen code into SelectStepCode before
 * raising BtnOkCallBack. Cancel only raises BtnCancelCallBack. The control never closes itself, so
 * the host must do that.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Util;

namespace Talsanix.Control
{
    /// <summary>
    /// 退回选择：选择退回到的步骤并填写退回意见
    /// </summary>
    public class FrmBackSelectEx : UserControl
    {
        #region 字段与属性
        private LabelControl lblStep;
        private ComboBox cbStep;
        private LabelControl lblMsg;
        private MemoEdit txtMsg;
        private SimpleButton btnOk;
        private SimpleButton btnCancel;
        /// <summary>
        /// Only kept as given. The combo box holds separate StepItem objects built from its rows.
        /// </summary>
        private DataTable _steps;

        /// <summary>
        /// 退回意见
        /// </summary>
        public string ComfirmMsg { get { return txtMsg.Text; } }
        /// <summary>
        /// 选中的退回步骤编号
        /// </summary>
        public int SelectStepCode { get; private set; }
        public event EventHandler BtnOkCallBack;
        public event EventHandler BtnCancelCallBack;
        #endregion

        #region 构造
        public FrmBackSelectEx()
        {
            lblStep = new LabelControl { Text = "退回步骤:", Location = new Point(12, 15), AutoSize = true };
            cbStep = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Location = new Point(90, 12), Width = 280, Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right };
            lblMsg = new LabelControl { Text = "退回意见:", Location = new Point(12, 48), AutoSize = true };
            txtMsg = new MemoEdit { Location = new Point(90, 45), Size = new Size(280, 100), Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom };
            btnOk = new SimpleButton { Text = "确定", Size = new Size(80, 26), Location = new Point(200, 160), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            btnCancel = new SimpleButton { Text = "取消", Size = new Size(80, 26), Location = new Point(290, 160), Anchor = AnchorStyles.Right | AnchorStyles.Bottom };
            btnOk.Click += OnOkClick;
            btnCancel.Click += delegate { if (BtnCancelCallBack != null) BtnCancelCallBack(this, EventArgs.Empty); };
            this.Size = new Size(390, 200);
            this.Controls.AddRange(new System.Windows.Forms.Control[] { lblStep, cbStep, lblMsg, txtMsg, btnOk, btnCancel });
        }
        #endregion

        #region 方法
        /// <summary>
        /// 可退回的步骤(列 stepCode、stepName)
        /// </summary>
        public void SetSelectStepDataSource(DataTable steps)
        {
            _steps = steps;
            cbStep.Items.Clear();
            // A null table leaves the list empty, and OK then shows the prompt instead of raising
            // the event.
            if (steps == null) return;
            foreach (DataRow row in steps.Rows)
            {
                // Each row becomes a StepItem pairing its code with its name, and the first item
                // is preselected so OK works without an explicit choice.
                cbStep.Items.Add(new StepItem(ConfigRow.Int(row, 0, "stepCode"), ConfigRow.Str(row, "stepName")));
            }
            if (cbStep.Items.Count > 0) cbStep.SelectedIndex = 0;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            StepItem item = cbStep.SelectedItem as StepItem;
            if (item == null)
            {
                MessageUtil.Show("请选择退回步骤!");
                return;
            }
            // SelectStepCode changes only on a successful OK. Before that it keeps the int default
            // of 0.
            SelectStepCode = item.Code;
            if (BtnOkCallBack != null) BtnOkCallBack(this, EventArgs.Empty);
        }

        private class StepItem
        {
            public int Code;
            public string Name;
            public StepItem(int code, string name) { Code = code; Name = name; }
            /// <summary>
            /// The combo box shows this text. A blank name falls back to the code, so code 3 with
            /// no name shows as "3".
            /// </summary>
            public override string ToString() { return string.IsNullOrEmpty(Name) ? Code + "" : Name; }
        }
        #endregion
    }
}
