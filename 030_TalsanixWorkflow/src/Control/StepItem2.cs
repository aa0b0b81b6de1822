using System;
using System.Windows.Forms;
using System.Drawing;

namespace Talsanix.Workflow.Control
{
    public partial class StepItem1 : UserControl
    {
        /// <summary>
        /// 设置点击事件
        /// </summary>
        /// <param name="before">以前选中的项</param>
        /// <param name="after">现在选中的项</param>
        public delegate void ButtonHoverEventHandler(StepItem1 before,StepItem1 after);

        #region 状态
        /// <summary>
        /// 项状态
        /// </summary>
        public enum MenuButtonState
        {
            defaultState = 0,
            selectState = 1
        }

        /// <summary>
        /// 当前选中的项
        /// </summary>
        private static StepItem1 mDdefaultItem;
        #endregion

        #region 变量
        /// <summary>
        /// 事件对象
        /// </summary>
        private ButtonHoverEventHandler hoverEvent;
        #endregion

        public StepItem1()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取标题信息
        /// </summary>
        public System.Windows.Forms.Label TitleLabelObj
        {
            get { return  btn_item_title; }
        }

        /// <summary>
        /// 获取删除按钮
        /// </summary>
        public System.Windows.Forms.Panel DeletePabelObj
        {
            get { return PlDel; }
        }
    
        /// <summary>
        /// 默认选中的项
        /// </summary>
        /// <param name="item"></param>
        public void SetDefaultSelectItem(StepItem1 item)
        {
            // mDdefaultItem is static, so one selection is shared by every StepItem1 on screen,
            // apart from StepItem3. item must not be null. Only the given tile is highlighted, and
            // no hover event is raised.
            mDdefaultItem = item;
            mDdefaultItem.SetItemState(MenuButtonState.selectState);
        }

        /// <summary>
        /// 设置项样式
        /// </summary>
        /// <param name="state"></param>
        public void SetItemState(MenuButtonState state)
        {
            switch (state)
            {
                case MenuButtonState.defaultState:
                    this.BackColor = System.Drawing.Color.White;
                    this.btn_item_title.ForeColor = System.Drawing.Color.Black;
                    break;
                case MenuButtonState.selectState:
                    // #3E92F8 is RGB(62, 146, 248), the same blue as StepTypeItem.SelectColor.
                    this.BackColor = System.Drawing.ColorTranslator.FromHtml("#3E92F8");
                    this.btn_item_title.ForeColor = System.Drawing.Color.White;
                    break;
            }                                
        }

        /// <summary>
        /// 设置点击事件
        /// </summary>
        /// <param name="hoverEvent"></param>
        public void SetHoverEvent(ButtonHoverEventHandler hoverEvent)
        {        
            this.hoverEvent = hoverEvent;
            // The designer already wires Click on the tile and its label, so a click on the tile
            // body runs OnStepItemClick twice. Calling this again adds another handler.
            this.MouseClick += OnStepItemClick;//设置点击事件
        }

        /// <summary>
        /// 点击项触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStepItemClick(object sender, EventArgs e)
        {          
            StepItem1 step = null;
            if (sender is StepItem1)//如果是项本身
            {
                step = sender as StepItem1;
            }
            if (sender is System.Windows.Forms.Label)//如果是Label
            {
                // The label is a direct child of the tile, so Parent gives the tile.
                step = (sender as System.Windows.Forms.Label).Parent as StepItem1;
            }        
            if (step != null)
            {
                //重置未选中状态
                if (mDdefaultItem != null) {
                    // The old tile is reset first so that re-clicking the selected tile leaves it
                    // highlighted.
                    mDdefaultItem.SetItemState(MenuButtonState.defaultState);
                }
                //设置选中样式
                step.SetItemState(MenuButtonState.selectState);
            }
            //设置选中项  
            if (mDdefaultItem != step)
            {
                // Equal items raise nothing, which also absorbs the second run of a body click.
                // The handler of the clicked tile gets the old selection, possibly null, before it
                // is overwritten.
                if (hoverEvent != null)
                {
                    hoverEvent(mDdefaultItem, step);
                }
                mDdefaultItem = step;
            }
        }


    }
}
