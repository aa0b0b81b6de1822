// Stand-in for DevExpress WinForms: what lies under a point of a GridView (GridView.CalcHitInfo).
using System.Drawing;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    /// <summary>
    /// Only six hit kinds exist in this stub, and every point resolves to one of them. DevExpress's
    /// GridHitTest has many more, such as RowEdge, Footer and GroupPanel.
    /// </summary>
    public enum GridHitTest { None, EmptyRow, Column, ColumnPanel, RowIndicator, RowCell }

    public partial class GridHitInfo
    {
        internal GridHitInfo(Point point) { HitPoint = point; RowHandle = GridControl.InvalidRowHandle; }

        internal void Set(GridHitTest hitTest, int rowHandle, GridColumn column) { HitTest = hitTest; RowHandle = rowHandle; Column = column; }

        public Point HitPoint { get; private set; }
        public GridHitTest HitTest { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public bool InRow { get { return HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InDataRow { get { return InRow && RowHandle >= 0; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        public bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
    }
}
