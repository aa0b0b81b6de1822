/*
 * A flat stack of buttons acting as a two-level menu. SetDataSource rebuilds every button from the
 * table sorted by ParentField and records which buttons belong to which group. OnButtonClick then
 * either toggles a group's children or hands the button to OnButtonClickEvent. The receiver can
 * read the source DataRow from the button's Tag.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Main.Control
{
    /// <summary>
    /// 左侧分组菜单：编号长度为 ParentKeyLength 的行是分组，其下编号以分组编号开头的行是按钮
    /// </summary>
    public class TreeViewCustom : UserControl
    {
        public delegate void ButtonClickEventHandler(Button button);

        public event ButtonClickEventHandler OnButtonClickEvent;

        /// <summary>
        /// 编号字段
        /// </summary>
        public string ParentField { get; set; }

        /// <summary>
        /// 分组编号的长度
        /// </summary>
        public int ParentKeyLength { get; set; }

        /// <summary>
        /// 显示文字的字段
        /// </summary>
        public string TextField { get; set; }

        private readonly Dictionary<Button, List<Button>> _groups = new Dictionary<Button, List<Button>>();

        public void SetDataSource(DataTable dt)
        {
            Controls.Clear();
            _groups.Clear();
            List<Button> buttons = new List<Button>();
            Button group = null;
            // Sorting by the key puts each group before its children: with ParentKeyLength 2, keys
            // 01, 0101, 0102 and 02 give group 01 holding 0101 and 0102, then group 02 with no
            // children.
            foreach (DataRow row in dt.Select("", ParentField))
            {
                string key = row[ParentField] + "";
                Button button = new Button();
                button.Text = row[TextField] + "";
                button.Tag = row;
                button.Dock = DockStyle.Top;
                button.Height = 36;
                button.FlatStyle = FlatStyle.Flat;
                if (key.Length <= ParentKeyLength)
                {
                    group = button;
                    _groups.Add(group, new List<Button>());
                    button.Font = new Font("微软雅黑", 11F, FontStyle.Bold);
                }
                else if (group != null && key.StartsWith((group.Tag as DataRow)[ParentField] + ""))
                {
                    _groups[group].Add(button);
                }
                button.Click += OnButtonClick;
                buttons.Add(button);
            }
            // Dock=Top 的控件后加的在上，所以倒序加入
            for (int i = buttons.Count - 1; i >= 0; i--)
            {
                Controls.Add(buttons[i]);
            }
        }

        private void OnButtonClick(object sender, EventArgs e)
        {
            Button button = sender as Button;
            List<Button> children;
            // 有子项的分组只展开或收起，其它按钮引发点击事件
            if (_groups.TryGetValue(button, out children) && children.Count > 0)
            {
                // The first child's state decides the new state, so all children flip together;
                // they start out visible.
                bool visible = !children[0].Visible;
                children.ForEach(c => c.Visible = visible);
                return;
            }
            if (OnButtonClickEvent != null)
            {
                OnButtonClickEvent(button);
            }
        }
    }
}
