// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): CheckEdit over a WinForms CheckBox, PictureEdit over a PictureBox.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>A check box. Text is Properties.Caption; EditValue is ValueChecked / ValueUnchecked / ValueGrayed.</summary>
    public partial class CheckEdit : BaseEdit
    {
        public CheckEdit()
        {
            CheckBox box = new CheckBox { AutoSize = false, UseVisualStyleBackColor = true };
            SetInnerControl(box);
            box.CheckStateChanged += (s, e) => OnBoxCheckStateChanged();
            box.CheckedChanged += (s, e) => OnBoxCheckStateChanged();
            ShowValue(EditValue);
        }

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }
        private CheckBox Box { get { return (CheckBox)InnerControl; } }

        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public bool Checked
        {
            get { return Box.CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return Box.CheckState; }
            set { EditValue = Properties.GetValueByState(value); if (Box.CheckState != value) { ShowValueState(value); } }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set { base.EditValue = value; }
        }

        protected override void ShowEditValue(object value) { ShowValueState(Properties.GetCheckState(value)); }

        private CheckState _shown = CheckState.Unchecked;

        private void ShowValueState(CheckState state)
        {
            CheckBox box = InnerControl as CheckBox;
            if (box == null) return;
            box.ThreeState = Properties.AllowGrayed || state == CheckState.Indeterminate;
            box.CheckState = state;
        }

        private void OnBoxCheckStateChanged()
        {
            CheckState state = Box.CheckState;
            if (!IsSyncing)
            {
                if (Properties.ReadOnly) { ShowValue(EditValue); return; }
                SetEditValueFromInner(Properties.GetValueByState(state));
            }
            if (state == _shown) return;
            bool checkedChanged = (state == CheckState.Checked) != (_shown == CheckState.Checked);
            _shown = state;
            CheckStateChanged?.Invoke(this, EventArgs.Empty);
            if (checkedChanged) CheckedChanged?.Invoke(this, EventArgs.Empty);
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            CheckBox box = InnerControl as CheckBox;
            if (box == null) return;
            if (box.Text != Properties.Caption) { box.Text = Properties.Caption; OnTextChanged(EventArgs.Empty); }
            box.TextAlign = Properties.Appearance.ToContentAlignment(ContentAlignment.MiddleLeft);
        }

        protected override Size DefaultSize { get { return new Size(75, 19); } }
    }

    /// <summary>A picture box. EditValue is the Image (an assigned byte array is read as an image).</summary>
    public partial class PictureEdit : PictureBox
    {
        /// <summary>
        /// PictureEdit derives from PictureBox here, not from BaseEdit as in DevExpress, so it
        /// lacks BaseEdit members such as EditValueChanging and IsModified.
        /// </summary>
        private readonly RepositoryItemPictureEdit _properties = new RepositoryItemPictureEdit();

        public PictureEdit()
        {
            _properties.PropertiesChanged += (s, e) => ApplyProperties();
            ApplyProperties();
        }

        public RepositoryItemPictureEdit Properties { get { return _properties; } }

        public event EventHandler EditValueChanged;

        /// <summary>
        /// In this stub EditValue reads back the shown Image, so an assigned byte array comes back
        /// as an Image. DevExpress keeps the value that was assigned.
        /// </summary>
        public object EditValue
        {
            get { return Image; }
            set
            {
                Image image = value as Image;
                byte[] bytes = value as byte[];
                if (image == null && bytes != null && bytes.Length > 0)
                {
                    try { image = Image.FromStream(new MemoryStream(bytes)); } catch (ArgumentException) { image = null; }
                }
                if (ReferenceEquals(Image, image)) return;
                Image = image;
                EditValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        private void ApplyProperties()
        {
            switch (_properties.SizeMode)
            {
                case PictureSizeMode.Stretch: case PictureSizeMode.StretchHorizontal: case PictureSizeMode.StretchVertical: SizeMode = PictureBoxSizeMode.StretchImage; break;
                case PictureSizeMode.Zoom: case PictureSizeMode.Squeeze: SizeMode = PictureBoxSizeMode.Zoom; break;
                default: SizeMode = PictureBoxSizeMode.Normal; break;
            }
            if (_properties.ContextMenu != null) ContextMenu = _properties.ContextMenu;
            if (_properties.ContextMenuStrip != null) ContextMenuStrip = _properties.ContextMenuStrip;
            base.BorderStyle = _properties.BorderStyle == BorderStyles.NoBorder || _properties.BorderStyle == BorderStyles.Default
                ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            _properties.Appearance.ApplyTo(this);
        }
    }
}
