/*
 * Dialog for editing the connection and client settings held by the DBConfig singleton. The
 * constructor lays out three labelled text boxes and three check boxes top to bottom by passing a
 * running y coordinate through AddRow and the check box loop. Load copies the current DBConfig
 * values into the controls. OK checks the server address, writes the trimmed values back, calls
 * WriteConfig and closes with DialogResult.OK. Errors in either step are logged and shown, and the
 * dialog stays open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Core;

namespace Talsanix.Control
{
    /// <summary>
    /// 服务器设置：服务器地址、数据库、账套与客户端选项，保存到本机注册表(DBConfig)
    /// </summary>
    public class FrmConfig : BaseForm
    {
        #region 字段
        private readonly TextBox txtServer = new TextBox();
        private readonly TextBox txtDataBase = new TextBox();
        private readonly TextBox txtDataBook = new TextBox();
        private readonly CheckBox chkUpdate = new CheckBox();
        private readonly CheckBox chkSmallClient = new CheckBox();
        private readonly CheckBox chkNotice = new CheckBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();
        #endregion

        #region 构造
        public FrmConfig()
        {
            this.Text = "服务器设置";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(340, 230);
            // y is the top of the next row: each AddRow moves it down 30 pixels and each check box
            // 24, so the buttons land 6 pixels below the last check box.
            int y = 16;
            AddRow("服务器地址", txtServer, ref y);
            AddRow("数据库", txtDataBase, ref y);
            AddRow("账套", txtDataBook, ref y);
            chkUpdate.Text = "自动升级";
            chkSmallClient.Text = "启动条码客户端";
            chkNotice.Text = "启动消息提醒";
            foreach (CheckBox box in new[] { chkUpdate, chkSmallClient, chkNotice })
            {
                box.Location = new Point(100, y);
                box.AutoSize = true;
                this.Controls.Add(box);
                y += 24;
            }
            btnOk.Text = "确定(&O)";
            btnOk.Location = new Point(150, y + 6);
            btnOk.Click += OnOkClick;
            btnCancel.Text = "取消(&C)";
            btnCancel.Location = new Point(240, y + 6);
            // Cancel has no click handler; its DialogResult closes the modal dialog without
            // writing any settings.
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOk);
            this.Controls.Add(btnCancel);
            // AcceptButton makes Enter run the same check and save as clicking OK.
            this.AcceptButton = btnOk;
            this.CancelButton = btnCancel;
            this.Load += OnFormLoad;
        }

        private void AddRow(string caption, TextBox box, ref int y)
        {
            Label label = new Label();
            label.Text = caption;
            // The label sits 3 pixels lower than its text box so that their text lines up.
            label.Location = new Point(16, y + 3);
            label.Size = new Size(80, 20);
            box.Location = new Point(100, y);
            box.Width = 220;
            this.Controls.Add(label);
            this.Controls.Add(box);
            y += 30;
        }
        #endregion

        #region 事件
        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                DBConfig config = DBConfig.Instance;
                txtServer.Text = config.ServerName;
                txtDataBase.Text = config.DataBase;
                txtDataBook.Text = config.DataBook;
                chkUpdate.Checked = config.UpdateSet;
                chkSmallClient.Checked = config.SmallClient;
                chkNotice.Checked = config.NoticeClient;
            }
            catch (Exception ex)
            {
                Talsanix.Util.LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Only the server address is required; the database and account-set fields may be left
            // empty.
            if (string.IsNullOrWhiteSpace(txtServer.Text))
            {
                MessageUtil.Show("服务器地址不能为空！");
                txtServer.Focus();
                return;
            }
            try
            {
                DBConfig config = DBConfig.Instance;
                config.ServerName = txtServer.Text.Trim();
                config.DataBase = txtDataBase.Text.Trim();
                config.DataBook = txtDataBook.Text.Trim();
                config.UpdateSet = chkUpdate.Checked;
                config.SmallClient = chkSmallClient.Checked;
                config.NoticeClient = chkNotice.Checked;
                config.WriteConfig();
                // DialogResult is set only after WriteConfig returns, so a failed write keeps the
                // dialog open.
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception ex)
            {
                Talsanix.Util.LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion
    }
}
