/*
 * Central prompt helper. Every Show overload stores the text in LastMessage. When Handler is set,
 * its answer is returned and no dialog is shown. Otherwise a message box with the fixed caption
 * appears, with an information icon for OK-only prompts and a question icon for all others.
 */
using System;
using System.Windows.Forms;

namespace Talsanix.Control
{
    /// <summary>
    /// 提示框
    /// </summary>
    public static class MessageUtil
    {
        #region 属性
        /// <summary>标题</summary>
        public const string Caption = "系统提示";

        /// <summary>
        /// 代替对话框作答(自动化运行时设置：收到文本与按钮，返回答复)；为空时弹出对话框
        /// </summary>
        public static Func<string, MessageBoxButtons, DialogResult> Handler { get; set; }

        /// <summary>最近一次提示的文本</summary>
        public static string LastMessage { get; private set; }
        #endregion

        #region 方法
        public static DialogResult Show(string message)
        {
            return Show(message, MessageBoxButtons.OK);
        }

        public static DialogResult Show(Exception ex)
        {
            // A null exception shows an empty message rather than failing.
            return Show(ex == null ? "" : ex.Message, MessageBoxButtons.OK);
        }

        /// <summary>
        /// 显示提示，返回用户的选择
        /// </summary>
        public static DialogResult Show(string message, MessageBoxButtons buttons)
        {
            LastMessage = message;
            Func<string, MessageBoxButtons, DialogResult> handler = Handler;
            if (handler != null) return handler(message, buttons);
            MessageBoxIcon icon = buttons == MessageBoxButtons.OK ? MessageBoxIcon.Information : MessageBoxIcon.Question;
            Form owner = Form.ActiveForm;
            // The active form becomes the owner only when it belongs to the calling thread;
            // otherwise the box is shown without an owner.
            if (owner != null && !owner.InvokeRequired)
                return MessageBox.Show(owner, message, Caption, buttons, icon);
            return MessageBox.Show(message, Caption, buttons, icon);
        }
        #endregion
    }
}
