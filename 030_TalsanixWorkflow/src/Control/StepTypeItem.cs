using System;
using System.Drawing;
using System.Windows.Forms;

namespace Talsanix.Workflow.Control
{
    public partial class StepTypeItem : UserControl
    {
        /// <summary>
        /// 设置点击事件
        /// </summary>
        /// <param name="before">以前选中的项</param>
        /// <param name="after">现在选中的项</param>
        public delegate void ButtonHoverEventHandler(StepTypeItem before, StepTypeItem after);
        /// <summary>
        /// 当前选中的项
        /// </summary>
        private static StepTypeItem mDdefaultItem;//当前选中的项
        /// <summary>
        /// 点击事件
        /// </summary>
        private ButtonHoverEventHandler mClickEvent;
        /// <summary>
        /// 获取选中时的颜色
        /// </summary>
        public Color SelectColor = Color.FromArgb(62, 146, 248);
        public StepTypeItem()
        {
            InitializeComponent();
        }

        public Label LabelObj
        {
            get { return label1; }
        }

        /// <summary>
        /// PanelObj is the 2-pixel underline. panel3's 40-pixel padding on each side leaves it 150
        /// - 80 = 70 pixels wide.
        /// </summary>
        public Panel PanelObj
        {
            get { return panel1; }
        }


        /// <summary>
        /// 选中项颜色
        /// </summary>
        public void SetSelectItemColor()
        {
            this.label1.ForeColor = SelectColor;
            this.panel1.BackColor = SelectColor;
        }
        /// <summary>
        ///选中默认  未选中颜色
        /// </summary>
        public void SetDefaultItemColor()
        {
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.panel1.BackColor = System.Drawing.Color.White;
        }
        /// <summary>
        /// The selection is static and shared by all StepTypeItem tiles, separate from the
        /// StepItem1 and StepItem3 selections. item must not be null, and no click event is raised.
        /// </summary>
        public void SetDefaultSelectItem(StepTypeItem item)
        {
            mDdefaultItem = item;
            mDdefaultItem.SetSelectItemColor();
        }

        /// <summary>
        /// 设置点击事件
        /// </summary>
        /// <param name="clickEvent"></param>
        public void SetClickEvent(ButtonHoverEventHandler clickEvent)
        {
            this.mClickEvent = clickEvent;
            // The designer wires no clicks, so a tile reacts only after this call, and only on its
            // label. Each call adds another handler.
            this.label1.MouseClick += OnStepTypeItemClick;//设置点击事件
        }
        /// <summary>
        /// 点击项触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStepTypeItemClick(object sender, EventArgs e)
        {
            StepTypeItem step = null;
            if (sender is StepTypeItem)//如果是项本身
            {
                step = sender as StepTypeItem;
            }
            if (sender is System.Windows.Forms.Label)//如果是Label
            {
                // The label sits in panel2, which sits in the tile, hence Parent.Parent.
                step = (sender as System.Windows.Forms.Label).Parent.Parent as StepTypeItem;
            }
            if (step != null)
            {
                //重置未选中状态
                if (mDdefaultItem != null)
                {
                    // Resetting first keeps a re-clicked selected tile highlighted.
                    mDdefaultItem.SetDefaultItemColor();
                }
                //设置选中样式
                step.SetSelectItemColor();
            }
            //设置选中项  
            if (mDdefaultItem != step)
            {
                if (mClickEvent != null)
                {
                    // Called before the update, so before holds the old selection, which is null
                    // on the first click.
                    mClickEvent(mDdefaultItem, step);
                }
                mDdefaultItem = step;
            }
        }
    }
}
