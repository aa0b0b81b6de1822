// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): drop-down editors over a WinForms ComboBox / DateTimePicker.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Base of the drop-down editors: QueryPopUp / Popup when the list opens, QueryCloseUp (cancel reverts the
    /// choice) and Closed after it closed, raised on the editor and on its Properties, the editor as sender.
    /// </summary>
    public partial class PopupBaseEdit : ButtonEdit
    {
        private object _valueAtPopup;

        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }
        protected override bool ShowsButtons { get { return false; } }

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CancelEventHandler QueryCloseUp;
        public event ClosedEventHandler Closed;

        public bool IsPopupOpen { get; private set; }

        /// <summary>
        /// ShowPopup and ClosePopup do nothing in this stub base class. In DevExpress they open and
        /// close the editor's drop-down, so only subclasses that override them, such as
        /// ComboBoxEdit and LookUpEdit here, actually open or close a list.
        /// </summary>
        public virtual void ShowPopup() { }
        public virtual void ClosePopup() { }

        /// <summary>The list is about to open; false when a handler cancelled it.</summary>
        protected bool RaisePopupOpening()
        {
            CancelEventArgs e = new CancelEventArgs();
            QueryPopUp?.Invoke(this, e);
            Properties.RaiseQueryPopUp(this, e);
            if (e.Cancel || Properties.ReadOnly) return false;
            _valueAtPopup = EditValue;
            IsPopupOpen = true;
            Popup?.Invoke(this, EventArgs.Empty);
            return true;
        }

        /// <summary>The list closed: QueryCloseUp (a cancel puts the value from before the list back), then Closed.</summary>
        protected void RaisePopupClosed()
        {
            if (!IsPopupOpen) return;
            IsPopupOpen = false;
            CancelEventArgs e = new CancelEventArgs();
            QueryCloseUp?.Invoke(this, e);
            Properties.RaiseQueryCloseUp(this, e);
            PopupCloseMode mode = PopupCloseMode.Normal;
            if (e.Cancel) { EditValue = _valueAtPopup; mode = PopupCloseMode.Cancel; }
            ClosedEventArgs ce = new ClosedEventArgs(mode);
            Closed?.Invoke(this, ce);
            Properties.RaiseClosed(this, ce);
        }
    }

    /// <summary>
    /// A combo box listing Properties.Items (shown through ToString). EditValue is the chosen item (or the typed
    /// text); TextEditStyle other than Standard makes it a pick-only list.
    /// </summary>
    public partial class ComboBoxEdit : PopupBaseEdit
    {
        private int _lastIndex = -1;
        private bool _rebuilding;

        public ComboBoxEdit()
        {
            ComboBox box = Box;
            box.SelectedIndexChanged += (s, e) => OnBoxSelectedIndexChanged();
            box.DropDown += (s, e) => { if (!RaisePopupOpening()) BeginInvokeSafe(() => box.DroppedDown = false); };
            box.DropDownClosed += (s, e) => BeginInvokeSafe(RaisePopupClosed);
            Properties.Items.CollectionChanged += (s, e) => RebuildItems();
        }

        protected override Control CreateInnerControl() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDown, IntegralHeight = false }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        private ComboBox Box { get { return (ComboBox)InnerControl; } }

        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public int SelectedIndex
        {
            get { return Box.SelectedIndex; }
            set
            {
                if (value < -1 || value >= Properties.Items.Count) return;   // out of range: nothing to select
                if (value == -1) EditValue = null; else EditValue = Properties.Items[value];
            }
        }

        /// <summary>The chosen item, or the EditValue when it is not one of the items.</summary>
        public object SelectedItem
        {
            get { int i = Box.SelectedIndex; return i >= 0 && i < Properties.Items.Count ? Properties.Items[i] : EditValue; }
            set { EditValue = value; }
        }

        public override void ShowPopup() { if (Box.IsHandleCreated) Box.DroppedDown = true; }
        public override void ClosePopup() { if (Box.IsHandleCreated) Box.DroppedDown = false; }

        protected override void ShowEditValue(object value)
        {
            ComboBox box = Box;
            int index = IndexOfValue(value);
            if (index != box.SelectedIndex) box.SelectedIndex = index;
            if (index < 0 && box.DropDownStyle != ComboBoxStyle.DropDownList) box.Text = ValueToText(value);
            RaiseIndexChangedIfNeeded();
        }

        private int IndexOfValue(object value)
        {
            if (value == null || value is DBNull) return -1;
            ComboBoxItemCollection items = Properties.Items;
            int index = items.IndexOf(value);
            if (index >= 0) return index;
            string text = Convert.ToString(value);
            for (int i = 0; i < items.Count; i++)
                if (string.Equals(Convert.ToString(items[i]), text)) return i;
            return -1;
        }

        private void OnBoxSelectedIndexChanged()
        {
            if (_rebuilding) return;
            int i = Box.SelectedIndex;
            if (!IsSyncing && i >= 0 && i < Properties.Items.Count)
            {
                if (Properties.ReadOnly) { ShowValue(EditValue); return; }
                SetEditValueFromInner(Properties.Items[i]);
            }
            if (!IsSyncing) RaiseIndexChangedIfNeeded();
        }

        private void RaiseIndexChangedIfNeeded()
        {
            int i = Box.SelectedIndex;
            if (i == _lastIndex) return;
            _lastIndex = i;
            SelectedIndexChanged?.Invoke(this, EventArgs.Empty);
            SelectedValueChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnInnerTextChanged(EventArgs e)
        {
            OnTextChanged(e);
            if (IsSyncing || _rebuilding || Box.DropDownStyle == ComboBoxStyle.DropDownList) return;
            if (Box.SelectedIndex >= 0) return;
            if (Properties.ReadOnly) return;
            SetEditValueFromInner(Box.Text);
        }

        private void RebuildItems()
        {
            ComboBox box = Box;
            _rebuilding = true;
            try
            {
                box.BeginUpdate();
                box.Items.Clear();
                foreach (object item in Properties.Items) box.Items.Add(item ?? "");
                box.EndUpdate();
            }
            finally { _rebuilding = false; }
            ShowValue(EditValue);
        }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            ComboBox box = InnerControl as ComboBox;
            if (box == null) return;
            ComboBoxStyle style = Properties.TextEditStyle == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList;
            if (box.DropDownStyle != style) { box.DropDownStyle = style; ShowValue(EditValue); }
            box.MaxDropDownItems = Math.Max(1, Math.Min(100, Properties.DropDownRows));
            box.FlatStyle = Properties.BorderStyle == BorderStyles.NoBorder ? FlatStyle.Flat : FlatStyle.Standard;
        }

        private void BeginInvokeSafe(Action action)
        {
            if (IsHandleCreated && !IsDisposed) BeginInvoke(action); else action();
        }
    }

    /// <summary>A date picker. EditValue is a DateTime or null (shown blank).</summary>
    public partial class DateEdit : PopupBaseEdit
    {
        public DateEdit()
        {
            DateTimePicker box = Box;
            box.ValueChanged += (s, e) => { if (!IsSyncing && !Properties.ReadOnly) SetEditValueFromInner(box.Value); };
            box.DropDown += (s, e) => RaisePopupOpening();
            box.CloseUp += (s, e) => RaisePopupClosed();
            ShowValue(null);
        }

        protected override Control CreateInnerControl() { return new DateTimePicker { Format = DateTimePickerFormat.Custom }; }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemDateEdit(); }
        public new RepositoryItemDateEdit Properties { get { return (RepositoryItemDateEdit)base.Properties; } }

        private DateTimePicker Box { get { return (DateTimePicker)InnerControl; } }

        public DateTime DateTime
        {
            get { object v = EditValue; return v is DateTime ? (DateTime)v : DateTime.MinValue; }
            set { EditValue = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set
            {
                if (value is string)
                {
                    DateTime d;
                    value = DateTime.TryParse((string)value, out d) ? (object)d : null;
                }
                base.EditValue = value;
            }
        }

        protected override void ShowEditValue(object value)
        {
            DateTimePicker box = Box;
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                // A date outside the picker's MinDate..MaxDate range is shown as the nearest
                // limit, while EditValue keeps the original date. DevExpress DateEdit has no such
                // range and shows the date itself.
                if (d < box.MinDate) d = box.MinDate;
                if (d > box.MaxDate) d = box.MaxDate;
                box.CustomFormat = Properties.DisplayFormat;
                box.Value = d;
            }
            else box.CustomFormat = " ";
        }

        public override string Text
        {
            get { return EditValue is DateTime ? ((DateTime)EditValue).ToString(Properties.DisplayFormat) : ""; }
            set { EditValue = value; }
        }

        protected override void OnInnerTextChanged(EventArgs e) { OnTextChanged(e); }

        protected internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (InnerControl is DateTimePicker) ShowValue(EditValue);
        }
    }

    /// <summary>
    /// A look-up editor: lists the rows of Properties.DataSource (a DataTable, DataView or list) by DisplayMember;
    /// EditValue is the ValueMember value of the chosen row.
    /// </summary>
    public partial class LookUpEditBase : PopupBaseEdit
    {
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
    }

    public partial class LookUpEdit : LookUpEditBase
    {
        private readonly List<object> _rows = new List<object>();
        private readonly List<object> _values = new List<object>();

        public LookUpEdit()
        {
            ComboBox box = Box;
            box.SelectedIndexChanged += (s, e) =>
            {
                if (IsSyncing || Properties.ReadOnly) { if (!IsSyncing) ShowValue(EditValue); return; }
                int i = box.SelectedIndex;
                SetEditValueFromInner(i >= 0 && i < _values.Count ? _values[i] : null);
            };
            box.DropDown += (s, e) => { if (!RaisePopupOpening()) BeginInvoke((Action)(() => box.DroppedDown = false)); };
            box.DropDownClosed += (s, e) => { if (IsHandleCreated) BeginInvoke((Action)RaisePopupClosed); else RaisePopupClosed(); };
            Properties.DataSourceChanged += (s, e) => Rebind();
        }

        /// <summary>
        /// The drop-down here is a plain pick-only list holding one DisplayMember text per row.
        /// DevExpress LookUpEdit instead opens a popup that shows the rows in columns.
        /// </summary>
        protected override Control CreateInnerControl() { return new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, IntegralHeight = false }; }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }
        private ComboBox Box { get { return (ComboBox)InnerControl; } }

        public int ItemIndex { get { return Box.SelectedIndex; } set { EditValue = value >= 0 && value < _values.Count ? _values[value] : null; } }

        /// <summary>The DataRowView (or list item) of the chosen value.</summary>
        public object GetSelectedDataRow() { int i = Box.SelectedIndex; return i >= 0 && i < _rows.Count ? _rows[i] : null; }

        public object GetColumnValue(string fieldName) { return ReadMember(GetSelectedDataRow(), fieldName); }

        public override void ShowPopup() { if (Box.IsHandleCreated) Box.DroppedDown = true; }
        public override void ClosePopup() { if (Box.IsHandleCreated) Box.DroppedDown = false; }

        protected override void ShowEditValue(object value)
        {
            int index = -1;
            for (int i = 0; i < _values.Count; i++)
                if (ValueEquals(_values[i], value) || (value != null && !(value is DBNull) && Convert.ToString(_values[i]) == Convert.ToString(value))) { index = i; break; }
            if (Box.SelectedIndex != index) Box.SelectedIndex = index;
        }

        private void Rebind()
        {
            _rows.Clear(); _values.Clear();
            IEnumerable source = Properties.DataSource as IEnumerable;
            if (Properties.DataSource is DataTable) source = ((DataTable)Properties.DataSource).DefaultView;
            else if (Properties.DataSource is DataSet && ((DataSet)Properties.DataSource).Tables.Count > 0) source = ((DataSet)Properties.DataSource).Tables[0].DefaultView;
            ComboBox box = Box;
            box.BeginUpdate();
            box.Items.Clear();
            if (source != null)
            {
                foreach (object row in source)
                {
                    _rows.Add(row);
                    _values.Add(string.IsNullOrEmpty(Properties.ValueMember) ? row : ReadMember(row, Properties.ValueMember));
                    object shown = string.IsNullOrEmpty(Properties.DisplayMember) ? row : ReadMember(row, Properties.DisplayMember);
                    box.Items.Add(ValueToText(shown));
                }
            }
            box.EndUpdate();
            ShowValue(EditValue);
        }

        private static object ReadMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            DataRowView view = row as DataRowView;
            if (view != null) return view.Row.Table.Columns.Contains(member) ? view[member] : null;
            DataRow dataRow = row as DataRow;
            if (dataRow != null) return dataRow.Table.Columns.Contains(member) ? dataRow[member] : null;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd != null ? pd.GetValue(row) : null;
        }
    }
}
