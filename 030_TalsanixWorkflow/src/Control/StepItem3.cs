/*
 * Keeps at most one highlighted StepItem3 tile among all StepItem3 instances through the static
 * mDdefaultItem field, apart from the StepItem1 and StepTypeItem selections. The designer wires
 * the Click events of the tile and its title label to OnStepItemClick. A click moves the highlight
 * to the clicked tile and, if the selection changed, calls that tile's hoverEvent with the old and
 * new tiles. SetDefaultSelectItem marks a starting tile without raising the event.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Talsanix.Workflow.Control
{
    public partial class StepItem3 : UserControl
    {
        /// <summary>
        /// 设置点击事件
        /// </summary>
        /// <param name="before">以前选中的项</param>
        /// <param name="after">现在选中的项</param>
        public delegate void ButtonHoverEventHandler(StepItem3 before,StepItem3 after);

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
        private static StepItem3 mDdefaultItem;
        #endregion

        #region 变量
        /// <summary>
        /// 事件对象
        /// </summary>
        private ButtonHoverEventHandler hoverEvent;
        #endregion

        public StepItem3()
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
        public void SetDefaultSelectItem(StepItem3 item)
        {
            mDdefaultItem = item;
            // item must not be null. Any tile highlighted before is not reset here.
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
                    // This blue is RGB(62, 146, 248), the same value as StepTypeItem.SelectColor.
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
            // This is added on top of the Click wiring from the designer.
            this.MouseClick += OnStepItemClick;//设置点击事件
        }

        /// <summary>
        /// 点击项触发
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnStepItemClick(object sender, EventArgs e)
        {          
            StepItem3 step = null;
            if (sender is StepItem3)//如果是项本身
            {
                step = sender as StepItem3;
            }
            if (sender is System.Windows.Forms.Label)//如果是Label
            {
                // The label sits directly in the tile's Controls, so its Parent is the tile.
                step = (sender as System.Windows.Forms.Label).Parent as StepItem3;
            }        
            if (step != null)
            {
                //重置未选中状态
                if (mDdefaultItem != null) {
                    // Clicking the tile that is already selected resets it here and then
                    // highlights it again, so it stays highlighted and no event is raised.
                    mDdefaultItem.SetItemState(MenuButtonState.defaultState);
                }
                //设置选中样式
                step.SetItemState(MenuButtonState.selectState);
            }
            //设置选中项  
            if (mDdefaultItem != step)
            {
                if (hoverEvent != null)
                {
                    hoverEvent(mDdefaultItem, step);
                }
                // The field is updated after the callback, so the handler still sees the old tile
                // as before.
                mDdefaultItem = step;
            }
        }


    }
}
