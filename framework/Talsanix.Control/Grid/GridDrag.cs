/*
 * Lets rows of a DevExpress grid be dragged onto another grid or a memo box, then raises an event
 * carrying the dragged rows. GridDragSource watches the source grid's mouse. Once the pointer
 * moves past the system drag size with the left button held, it starts a drag whose payload is a
 * GridDragData holding the selected rows and their view. GridDragGrid and GridDragMemo each create
 * a source for their own grid and accept only payloads whose view is that grid. On drop they call
 * Complete, which fires OnDragComplete; code can also call Complete directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;

namespace Talsanix.Control
{
    #region 参数
    /// <summary>
    /// 表格拖到表格的参数
    /// </summary>
    public class GridDragGridArgs : EventArgs
    {
        /// <summary>
        /// 拖动的行
        /// </summary>
        public DataRow[] GridViewSelectRows { get; set; }
        /// <summary>
        /// 源视图
        /// </summary>
        public GridView SourceGridViewObj { get; set; }
        /// <summary>
        /// 目标视图
        /// </summary>
        public GridView TargetGridViewObj { get; set; }
    }

    /// <summary>
    /// 表格拖到文本框的参数
    /// </summary>
    public class GridDragMemoArgs : EventArgs
    {
        /// <summary>
        /// Same meaning as in GridDragGridArgs; TargetMemoObj is the memo the rows were dropped on.
        /// </summary>
        public DataRow[] GridViewSelectRows { get; set; }
        public GridView SourceGridViewObj { get; set; }
        public MemoEdit TargetMemoObj { get; set; }
    }

    /// <summary>
    /// 表格拖到树的参数
    /// </summary>
    public class GridDragTreeArgs : EventArgs
    {
        /// <summary>
        /// Same row and source fields as the other argument types, with a tree node as the target.
        /// </summary>
        public DataRow[] GridViewSelectRows { get; set; }
        public GridView SourceGridViewObj { get; set; }
        public TreeNode TargetNode { get; set; }
    }
    #endregion

    /// <summary>
    /// 拖动源：在表格上按下鼠标并移动时，开始拖动选中的行
    /// </summary>
    internal class GridDragSource
    {
        private readonly GridView _view;
        /// <summary>
        /// Holds the location of the left-button press. Point.Empty means no press is armed, so a
        /// press exactly at (0,0) never starts a drag.
        /// </summary>
        private Point _downPoint = Point.Empty;

        public GridDragSource(GridView view)
        {
            _view = view;
            // A null view or grid control leaves the source inert. The constructors below discard
            // the instance, so it stays alive only through these event handlers.
            if (view == null || view.GridControl == null) return;
            // Only a left press arms a drag, and a release clears it, so moving without a held
            // press does nothing.
            view.GridControl.MouseDown += delegate (object sender, MouseEventArgs e) { _downPoint = e.Button == MouseButtons.Left ? e.Location : Point.Empty; };
            view.GridControl.MouseUp += delegate { _downPoint = Point.Empty; };
            view.GridControl.MouseMove += OnMouseMove;
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button != MouseButtons.Left || _downPoint == Point.Empty) return;
            Size drag = SystemInformation.DragSize;
            // The drag starts once movement reaches the system drag size on either axis. With a
            // 4x4 size, moving 3 px right and 2 px down does nothing, while moving 4 px right
            // starts the drag.
            if (Math.Abs(e.X - _downPoint.X) < drag.Width && Math.Abs(e.Y - _downPoint.Y) < drag.Height) return;
            // Cleared before the drag so one press starts at most one drag, even when no rows are
            // found.
            _downPoint = Point.Empty;
            DataRow[] rows = SelectedRows(_view);
            if (rows.Length == 0) return;
            // DoDragDrop blocks until the drop ends; targets fetch the payload by its type,
            // GridDragData.
            _view.GridControl.DoDragDrop(new GridDragData { Rows = rows, View = _view }, DragDropEffects.Copy);
        }

        /// <summary>
        /// 选中行(没有选中时为焦点行)
        /// </summary>
        public static DataRow[] SelectedRows(GridView view)
        {
            // Selected handles are mapped to data rows, and handles that give no DataRow are
            // dropped. When nothing is left, the focused row alone is used, so a plain
            // click-and-drag moves that row.
            List<DataRow> rows = view.GetSelectedRows().Select(h => view.GetDataRow(h)).Where(r => r != null).ToList();
            DataRow focused = view.GetFocusedDataRow();
            if (rows.Count == 0 && focused != null) rows.Add(focused);
            return rows.ToArray();
        }
    }

    /// <summary>
    /// 拖动数据
    /// </summary>
    internal class GridDragData
    {
        public DataRow[] Rows;
        public GridView View;
    }

    /// <summary>
    /// 表格行拖到另一个表格
    /// </summary>
    public class GridDragGrid
    {
        private readonly GridView _source;
        private readonly GridView _target;
        public event EventHandler<GridDragGridArgs> OnDragComplete;

        public GridDragGrid(GridView source, GridView target)
        {
            _source = source;
            _target = target;
            new GridDragSource(source);
            if (target == null || target.GridControl == null) return;
            target.GridControl.AllowDrop = true;
            target.GridControl.DragOver += OnDragOver;
            target.GridControl.DragDrop += OnDragDrop;
        }

        private void OnDragOver(object sender, DragEventArgs e)
        {
            GridDragData data = e.Data.GetData(typeof(GridDragData)) as GridDragData;
            // Only a payload from this pair's source view shows the copy cursor. Drags from other
            // grids get None, so no drop fires.
            e.Effect = data != null && data.View == _source ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnDragDrop(object sender, DragEventArgs e)
        {
            GridDragData data = e.Data.GetData(typeof(GridDragData)) as GridDragData;
            // Same source check as in DragOver; a mismatching payload ends the drop silently.
            if (data == null || data.View != _source) return;
            Complete(data.Rows);
        }

        /// <summary>
        /// 完成拖动(也可由代码调用)
        /// </summary>
        public void Complete(DataRow[] rows)
        {
            // The sender is this GridDragGrid, and an event with no subscribers does nothing. rows
            // are passed on as given, even null or empty when called from code.
            if (OnDragComplete != null) OnDragComplete(this, new GridDragGridArgs { GridViewSelectRows = rows, SourceGridViewObj = _source, TargetGridViewObj = _target });
        }
    }

    /// <summary>
    /// 表格行拖到文本框
    /// </summary>
    public class GridDragMemo
    {
        private readonly GridView _source;
        private readonly MemoEdit _memo;
        public event EventHandler<GridDragMemoArgs> OnDragComplete;

        public GridDragMemo(GridView source, MemoEdit memo)
        {
            _source = source;
            _memo = memo;
            new GridDragSource(source);
            // The source still gets drag support when memo is null; only the drop side is skipped.
            if (memo == null) return;
            memo.AllowDrop = true;
            memo.DragOver += delegate (object sender, DragEventArgs e)
            {
                GridDragData data = e.Data.GetData(typeof(GridDragData)) as GridDragData;
                e.Effect = data != null && data.View == _source ? DragDropEffects.Copy : DragDropEffects.None;
            };
            memo.DragDrop += delegate (object sender, DragEventArgs e)
            {
                GridDragData data = e.Data.GetData(typeof(GridDragData)) as GridDragData;
                if (data != null && data.View == _source) Complete(data.Rows);
            };
        }

        /// <summary>
        /// 完成拖动(也可由代码调用)
        /// </summary>
        public void Complete(DataRow[] rows)
        {
            // Unlike GridDragGrid, the sender here is the memo control itself.
            if (OnDragComplete != null) OnDragComplete(_memo, new GridDragMemoArgs { GridViewSelectRows = rows, SourceGridViewObj = _source, TargetMemoObj = _memo });
        }
    }
}
