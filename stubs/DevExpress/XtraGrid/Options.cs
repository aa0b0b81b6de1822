// Stand-in for DevExpress WinForms: option bags and appearances of GridView; the behaviour options are applied to the grid at once.
using DevExpress.Utils;

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum NewItemRowPosition { None, Top, Bottom }
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }

    public partial class GridOptionsBehavior
    {
        private readonly GridView view;
        private bool editable = true;
        internal GridOptionsBehavior(GridView view) { this.view = view; }
        /// <summary>False makes every cell read-only.</summary>
        public bool Editable { get { return editable; } set { editable = value; view.ApplyOptions(); } }
        public DefaultBoolean AllowAddRows { get; set; } = DefaultBoolean.Default;
    }

    public partial class GridOptionsView
    {
        private readonly GridView view;
        private NewItemRowPosition newItemRowPosition;
        private bool showIndicator = true, rowAutoHeight;
        internal GridOptionsView(GridView view) { this.view = view; }
        /// <summary>Bottom shows a new-item row under the data rows (handle GridControl.NewItemRowHandle).</summary>
        public NewItemRowPosition NewItemRowPosition { get { return newItemRowPosition; } set { newItemRowPosition = value; view.ApplyOptions(); } }
        public bool ShowIndicator { get { return showIndicator; } set { showIndicator = value; view.ApplyOptions(); } }
        public bool RowAutoHeight { get { return rowAutoHeight; } set { rowAutoHeight = value; view.ApplyOptions(); } }
        public bool ShowGroupPanel { get; set; } = true;
        public bool AllowHtmlDrawHeaders { get; set; }
        public DefaultBoolean ColumnHeaderAutoHeight { get; set; } = DefaultBoolean.Default;
    }

    public partial class GridOptionsSelection
    {
        private readonly GridView view;
        private bool multiSelect;
        internal GridOptionsSelection(GridView view) { this.view = view; }
        /// <summary>True lets several rows be selected (Ctrl/Shift clicks, SelectRow).</summary>
        public bool MultiSelect { get { return multiSelect; } set { multiSelect = value; view.ApplyOptions(); } }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
    }

    public partial class GridOptionsClipboard { public DefaultBoolean CopyColumnHeaders { get; set; } = DefaultBoolean.Default; }
    public partial class GridOptionsFilter { public bool ShowAllTableValuesInCheckedFilterPopup { get; set; } = true; }
    public partial class GridOptionsFind { public string FindNullPrompt { get; set; } = ""; }

    /// <summary>Row and HeaderPanel fonts, colours and alignment are used when the grid paints.</summary>
    public partial class GridViewAppearances
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Preview { get; } = new AppearanceObject();
    }
}
