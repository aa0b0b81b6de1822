/*
 * Runs a borderless main window whose embedded panel supplies the title-bar buttons and drag area.
 * On load the form hands its screen DPI to the panel and subscribes to the panel's button and
 * top-area mouse callbacks. The press, move and release handlers share a pressed flag and the last
 * cursor position, and together move the window by the cursor's displacement. The maximize button
 * and a double click both toggle between normal and maximized, and closing the form clears
 * Manager.ModuleForms.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Main.Model;
using Talsanix.Control;
using Talsanix.Model;
using Talsanix.Business;

namespace Talsanix.Main
{
    public partial class FrmMain : Form
    {
        /// <summary>
        /// Read from the form's own Graphics in the constructor and passed to the panel in
        /// FrmMain_Load.
        /// </summary>
        float _dpiX;
        float _dpiY;
        /// <summary>
        /// Set on press and cleared on release; while true, mouse moves drag the window.
        /// </summary>
        bool _isMouseDown = false;  // 鼠标按下状态
        /// <summary>
        /// Cursor position in screen coordinates at the last press or move, the reference for the
        /// next move's offset.
        /// </summary>
        Point _mousePostion = new Point();  //记录鼠标的位置   
        public FrmMain()
        {
            Graphics graphics = CreateGraphics();
            _dpiX = graphics.DpiX;
            _dpiY = graphics.DpiY;
            InitializeComponent();
            // Caps the size at the primary screen's working area, which excludes the taskbar, so
            // the maximized borderless window does not cover it.
            MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
        }

        private void FrmMain_Load(object sender, EventArgs e)
        {
            // The DPI values are assigned before OnLoad is called, so they are already in place
            // when it runs.
            mainPanelControlEx.DpiX = _dpiX;
            mainPanelControlEx.DpiY = _dpiY;
            mainPanelControlEx.OnLoad();
            mainPanelControlEx.OnCloseButtonCallBack += OnCloseButtonCallBack;
            // Max button and double click share one handler, so both toggle the same way.
            mainPanelControlEx.OnMaxButtonCallBack += OnTopPanelMouseDoubleClickCallBack;
            mainPanelControlEx.OnMinButtonCallBack += OnMinButtonCallBack;
            mainPanelControlEx.OnTopMouseDownCallback += OnTopMouseDownCallback;
            mainPanelControlEx.OnTopMouseMoveCallBack += OnTopMouseMoveCallBack;
            mainPanelControlEx.OnTopMouseUpCallBack += OnTopMouseUpCallBack;
            mainPanelControlEx.OnTopPanelMouseDoubleClickCallBack += OnTopPanelMouseDoubleClickCallBack;
        }

        /// <summary>
        /// 重置窗体的状态
        /// </summary>
        private void ResetFormState()
        {
            foreach (string key in Manager.ModuleForms.Keys)
            {
                DllModule module = Manager.ModuleForms[key];
            }
        }

        /// <summary>
        /// 关闭按钮回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCloseButtonCallBack(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 双击面板回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTopPanelMouseDoubleClickCallBack(object sender, EventArgs e)
        {
            // Normal becomes Maximized; any other state, including Maximized, becomes Normal.
            this.WindowState = WindowState == FormWindowState.Normal ? FormWindowState.Maximized : FormWindowState.Normal;
            // Mirrors the new state into the panel.
            mainPanelControlEx.State = WindowState;
            StartPosition = FormStartPosition.CenterScreen;
            ResetFormState();
        }

        /// <summary>
        /// 最小回调
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMinButtonCallBack(object sender, EventArgs e)
        {
            this.WindowState = FormWindowState.Minimized;
            ResetFormState();
        }

        /// <summary>
        /// 关联窗体关闭
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                Manager.ModuleForms.Clear();
            }
            catch (Exception ex)
            {
                // The exception is shown rather than rethrown, and e.Cancel is never set, so the
                // form still closes.
                MessageUtil.Show(ex);
            }
        }

        /// <summary>
        /// 顶部面板的鼠标按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTopMouseDownCallback(object sender, MouseEventArgs e)
        {
            base.OnMouseDown(e);
            _mousePostion = Cursor.Position;
            _isMouseDown = true;
        }

        /// <summary>
        /// 顶部面板的鼠标移动
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTopMouseMoveCallBack(object sender, MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_isMouseDown)
            {
                Point tempPostion = Cursor.Position;
                // Example: Location (100,50), press at cursor (300,10), move to (320,15) gives new
                // Location (120,55).
                this.Location = new Point(this.Location.X + (tempPostion.X - _mousePostion.X), this.Location.Y + (tempPostion.Y - _mousePostion.Y));
                // Resetting the reference makes the next move add only its own offset instead of
                // the total since the press.
                _mousePostion = Cursor.Position;
            }
        }

        /// <summary>
        /// 顶部面板的按钮抬起
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTopMouseUpCallBack(object sender, MouseEventArgs e)
        {
            base.OnMouseUp(e);
            _isMouseDown = false;
            // Ends the drag and returns focus to the form.
            this.Focus();
        }

        /// <summary>
        /// 设置窗体的效果
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                const int WS_MINIMIZEBOX = 0x00020000;
                var cp = base.CreateParams;
                // ORs the minimize-box style into the creation style, which the borderless form
                // (FormBorderStyle.None) does not otherwise carry.
                cp.Style = cp.Style | WS_MINIMIZEBOX;
                return cp;
            }
        }
    }
}
