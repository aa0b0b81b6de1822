/*
 * A single-button menu entry whose highlight is shared by every MenuBar, because the current
 * selection lives in a static field. SetButtonState and SetDefaultSelectMenu set the look or the
 * selection directly. SetHoverEvent wires the button so that a click or a mouse move moves the
 * highlight. The click or move then resets the old button's image, marks the new one, and reports
 * the change through the stored callback.
 */
using System.Windows.Forms;

namespace Talsanix.Main.Control
{
    public partial class MenuBar : UserControl
    {
        /// <summary>
        /// Static, so one selected button is shared across all MenuBar instances; it is null until
        /// SetDefaultSelectMenu runs or the first event fires.
        /// </summary>
        private static Button defaultButton;

        public delegate void ButtonHoverEventHandler(Button before, Button after);

        /// <summary>
        /// Holds only the callback from the latest SetHoverEvent call.
        /// </summary>
        private ButtonHoverEventHandler hoverEvent;

        /// <summary>
        /// 默认构造函数
        /// </summary>
        public MenuBar()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取控件本身
        /// </summary>
        /// <returns></returns>
        public Button GetButton()
        {
            return this.btnDesktop;
        }

        /// <summary>
        /// 设置默认选中菜单
        /// </summary>
        /// <param name="item"></param>
        public void SetDefaultSelectMenu(MenuBar item)
        {
            defaultButton = item.btnDesktop;
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        /// <param name="state"></param>
        public void SetButtonState(MenuButtonState state)
        {
            switch (state)
            {
                case MenuButtonState.defaultState:
                    this.btnDesktop.BackgroundImage = Talsanix.Main.Properties.Resources.left_default;
                    break;
                case MenuButtonState.selectState:
                    this.btnDesktop.BackgroundImage = Talsanix.Main.Properties.Resources.left_select;
                    break;
            }
        }

        /// <summary>
        /// Each call adds further subscriptions without removing earlier ones, so calling it twice
        /// runs the handler twice per event. Click mode uses mouse move only for the hand cursor
        /// and selects on click. Hover mode, and any other enum value, selects on every mouse move.
        /// </summary>
        public void SetHoverEvent(ButtonHoverEventHandler hoverEvent, MenuEventType eventType)
        {
            this.hoverEvent = hoverEvent;
            switch (eventType)
            {
                case MenuEventType.MouseClickEvent:
                    this.btnDesktop.MouseMove += btnDesktop_MouseMove;
                    this.btnDesktop.MouseClick += btnDesktio_MouseEvent;
                    break;
                case MenuEventType.MouseHoverEvent:
                default:
                    this.btnDesktop.MouseMove += btnDesktio_MouseEvent;
                    break;
            }
        }

        void btnDesktop_MouseMove(object sender, MouseEventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// The images are swapped even when the sender is already selected. The callback then stays
        /// silent, so repeated mouse moves over the same button do not flood it.
        /// </summary>
        void btnDesktio_MouseEvent(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                if (defaultButton != null)
                    defaultButton.BackgroundImage = Talsanix.Main.Properties.Resources.left_default;

                btn.BackgroundImage = Talsanix.Main.Properties.Resources.left_select;
            }
            // If the sender is not a Button, btn is null here. The callback then receives
            // (previous, null) and the selection is cleared.
            if (defaultButton != btn)
            {
                if (hoverEvent != null)
                {
                    hoverEvent.Invoke(defaultButton, btn);
                }
                defaultButton = btn;
            }
        }
    }
}
