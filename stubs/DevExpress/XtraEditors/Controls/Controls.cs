// Stand-in for DevExpress WinForms (DevExpress.XtraEditors.Controls): editor enums, buttons, item collections, popup events.
using System;
using System.Collections;
using System.Collections.Generic;

namespace DevExpress.XtraEditors.Controls
{
    public enum BorderStyles { Default, NoBorder, Simple, Flat, HotFlat, UltraFlat, Style3D, Office2003 }
    public enum ButtonPredefines { Glyph, Close, Right, Left, Up, Down, OK, Plus, Minus, Redo, Undo, Combo, DropDown, Ellipsis, Delete, Search, Clear, Separator }
    public enum TextEditStyles { Standard, DisableTextEditor, HideTextEditor }
    public enum PictureSizeMode { Clip, Stretch, Zoom, StretchHorizontal, StretchVertical, Squeeze }
    public enum PopupCloseMode { Normal, Cancel, Immediate, CloseUpKey, ButtonClick }

    public partial class EditorButton
    {
        public EditorButton() : this(ButtonPredefines.Ellipsis) { }
        public EditorButton(ButtonPredefines kind) { Kind = kind; Visible = true; Enabled = true; }
        public ButtonPredefines Kind { get; set; }
        public string Caption { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public object Tag { get; set; }
    }

    public partial class EditorButtonCollection : IEnumerable<EditorButton>
    {
        private readonly List<EditorButton> _list = new List<EditorButton>();
        public event EventHandler CollectionChanged;
        public int Count { get { return _list.Count; } }
        public EditorButton this[int index] { get { return _list[index]; } }
        public int Add(EditorButton button) { _list.Add(button); CollectionChanged?.Invoke(this, EventArgs.Empty); return _list.Count - 1; }
        public void AddRange(EditorButton[] buttons) { _list.AddRange(buttons); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public void Clear() { _list.Clear(); CollectionChanged?.Invoke(this, EventArgs.Empty); }
        public IEnumerator<EditorButton> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>The items of a combo box; the editor shows them through ToString.</summary>
    public partial class ComboBoxItemCollection : IList
    {
        private readonly ArrayList _list = new ArrayList();
        public event EventHandler CollectionChanged;
        private int _update;
        private void Changed() { if (_update == 0) CollectionChanged?.Invoke(this, EventArgs.Empty); }

        public int Count { get { return _list.Count; } }
        public object this[int index] { get { return _list[index]; } set { _list[index] = value; Changed(); } }
        public int Add(object item) { int i = _list.Add(item); Changed(); return i; }
        public void AddRange(object[] items) { _list.AddRange(items); Changed(); }
        public void Insert(int index, object item) { _list.Insert(index, item); Changed(); }
        public void Remove(object item) { _list.Remove(item); Changed(); }
        public void RemoveAt(int index) { _list.RemoveAt(index); Changed(); }
        public void Clear() { _list.Clear(); Changed(); }
        public bool Contains(object item) { return _list.Contains(item); }
        public int IndexOf(object item) { return _list.IndexOf(item); }
        public void BeginUpdate() { _update++; }
        public void EndUpdate() { if (_update > 0 && --_update == 0) Changed(); }
        public IEnumerator GetEnumerator() { return _list.GetEnumerator(); }
        bool IList.IsReadOnly { get { return false; } }
        bool IList.IsFixedSize { get { return false; } }
        void ICollection.CopyTo(Array array, int index) { _list.CopyTo(array, index); }
        object ICollection.SyncRoot { get { return this; } }
        bool ICollection.IsSynchronized { get { return false; } }
    }

    public delegate void ClosedEventHandler(object sender, ClosedEventArgs e);

    public partial class ClosedEventArgs : EventArgs
    {
        public ClosedEventArgs(PopupCloseMode closeMode) { CloseMode = closeMode; }
        public PopupCloseMode CloseMode { get; private set; }
    }

    public delegate void ButtonPressedEventHandler(object sender, ButtonPressedEventArgs e);

    public partial class ButtonPressedEventArgs : EventArgs
    {
        public ButtonPressedEventArgs(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    public partial class ChangingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public ChangingEventArgs(object oldValue, object newValue) { OldValue = oldValue; NewValue = newValue; }
        public object OldValue { get; private set; }
        public object NewValue { get; set; }
    }
}
