// Stand-in for DevExpress WinForms: the banded grid view; bands are captions drawn over the headers of their columns.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid.Views.BandedGrid
{
    /// <summary>A GridView whose columns are grouped under band captions (a second header line above the column headers).</summary>
    public partial class BandedGridView : GridView
    {
        public BandedGridView() { Bands = new GridBandCollection(this, null); }

        public GridBandCollection Bands { get; private set; }

        /// <summary>Columns band by band (each by VisibleIndex), then those without a band, then the hidden ones.</summary>
        internal override List<GridColumn> OrderedColumns()
        {
            List<GridColumn> all = Columns.ToList();
            List<GridColumn> order = new List<GridColumn>();
            // A hidden band's visible columns drop through to the unbanded group on the next line
            // and stay on screen, whereas in DevExpress hiding a band hides its columns.
            foreach (GridBand b in Bands.Where(b => b.Visible)) order.AddRange(b.AllColumns().Where(c => c.Visible && all.Contains(c) && !order.Contains(c)));
            order.AddRange(all.Where(c => c.Visible && !order.Contains(c)).OrderBy(c => c.VisibleIndex).ThenBy(c => all.IndexOf(c)));
            order.AddRange(all.Where(c => !order.Contains(c)));
            return order;
        }

        internal void OnBandsChanged()
        {
            ApplyOptions();
            OnColumnsChanged();
        }

        internal override bool GridCellPainting(DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex != -1 || e.ColumnIndex < 0 || Bands.Count == 0) return base.GridCellPainting(e);
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            Rectangle r = e.CellBounds;
            Rectangle lower = new Rectangle(r.X, r.Y + r.Height / 2, r.Width, r.Height - r.Height / 2);
            TextRenderer.DrawText(e.Graphics, Convert.ToString(e.FormattedValue), e.CellStyle.Font, lower, e.CellStyle.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            return true;
        }

        /// <summary>Draws each visible band's caption over the upper half of its columns' headers.</summary>
        internal void PaintBands(GridControl grid, Graphics g)
        {
            if (Bands.Count == 0 || !grid.ColumnHeadersVisible) return;
            Font font = grid.ColumnHeadersDefaultCellStyle.Font ?? grid.Font;
            // Only top-level bands get a caption. Child bands add their columns to the parent's
            // area but draw no row of their own, whereas DevExpress shows each nesting level as a
            // further header row.
            foreach (GridBand band in Bands.Where(b => b.Visible))
            {
                Rectangle area = Rectangle.Empty;
                foreach (GridColumn c in band.AllColumns())
                {
                    if (c.GridColumnObj == null || c.GridColumnObj.DataGridView != grid || !c.GridColumnObj.Visible) continue;
                    Rectangle r = grid.GetColumnDisplayRectangle(c.GridColumnObj.Index, false);
                    if (r.Width <= 0) continue;
                    r = new Rectangle(r.X, r.Y, r.Width, grid.ColumnHeadersHeight / 2);
                    area = area.IsEmpty ? r : Rectangle.Union(area, r);
                }
                if (area.IsEmpty) continue;
                using (Brush b = new SolidBrush(grid.ColumnHeadersDefaultCellStyle.BackColor.IsEmpty ? SystemColors.Control : grid.ColumnHeadersDefaultCellStyle.BackColor))
                    g.FillRectangle(b, area);
                g.DrawRectangle(SystemPens.ControlDark, area.X, area.Y, area.Width - 1, area.Height - 1);
                TextRenderer.DrawText(g, band.Caption, font, area, SystemColors.ControlText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
            }
        }
    }

    /// <summary>A band: a caption over a group of columns (and of child bands).</summary>
    public partial class GridBand
    {
        private string caption = "";
        private bool visible = true;
        internal BandedGridView View;

        public GridBand()
        {
            Columns = new GridBandColumnCollection(this);
            Children = new GridBandCollection(null, this);
        }

        public string Caption { get { return caption; } set { caption = value ?? ""; Changed(); } }
        public string Name { get; set; } = "";
        public bool Visible { get { return visible; } set { visible = value; Changed(); } }
        /// <summary>
        /// Width and VisibleIndex are stored but never read. Bands keep their collection order and
        /// span the width of their columns, whereas in DevExpress VisibleIndex sets a band's place
        /// among its siblings.
        /// </summary>
        public int Width { get; set; }
        public int VisibleIndex { get; set; }
        public object Tag { get; set; }
        public GridBand ParentBand { get; internal set; }
        public GridBandColumnCollection Columns { get; private set; }
        public GridBandCollection Children { get; private set; }

        internal BandedGridView OwnerView { get { return ParentBand != null ? ParentBand.OwnerView : View; } }

        internal IEnumerable<GridColumn> AllColumns()
        {
            foreach (BandedGridColumn c in Columns.OrderBy(c => c.VisibleIndex)) yield return c;
            foreach (GridBand child in Children.Where(b => b.Visible))
                foreach (GridColumn c in child.AllColumns()) yield return c;
        }

        internal void Changed() { if (OwnerView != null) OwnerView.OnBandsChanged(); }
    }

    public partial class GridBandCollection : IEnumerable<GridBand>
    {
        private readonly List<GridBand> list = new List<GridBand>();
        private readonly BandedGridView view;
        private readonly GridBand parent;

        internal GridBandCollection(BandedGridView view, GridBand parent) { this.view = view; this.parent = parent; }

        public int Count { get { return list.Count; } }
        public GridBand this[int index] { get { return list[index]; } }
        public GridBand this[string name] { get { return list.FirstOrDefault(b => b.Name == name); } }

        public GridBand Add(GridBand band)
        {
            if (band == null || list.Contains(band)) return band;
            list.Add(band);
            band.View = view;
            band.ParentBand = parent;
            BandedGridView owner = band.OwnerView;
            if (owner != null)
                foreach (GridColumn c in band.AllColumns()) if (!owner.Columns.Contains(c)) owner.Columns.Add(c);
            band.Changed();
            return band;
        }

        public GridBand AddBand(string caption) { return Add(new GridBand { Caption = caption }); }
        public void AddRange(GridBand[] bands) { foreach (GridBand b in bands) Add(b); }
        public void Clear() { list.Clear(); if (view != null) view.OnBandsChanged(); else if (parent != null) parent.Changed(); }
        public IEnumerator<GridBand> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>The columns of a band; adding one also adds it to the view's Columns.</summary>
    public partial class GridBandColumnCollection : IEnumerable<BandedGridColumn>
    {
        private readonly List<BandedGridColumn> list = new List<BandedGridColumn>();
        private readonly GridBand band;

        internal GridBandColumnCollection(GridBand band) { this.band = band; }

        public int Count { get { return list.Count; } }
        public BandedGridColumn this[int index] { get { return list[index]; } }

        public BandedGridColumn Add(BandedGridColumn column)
        {
            if (column == null) return null;
            if (column.OwnerBand != null && column.OwnerBand != band) column.OwnerBand.Columns.list.Remove(column);
            if (!list.Contains(column)) list.Add(column);
            column.SetBand(band);
            BandedGridView owner = band.OwnerView;
            if (owner != null && !owner.Columns.Contains(column)) owner.Columns.Add(column);
            band.Changed();
            return column;
        }

        public void AddRange(BandedGridColumn[] columns) { foreach (BandedGridColumn c in columns) Add(c); }
        public void Remove(BandedGridColumn column) { if (list.Remove(column)) { column.SetBand(null); band.Changed(); } }
        public IEnumerator<BandedGridColumn> GetEnumerator() { return list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
    }

    /// <summary>A column of a banded view; OwnerBand places it under a band.</summary>
    public partial class BandedGridColumn : GridColumn
    {
        private GridBand ownerBand;

        public GridBand OwnerBand
        {
            get { return ownerBand; }
            set
            {
                if (ownerBand == value) return;
                if (value != null) value.Columns.Add(this);
                else if (ownerBand != null) ownerBand.Columns.Remove(this);
            }
        }

        internal void SetBand(GridBand band) { ownerBand = band; }
    }
}
