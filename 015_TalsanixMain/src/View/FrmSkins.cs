/*
 * A dialog with a skin picker above a bottom button bar. OK requires a non-empty SkinName. It then
 * applies that skin to the DevExpress default look-and-feel, stores it in ERPInfo, saves it for
 * the current user id through MainImpl, and closes with OK. Cancel closes with Cancel through the
 * button's DialogResult and the form's CancelButton, and changes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Business.Impl;
using Talsanix.Control;
using Talsanix.Main.Control;
using Talsanix.Model;

namespace Talsanix.Main.View
{
    /// <summary>
    /// 界面换肤：选择皮肤磁贴后应用，并保存为当前用户的皮肤
    /// </summary>
    public class FrmSkins : Form
    {
        private SkinControl skinControl = new SkinControl();

        public FrmSkins()
        {
            Text = "界面换肤";
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            skinControl.Dock = DockStyle.Fill;
            Panel plBottom = new Panel { Dock = DockStyle.Bottom, Height = 40 };
            Button btnOk = new Button { Text = "确定", Location = new Point(10, 8) };
            Button btnCancel = new Button { Text = "取消", Location = new Point(100, 8), DialogResult = DialogResult.Cancel };
            btnOk.Click += OnOkClick;
            plBottom.Controls.Add(btnOk);
            plBottom.Controls.Add(btnCancel);
            Controls.Add(skinControl);
            Controls.Add(plBottom);
            // The width is never below 300, so the two buttons at x 10 and 100 fit even under a
            // narrow picker. The height adds the 40-pixel button bar to the picker's own height.
            ClientSize = new Size(Math.Max(skinControl.Width, 300), skinControl.Height + plBottom.Height);
            CancelButton = btnCancel;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(skinControl.SkinName))
            {
                MessageUtil.Show("请选择皮肤！");
                return;
            }
            // The skin is applied to the running UI before it is stored and saved.
            DevExpress.LookAndFeel.UserLookAndFeel.Default.SetSkinStyle(skinControl.SkinName);
            ERPInfo.Instance.SkinName = skinControl.SkinName;
            MainImpl.UpdateUserSkin(ERPInfo.Instance.UserId, skinControl.SkinName);
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
