// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Repository): the Properties objects of the editors, also used as grid ColumnEdit.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>
    /// Settings of an editor. An editor owns one (its Properties) and is told of every change through
    /// BaseEdit.OnPropertiesChanged; a grid column may hold one unowned as ColumnEdit.
    /// </summary>
    public partial class RepositoryItem : Component, ISupportInitialize
    {
        private int _initCount;
        private BorderStyles _borderStyle = BorderStyles.Default;
        private bool _readOnly, _autoHeight = true;

        public RepositoryItem()
        {
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => OnPropertiesChanged();
        }

        /// <summary>The editor that owns these settings, or null for a stand-alone item (grid ColumnEdit).</summary>
        public BaseEdit OwnerEdit { get; internal set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public AppearanceObject Appearance { get; private set; }
        public BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; OnPropertiesChanged(); } }
        public bool AutoHeight { get { return _autoHeight; } set { _autoHeight = value; OnPropertiesChanged(); } }
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }
        public bool IsLoading { get { return _initCount > 0; } }

        /// <summary>Raised after any setting changed (outside BeginInit/EndInit).</summary>
        public event EventHandler PropertiesChanged;

        public virtual void BeginInit() { _initCount++; }
        public virtual void EndInit() { if (_initCount > 0 && --_initCount == 0) OnPropertiesChanged(); }

        protected internal virtual void OnPropertiesChanged()
        {
            if (_initCount > 0) return;
            PropertiesChanged?.Invoke(this, EventArgs.Empty);
            if (OwnerEdit != null) OwnerEdit.OnPropertiesChanged();
        }
    }

    public partial class RepositoryItemTextEdit : RepositoryItem
    {
        private char _passwordChar;
        private string _nullText = "", _nullValuePrompt = "";
        private bool _useSystemPasswordChar;
        private int _maxLength;
        public char PasswordChar { get { return _passwordChar; } set { _passwordChar = value; OnPropertiesChanged(); } }
        public bool UseSystemPasswordChar { get { return _useSystemPasswordChar; } set { _useSystemPasswordChar = value; OnPropertiesChanged(); } }
        public int MaxLength { get { return _maxLength; } set { _maxLength = value; OnPropertiesChanged(); } }
        /// <summary>Text shown when the value is null.</summary>
        public string NullText { get { return _nullText; } set { _nullText = value ?? ""; OnPropertiesChanged(); } }
        public string NullValuePrompt { get { return _nullValuePrompt; } set { _nullValuePrompt = value ?? ""; OnPropertiesChanged(); } }
        public bool NullValuePromptShowForEmptyValue { get; set; }
        public bool ShowNullValuePromptWhenFocused { get; set; }
    }

    public partial class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        private ScrollBars _scrollBars = ScrollBars.Vertical;
        public ScrollBars ScrollBars { get { return _scrollBars; } set { _scrollBars = value; OnPropertiesChanged(); } }
    }

    public partial class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        private TextEditStyles _textEditStyle = TextEditStyles.Standard;
        public RepositoryItemButtonEdit()
        {
            Buttons = new EditorButtonCollection();
            Buttons.CollectionChanged += (s, e) => OnPropertiesChanged();
        }
        public EditorButtonCollection Buttons { get; private set; }
        /// <summary>DisableTextEditor: the value can only be picked; HideTextEditor: no text box at all.</summary>
        public TextEditStyles TextEditStyle { get { return _textEditStyle; } set { _textEditStyle = value; OnPropertiesChanged(); } }

        /// <summary>Raised when one of Buttons is pressed.</summary>
        public event ButtonPressedEventHandler ButtonClick;
        protected internal virtual void RaiseButtonClick(object sender, ButtonPressedEventArgs e) { ButtonClick?.Invoke(sender, e); }
    }

    public partial class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        /// <summary>Raised after the drop-down closed (the value is already taken).</summary>
        public event ClosedEventHandler Closed;
        public event CancelEventHandler QueryCloseUp;
        public event CancelEventHandler QueryPopUp;
        protected internal virtual void RaiseClosed(object sender, ClosedEventArgs e) { Closed?.Invoke(sender, e); }
        protected internal virtual void RaiseQueryCloseUp(object sender, CancelEventArgs e) { QueryCloseUp?.Invoke(sender, e); }
        protected internal virtual void RaiseQueryPopUp(object sender, CancelEventArgs e) { QueryPopUp?.Invoke(sender, e); }
    }

    public partial class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        private int _dropDownRows = 7;
        public RepositoryItemComboBox()
        {
            Items = new ComboBoxItemCollection();
        }
        public ComboBoxItemCollection Items { get; private set; }
        public int DropDownRows { get { return _dropDownRows; } set { _dropDownRows = value; OnPropertiesChanged(); } }
    }

    public partial class RepositoryItemDateEdit : RepositoryItemPopupBase
    {
        /// <summary>
        /// DisplayFormat is a plain .NET date format string in this stub. In DevExpress it is a
        /// FormatInfo object whose FormatString holds the pattern.
        /// </summary>
        private string _displayFormat = "yyyy-MM-dd";
        /// <summary>Format of the shown date (a .NET date format string).</summary>
        public string DisplayFormat { get { return _displayFormat; } set { _displayFormat = value; OnPropertiesChanged(); } }
    }

    public partial class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        private object _dataSource;
        private string _valueMember = "", _displayMember = "";
        public event EventHandler DataSourceChanged;
        public object DataSource { get { return _dataSource; } set { _dataSource = value; DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public string ValueMember { get { return _valueMember; } set { _valueMember = value ?? ""; DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
        public string DisplayMember { get { return _displayMember; } set { _displayMember = value ?? ""; DataSourceChanged?.Invoke(this, EventArgs.Empty); } }
    }

    public partial class RepositoryItemMemoExEdit : RepositoryItemPopupBase
    {
    }

    public partial class RepositoryItemCheckEdit : RepositoryItem
    {
        private string _caption = "";
        private bool _allowGrayed;
        public RepositoryItemCheckEdit() { ValueChecked = true; ValueUnchecked = false; ValueGrayed = null; }
        /// <summary>The text beside the box.</summary>
        public string Caption { get { return _caption; } set { _caption = value ?? ""; OnPropertiesChanged(); } }
        public object ValueChecked { get; set; }
        public object ValueUnchecked { get; set; }
        public object ValueGrayed { get; set; }
        public bool AllowGrayed { get { return _allowGrayed; } set { _allowGrayed = value; OnPropertiesChanged(); } }

        /// <summary>The check state a value stands for (ValueChecked / ValueUnchecked / ValueGrayed, else a bool or a number).</summary>
        public CheckState GetCheckState(object value)
        {
            if (ValuesEqual(value, ValueChecked)) return CheckState.Checked;
            if (ValuesEqual(value, ValueUnchecked)) return CheckState.Unchecked;
            if (ValueGrayed != null ? ValuesEqual(value, ValueGrayed) : (value == null || value is DBNull) && AllowGrayed) return CheckState.Indeterminate;
            if (value is bool) return (bool)value ? CheckState.Checked : CheckState.Unchecked;
            if (value == null || value is DBNull) return CheckState.Unchecked;
            decimal d;
            if (decimal.TryParse(Convert.ToString(value), out d)) return d != 0 ? CheckState.Checked : CheckState.Unchecked;
            bool b;
            return bool.TryParse(Convert.ToString(value), out b) && b ? CheckState.Checked : CheckState.Unchecked;
        }

        /// <summary>The value that stands for a check state.</summary>
        public object GetValueByState(CheckState state)
        {
            switch (state)
            {
                case CheckState.Checked: return ValueChecked;
                case CheckState.Indeterminate: return ValueGrayed;
                default: return ValueUnchecked;
            }
        }

        private static bool ValuesEqual(object a, object b)
        {
            if (Equals(a, b)) return true;
            if (a == null || b == null || a is DBNull || b is DBNull) return false;
            return string.Equals(Convert.ToString(a), Convert.ToString(b), StringComparison.OrdinalIgnoreCase);
        }
    }

    public partial class RepositoryItemPictureEdit : RepositoryItem
    {
        private PictureSizeMode _sizeMode = PictureSizeMode.Clip;
        private ContextMenu _contextMenu;
        public PictureSizeMode SizeMode { get { return _sizeMode; } set { _sizeMode = value; OnPropertiesChanged(); } }
        public ContextMenu ContextMenu { get { return _contextMenu; } set { _contextMenu = value; OnPropertiesChanged(); } }
        public ContextMenuStrip ContextMenuStrip { get; set; }
    }

    /// <summary>The repository of a grid or tree list: stand-alone items that columns use as ColumnEdit.</summary>
    public partial class RepositoryItemCollection : IEnumerable<RepositoryItem>
    {
        private readonly List<RepositoryItem> _list = new List<RepositoryItem>();
        public int Count { get { return _list.Count; } }
        public RepositoryItem this[int index] { get { return _list[index]; } }
        public int Add(RepositoryItem item) { _list.Add(item); return _list.Count - 1; }
        public void AddRange(RepositoryItem[] items) { _list.AddRange(items); }
        public void Remove(RepositoryItem item) { _list.Remove(item); }
        public void Clear() { _list.Clear(); }
        public IEnumerator<RepositoryItem> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }
}
