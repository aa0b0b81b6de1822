// Stand-in for DevExpress WinForms: grid columns; each GridColumn drives one DataGridViewColumn of its GridControl.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>A column of a GridView. Visible is VisibleIndex &gt;= 0; a change goes straight to the DataGridViewColumn.</summary>
    public partial class GridColumn : Component
    {
        private string fieldName = "", caption, name = "";
        private int visibleIndex = -1, width = 75;
        private RepositoryItem columnEdit;
        internal DataGridViewColumn GridColumnObj;

        public GridColumn() { OptionsColumn = new OptionsColumn(this); }

        /// <summary>The view whose Columns hold this column.</summary>
        public GridView View { get; internal set; }
        public string FieldName { get { return fieldName; } set { fieldName = value ?? ""; Changed(true); } }
        /// <summary>The header text; the field name when no caption was set.</summary>
        public string Caption { get { return caption ?? fieldName; } set { caption = value; Changed(false); } }
        public string Name { get { return name; } set { name = value ?? ""; } }
        public object Tag { get; set; }
        public OptionsColumn OptionsColumn { get; private set; }
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public RepositoryItem ColumnEdit { get { return columnEdit; } set { columnEdit = value; Changed(true); } }

        public bool Visible
        {
            get { return visibleIndex >= 0; }
            set
            {
                if (value == Visible) return;
                visibleIndex = value ? NextVisibleIndex() : -1;
                Changed(false);
            }
        }

        /// <summary>
        /// This stub stores the value as given, and only negatives become -1, so indexes can have
        /// gaps or repeats. DevExpress renumbers the visible columns so that each VisibleIndex
        /// reads back as the column's position among them.
        /// </summary>
        public int VisibleIndex { get { return visibleIndex; } set { visibleIndex = value < 0 ? -1 : value; Changed(false); } }

        public int Width
        {
            get { return GridColumnObj != null ? GridColumnObj.Width : width; }
            set { width = value; if (GridColumnObj != null && value > 0) GridColumnObj.Width = value; }
        }

        /// <summary>The index of the column in its view's Columns.</summary>
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        /// <summary>
        /// The result is one past the highest VisibleIndex of the other columns. For example, with
        /// indexes 0, 1 and 5 a newly shown column gets 6, not 3 as after the renumbering in
        /// DevExpress.
        /// </summary>
        private int NextVisibleIndex()
        {
            int next = 0;
            if (View != null)
                foreach (GridColumn c in View.Columns)
                    if (c != this && c.visibleIndex >= next) next = c.visibleIndex + 1;
            return next;
        }

        internal void Changed(bool rebuild)
        {
            if (View != null) View.OnColumnChanged(this, rebuild);
        }

        public override string ToString() { return Caption; }
    }

    /// <summary>Per-column behaviour options.</summary>
    public partial class OptionsColumn
    {
        private readonly GridColumn owner;
        private bool allowEdit = true, readOnly;
        internal OptionsColumn(GridColumn owner) { this.owner = owner; }
        public bool AllowEdit { get { return allowEdit; } set { allowEdit = value; owner.Changed(false); } }
        public bool ReadOnly { get { return readOnly; } set { readOnly = value; owner.Changed(false); } }
    }

    /// <summary>The columns of a GridView. Adding or removing a column rebuilds the grid's columns.</summary>
    public partial class GridColumnCollection : IEnumerable<GridColumn>
    {
        private readonly List<GridColumn> list = new List<GridColumn>();
        private readonly GridView view;

        public GridColumnCollection(GridView view) { this.view = view; }

        public int Count { get { return list.Count; } }
        public GridColumn this[int index] { get { return index >= 0 && index < list.Count ? list[index] : null; } }
        /// <summary>The column bound to the field, or else the column of that name.</summary>
        public GridColumn this[string fieldName] { get { return ColumnByFieldName(fieldName) ?? ColumnByName(fieldName); } }

        public GridColumn Add() { return Add(new GridColumn()); }

        public GridColumn Add(GridColumn column)
        {
            if (column == null || list.Contains(column)) return column;
            if (column.View != null && column.View != view) column.View.Columns.Remove(column);
            list.Add(column);
            column.View = view;
            view.OnColumnsChanged();
            return column;
        }

        internal void AddSilently(GridColumn column) { list.Add(column); column.View = view; }

        public void AddRange(GridColumn[] columns)
        {
            foreach (GridColumn c in columns)
                if (c != null && !list.Contains(c)) { list.Add(c); c.View = view; }
            view.OnColumnsChanged();
        }

        /// <summary>Adds a visible column bound to the field, with the caption given.</summary>
        public GridColumn AddVisible(string fieldName, string caption)
        {
            GridColumn c = new GridColumn { FieldName = fieldName, Caption = caption, Name = fieldName };
            list.Add(c);
            c.View = view;
            c.Visible = true;
            view.OnColumnsChanged();
            return c;
        }

        public GridColumn AddVisible(string fieldName) { return AddVisible(fieldName, fieldName); }

        public void Remove(GridColumn column)
        {
            if (column == null || !list.Remove(column)) return;
            column.View = null;
            column.GridColumnObj = null;
            view.OnColumnsChanged();
        }

        public void Clear()
        {
            foreach (GridColumn c in list) { c.View = null; c.GridColumnObj = null; }
            list.Clear();
            view.OnColumnsChanged();
        }

        public bool Contains(GridColumn column) { return list.Contains(column); }
        public int IndexOf(GridColumn column) { return list.IndexOf(column); }

        public GridColumn ColumnByFieldName(string fieldName)
        {
            foreach (GridColumn c in list) if (string.Equals(c.FieldName, fieldName, StringComparison.Ordinal)) return c;
            foreach (GridColumn c in list) if (string.Equals(c.FieldName, fieldName, StringComparison.OrdinalIgnoreCase)) return c;
            return null;
        }

        public GridColumn ColumnByName(string columnName)
        {
            foreach (GridColumn c in list) if (c.Name == columnName) return c;
            return null;
        }

        /// <summary>Removes every sort from the view.</summary>
        public void ClearAllSort() { view.ClearSorting(); }

        public IEnumerator<GridColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }
}
