/*
 * Base for labeled editors: a fixed-width Label docked left and, in derived classes, an editor
 * filling the rest. Derived classes override EditText, ReadOnly, NullText and EditorControl to
 * forward to their editor. They also wire the editor's change event to RaiseValueChanged so that
 * ValueChanged reports edits. Text is redirected to the title, and RefreshTitle rebuilds the
 * caption whenever LabelText or Required changes. ToBaseUserControl walks up the parents from an
 * inner editor to the owning control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Talsanix.Control.Model;

namespace Talsanix.Control
{
    /// <summary>
    /// 标签编辑控件的基类：左边标题，右边编辑器；EditText 是控件的值(字符串)
    /// </summary>
    public class BaseUserControl : UserControl
    {
        #region 字段
        protected Label lblTitle;
        private string _labelText = "";
        private bool _required;
        private float _fontSize;
        #endregion

        #region 构造
        public BaseUserControl()
        {
            lblTitle = new Label();
            lblTitle.Dock = DockStyle.Left;
            lblTitle.TextAlign = ContentAlignment.MiddleRight;
            lblTitle.AutoSize = false;
            lblTitle.Width = 80;
            this.Controls.Add(lblTitle);
            this.Size = new Size(200, 22);
        }
        #endregion

        #region 属性
        /// <summary>控件模型(由配置生成时设置)</summary>
        public ControlModel Model { get; set; }

        /// <summary>标题</summary>
        public string LabelText
        {
            get { return _labelText; }
            set
            {
                // Null is stored as empty, so RefreshTitle and derived classes never see null.
                _labelText = value ?? "";
                RefreshTitle();
                // The hook runs after the label is refreshed; LabelCheckEdit uses it to copy the
                // title onto its check box.
                OnLabelTextChanged();
            }
        }

        /// <summary>文本即标题</summary>
        public override string Text
        {
            // Setting Text changes the title, not the edited value, which is EditText.
            get { return LabelText; }
            set { LabelText = value; }
        }

        /// <summary>空值提示</summary>
        public virtual string NullText { get; set; }

        /// <summary>必填(标题前显示 *)</summary>
        public bool Required
        {
            get { return _required; }
            set
            {
                _required = value;
                RefreshTitle();
            }
        }

        /// <summary>只读</summary>
        public virtual bool ReadOnly { get; set; }

        /// <summary>字号，0 为默认</summary>
        public float FontSize
        {
            get { return _fontSize; }
            set
            {
                _fontSize = value;
                // Zero or a negative size keeps the current font; a positive size replaces it with
                // the same family at that size.
                if (value > 0)
                {
                    this.Font = new Font(this.Font.FontFamily, value);
                }
            }
        }

        /// <summary>控件的值</summary>
        public virtual string EditText { get; set; }

        /// <summary>标题宽度</summary>
        public int LabelWidth
        {
            get { return lblTitle.Width; }
            // A width of 0 also hides the label, so the editor takes the full width.
            set { lblTitle.Width = value; lblTitle.Visible = value > 0; }
        }

        /// <summary>内部编辑器(用于挂接键盘、值改变事件)</summary>
        protected internal virtual System.Windows.Forms.Control EditorControl { get { return null; } }
        #endregion

        #region 事件
        /// <summary>值改变(供 MyControl 挂接)</summary>
        internal event EventHandler ValueChanged;

        /// <summary>
        /// The EventHandler signature lets derived classes subscribe this directly to an editor
        /// event, so the sender passed on is the inner editor.
        /// </summary>
        protected void RaiseValueChanged(object sender, EventArgs e)
        {
            if (ValueChanged != null) ValueChanged(sender, e);
        }
        #endregion

        #region 方法
        /// <summary>标题改变后(复选框用作文字)</summary>
        protected virtual void OnLabelTextChanged()
        {
        }

        private void RefreshTitle()
        {
            // For example, Required with LabelText "Name" shows "*Name" in red.
            lblTitle.Text = (_required ? "*" : "") + _labelText;
            lblTitle.ForeColor = _required ? Color.Red : SystemColors.ControlText;
        }

        /// <summary>
        /// 标题自适应宽度
        /// </summary>
        internal void FitLabelWidth()
        {
            // Measures the caption as shown, including any "*", adds 6 pixels, and never goes
            // below 40.
            int width = TextRenderer.MeasureText(lblTitle.Text ?? "", this.Font).Width + 6;
            lblTitle.Width = Math.Max(width, 40);
        }

        public override string ToString()
        {
            // Returns the value, so lists and debug views show the edited value rather than the
            // type name.
            return EditText;
        }
        #endregion
    }

    /// <summary>
    /// 控件扩展方法
    /// </summary>
    public static class BaseUserControlExtend
    {
        /// <summary>
        /// 由内部编辑器找到所属的标签编辑控件
        /// </summary>
        public static BaseUserControl ToBaseUserControl(this System.Windows.Forms.Control control)
        {
            System.Windows.Forms.Control current = control;
            // The control itself counts; the result is null when no ancestor is a BaseUserControl.
            while (current != null && !(current is BaseUserControl))
            {
                current = current.Parent;
            }
            return current as BaseUserControl;
        }
    }
}
