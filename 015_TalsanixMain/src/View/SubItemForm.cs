/*
 * A hidden, bordered popup of vertically stacked buttons, filled either with subsystems or with
 * account sets; each fill first removes the previous buttons. Clicking any button hides the popup,
 * clears _isFocus and forwards the click with that button as sender. The handler reads the
 * button's Tag: a SubSysId string for subsystem lists, or the whole DataRow for account lists.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Talsanix.Main.View
{
    /// <summary>
    /// 主界面的弹出列表：切换子系统（按钮 Tag 为子系统编号）或切换账套（按钮 Tag 为账套行）
    /// </summary>
    public class SubItemForm : UserControl
    {
        /// <summary>
        /// 弹出框是否已获得焦点（由主界面维护）
        /// </summary>
        public bool _isFocus;

        public event EventHandler OnbtnSubItemClick;

        private FlowLayoutPanel plItems = new FlowLayoutPanel();

        public SubItemForm()
        {
            plItems.Dock = DockStyle.Fill;
            plItems.FlowDirection = FlowDirection.TopDown;
            plItems.WrapContents = false;
            plItems.AutoScroll = true;
            Controls.Add(plItems);
            BorderStyle = BorderStyle.FixedSingle;
            Visible = false;
            Size = new Size(180, 40);
        }

        /// <summary>
        /// 子系统列表
        /// </summary>
        public void SetDataSource(DataRow[] rows)
        {
            plItems.Controls.Clear();
            foreach (DataRow row in rows)
            {
                // Appending "" turns a DBNull column into an empty string instead of failing.
                AddButton(row["SubSysName"] + "", row["SubSysId"] + "");
            }
        }

        /// <summary>
        /// 账套列表
        /// </summary>
        public void SetAccountsSource(DataTable table)
        {
            plItems.Controls.Clear();
            foreach (DataRow row in table.Rows)
            {
                AddButton(row["ShowName"] + "", row);
            }
        }

        private void AddButton(string text, object tag)
        {
            SimpleButton button = new SimpleButton();
            button.Text = text;
            button.Tag = tag;
            button.Size = new Size(160, 30);
            button.Click += (s, e) =>
            {
                Hide();
                _isFocus = false;
                // With no subscriber, a click only hides the popup.
                if (OnbtnSubItemClick != null)
                {
                    OnbtnSubItemClick(s, e);
                }
            };
            plItems.Controls.Add(button);
            // Each button takes 36 pixels (30 height plus default margins), plus 6 for the border;
            // 3 buttons give 114. The height is capped at 400, so from 11 buttons on (402) the
            // list scrolls through AutoScroll.
            Height = Math.Min(plItems.Controls.Count * 36 + 6, 400);
        }
    }
}
