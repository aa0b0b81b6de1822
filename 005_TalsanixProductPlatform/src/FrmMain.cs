/*
 * Builds the main production screen from configuration rows. InitializeControl reads the module
 * code, title and page size from P_SystemTab. InitializeModule, InitializeAttach and
 * InitializeToolBar then create the search panel, the main grid, the right-hand attach strip and
 * the top toolbar from module tables. SearchLastGrid runs the query into mSourceTable, and
 * InitControl copies one page of it (or, when MesMainType is 1, one Planstdt day) into gcMain,
 * while the pager buttons move mPage. Focusing a row in gcMain runs GridViewClick, which re-tests
 * each toolbar button's condition and reloads whichever detail pane is open for that row. The open
 * bottom and right panes are tracked in mBottomButton and mRightButton.
 */
namespace Talsanix.ProductPlatform
{
    using DevExpress.LookAndFeel;
    using DevExpress.Utils;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraTab;
    using Talsanix.AutoUpdate;
    using Talsanix.Business;
    using Talsanix.Business.Impl;
    using Talsanix.Control;
    using Talsanix.Control.Model;
    using Talsanix.Core;
    using Talsanix.Data;
    using Talsanix.Model;
    using Talsanix.ProductPlatform.Properties;
    using Talsanix.Util;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    /// <summary>
    /// Full-screen form that shows one configured module in gcMain, with an optional bottom detail
    /// grid (gcDetail), right grid (gcRight) and attach grid (gcAttach) that replaces the main
    /// area.
    /// </summary>
    public class FrmMain : BaseForm
    {
        /// <summary>
        /// Starts true and is set to false by the first toolbar or attach click. Until then,
        /// splitter moves and resizes are not written to the ini file.
        /// </summary>
        public bool isInit = true;
        /// <summary>
        /// 1-based index of the page or day shown in gcMain. InitControl pulls it back into range
        /// when the data shrinks.
        /// </summary>
        public int mPage = 1;
        public string mMenuCode;
        /// <summary>
        /// Number of pages in page mode, or number of distinct Planstdt days in day mode. The
        /// last-page button jumps to it.
        /// </summary>
        public int mMaxPage = 1;
        /// <summary>
        /// Rows per page when MesMainType is not 1. It is replaced by P_SystemTab.PPGridRowSize
        /// when that value is non-empty.
        /// </summary>
        public int mPageSize = 10;
        public Font mColumnFont = new Font("微软雅黑", 12f);
        public Font mRowFont = new Font("微软雅黑", 12f);
        public ModuleModel ModelObj;
        /// <summary>
        /// One row per distinct Planstdt value of mSourceTable, rebuilt by each search in day mode.
        /// </summary>
        public DataTable groups = new DataTable();
        /// <summary>
        /// Full result of the last search, read back from gcMain before paging. InitControl slices
        /// pages or days from it, so gcMain itself holds only the current slice.
        /// </summary>
        public DataTable mSourceTable = new DataTable();
        /// <summary>
        /// Attach-strip buttons: the main-module button first, then one per attach row.
        /// SetButtonBackImage walks this list to highlight the clicked one.
        /// </summary>
        public List<Button> mButtons = new List<Button>();
        /// <summary>
        /// Normal toolbar images, appended in the same order as the buttons are added to panel1.
        /// GridViewClick reads them by that position.
        /// </summary>
        public List<Image> mButtonImage = new List<Image>();
        public MyControl SearchObj;
        public Talsanix.Model.DynamicModel DyncModel;
        /// <summary>
        /// Detail button whose pane is open in the bottom half of splitContainer2, or null when
        /// that pane is collapsed. Clicking the same button again closes it.
        /// </summary>
        public ToolButton mBottomButton;
        /// <summary>
        /// Detail button whose pane is open in the right half of splitContainer1, or null when
        /// collapsed.
        /// </summary>
        public ToolButton mRightButton;
        /// <summary>
        /// Grayscale copies kept at the same positions as mButtonImage. They are shown when a
        /// button's condition evaluates to false.
        /// </summary>
        public List<Image> mButtonGrayImage = new List<Image>();
        /// <summary>
        /// Text of each Planstdt value in the order of first appearance. Entry mPage - 1 is the day
        /// InitControl filters on.
        /// </summary>
        public List<string> Timegroup = new List<string>();

        public FrmMain()
        {
            this.InitializeComponent();
            // Caps the form at the primary screen's working area, so the maximized borderless
            // window leaves the taskbar visible.
            base.MaximumSize = new Size(Screen.PrimaryScreen.WorkingArea.Width, Screen.PrimaryScreen.WorkingArea.Height);
            // Cell clicks are wired here. Focus changes are wired only at the end of OnLoad, so
            // both paths end in GridViewClick.
            this.gcMain.GridView.RowCellClick += new RowCellClickEventHandler(this.OnRowCellClick);
        }

        /// <summary>
        /// Fills the machine drop-down (pMenu) with the machines of the current workshop. Picking
        /// one goes to OnCommonItemClick.
        /// </summary>
        private void InitializeOper()
        {
            DataTable cJTable = MainImpl.MesGetCJ();

            // Looks up the workshop whose mc equals the logged-in WorkCJ and takes its dm code
            // from the first match. The machine list is fetched by that code.
            DataRow[] dataRows = cJTable.Select(string.Format("mc = '{0}'", ERPInfo.Instance.WorkCJ));
            DataTable jTTable = MainImpl.MesGetJT(dataRows[0]["dm"] + "");
            foreach (DataRow dr in jTTable.Rows)
            {
                BarButtonItem item = new BarButtonItem();
                item.Caption = dr["mc"] + "";
                // The whole machine row is kept in Tag, so OnCommonItemClick can read its mc name
                // back.
                item.Tag = dr;
                item.ItemClick += new ItemClickEventHandler(this.OnCommonItemClick);
                this.pMenu.AddItem(item);
            }
        }

        /// <summary>
        /// Callback passed to the gcMain right-click menus. It runs after a menu action and re-runs
        /// the last search through SearchObj. Unlike SearchLastGrid, it does not restore the
        /// previously focused row.
        /// </summary>
        protected void OnGridViewRightCallBack(object sender, EventArgs e)
        {
            this.SearchObj.SearchLastGrid();
            this.mSourceTable = GridExtend.DataSourceTable(this.gcMain.GridControl);
            // An empty result returns before grouping, because CopyToDataTable on an empty
            // sequence throws. In that case mPage, the day list and the labels keep their old
            // values.
            if (mSourceTable.Rows.Count == 0)
                return;

            if (SystemInfo.Instance.MesMainType == 1)
            {
                // Groups rows by Planstdt and keeps the first row of each group. LINQ to Objects
                // returns groups in order of first appearance, so rows dated A, B, A, C give three
                // rows: A, B, C.
                this.groups = (from r in this.mSourceTable.AsEnumerable()
                               group r by r["Planstdt"] into g
                               select g.OrderBy<DataRow, object>(r => r["Planstdt"]).First<DataRow>()).CopyToDataTable<DataRow>();

                this.Timegroup.Clear();
                foreach (DataRow dr in groups.Rows)
                {
                    this.Timegroup.Add(dr["Planstdt"] + "");
                }
                // mPage is left unchanged here; InitControl brings it back within the new day count.
                this.mMaxPage = Timegroup.Count;
            }
            // Re-slices the fresh mSourceTable, so the page or day shown reflects the new data.
            this.InitControl();
        }

        /// <summary>
        /// Reads the screen settings and builds the whole UI. A blank menu code closes the form
        /// after a message. A module whose FormKey is empty leaves the grids and toolbars unbuilt.
        /// </summary>
        public void InitializeControl()
        {
            this.lblDayName.Text = ERPInfo.Instance.WorkCJ + " " + ERPInfo.Instance.WorkJT + " " + ERPInfo.Instance.WorkBZ + " ";
            string table = "P_SystemTab";
            string colnm = "PPMenuCode";
            string defvalue = "VARCHAR(50)";
            // Checks P_SystemTab for the three columns the queries below read, passing the SQL
            // type of each.
            BaseImpl.HasExistsColumn(table, colnm, defvalue);
            BaseImpl.HasExistsColumn(table, "PPGridRowSize", "INT");
            BaseImpl.HasExistsColumn(table, "PPTitle", "VARCHAR(100)");
            // The logged-in WorkModid takes precedence. PPMenuCode from P_SystemTab is used only
            // when WorkModid is null or empty.
            mMenuCode = string.IsNullOrEmpty(ERPInfo.Instance.WorkModid) ? BaseImpl.GetResult("select PPMenuCode from P_SystemTab") + "" : ERPInfo.Instance.WorkModid;
            this.lblTitle.Text = BaseImpl.GetResult("select PPTitle from P_SystemTab") + "";
            string page = BaseImpl.GetResult("select PPGridRowSize from P_SystemTab") + "";
            if (!string.IsNullOrEmpty(page))
            {
                // A non-numeric PPGridRowSize makes Convert.ToInt32 throw. The exception reaches
                // OnLoad's catch, and the rest of the setup is skipped.
                mPageSize = Convert.ToInt32(page);
            }
            if (!string.IsNullOrEmpty(mMenuCode))
            {
                this.ModelObj = new ModuleModel(MainImpl.GetSystemdllTab(this.mMenuCode));
                if (ModelObj != null && !string.IsNullOrEmpty(ModelObj.FormKey))
                {
                    ModelObj.ParmaryKey = BaseImpl.GetBasePrimaryKey(mMenuCode);
                    // DyncModel must exist before InitializeModule and the later builders, because
                    // each passes it to SetGridRightMenus.
                    this.DyncModel = new Talsanix.Model.DynamicModel(new string[] { this.ModelObj.MenuName, ERPInfo.Instance.UserId, ERPInfo.Instance.UserName, "1", mMenuCode });
                    this.gcMain.GridView.Appearance.Row.Font = this.mRowFont;
                    this.gcDetail.GridView.Appearance.Row.Font = this.mRowFont;
                    this.gcAttach.GridView.Appearance.Row.Font = this.mRowFont;
                    this.gcRight.GridView.Appearance.Row.Font = this.mRowFont;
                    // All four grids share a 40-pixel row and header height, set through one
                    // chained assignment.
                    this.gcMain.GridView.RowHeight = this.gcDetail.GridView.RowHeight = this.gcAttach.GridView.RowHeight = this.gcRight.GridView.RowHeight = 40;
                    this.gcMain.GridView.ColumnPanelRowHeight = this.gcDetail.GridView.ColumnPanelRowHeight = this.gcAttach.GridView.ColumnPanelRowHeight = this.gcRight.GridView.ColumnPanelRowHeight = 40;
                    // The order matters here. InitializeModule creates SearchObj and loads the
                    // first data. InitializeAttach needs ModelObj.MenuText. InitializeToolBar then
                    // adds the buttons that GridViewClick enables or disables.
                    this.InitializeModule();
                    this.InitializeAttach();

                    this.InitializeToolBar();

                    this.splitContainer2.SplitterWidth = 15;
                    this.splitContainer1.SplitterWidth = 15;
                    // Both side panes start collapsed. OnModuleClick opens them on demand.
                    this.splitContainer1.Panel2Collapsed = true;
                    this.splitContainer2.Panel2Collapsed = true;

                }
            }
            else
            {
                MessageUtil.Show("检测到P_SystemTab表中PPMenuCode未设置模块编号,请先设置后在运行系统.");
                this.Close();
            }
        }

        /// <summary>
        /// Sets up search and the main grid for the module, then runs the first search.
        /// </summary>
        public void InitializeModule()
        {
            // Query fields come from the module's CondKey. When there are none, the search panel
            // (panelControl14) is hidden, but MyControl is still created below.
            DataTable dataTable = BaseModuleImpl.GetCustomQueryFields(this.ModelObj.CondKey);
            DataTable gridColumns = BaseModuleImpl.GetBaseGridColumns(mMenuCode);
            if (dataTable == null || dataTable.Rows.Count == 0)
            {
                this.panelControl14.Visible = false;
            }
            this.SearchObj = new MyControl(this.ModelObj.MenuSql, this.gcMain, null, null, null);
            // InitSearchControl returns the height its fields need, and panel2 is sized to fit it.
            this.panel2.Height = this.SearchObj.InitSearchControl(dataTable, this.panelControl14, null);
            this.gcMain.SetReadOnlyColumns(gridColumns, GridCustomColumnStruct.BaseMainGridView + ModelObj.FormKey, this.mColumnFont, DefaultBoolean.False);
            this.gcMain.SetGridRowColors(BaseModuleImpl.GetBaseGridRowColors(mMenuCode));
            // Right-click menus on gcMain get OnGridViewRightCallBack, so their actions refresh
            // the grid. The bottom, right and attach grids get menus without a callback.
            GridExtend.SetGridRightMenus(this.gcMain, BaseModuleImpl.GetBaseGridRightMenus(mMenuCode, ModuleType.SelneLixTable), this.DyncModel, new EventHandler(OnGridViewRightCallBack));
            this.SearchLastGrid();
        }

        /// <summary>
        /// Re-runs the current search and re-slices the result into the current page or day. It
        /// then puts focus back on the row handle that was focused before, which the timer, the
        /// refresh button and refreshing toolbar menus depend on.
        /// </summary>
        public void SearchLastGrid()
        {
            // Captured before SearchGrid replaces the data source. Afterwards the handle refers to
            // the same position in the new slice, not necessarily to the same record.
            int focusedRowHandle = this.gcMain.GridView.FocusedRowHandle;
            this.SearchObj.SearchGrid(true);
            this.mSourceTable = GridExtend.DataSourceTable(this.gcMain.GridControl);
            // On an empty result the method returns before focus is restored, and gcMain keeps
            // whatever SearchGrid bound to it.
            if (mSourceTable.Rows.Count == 0)
                return;

            if (SystemInfo.Instance.MesMainType == 1)
            {
                this.groups = (from r in this.mSourceTable.AsEnumerable()
                               group r by r["Planstdt"] into g
                               select g.OrderBy<DataRow, object>(r => r["Planstdt"]).First<DataRow>()).CopyToDataTable<DataRow>();

                this.Timegroup.Clear();
                foreach (DataRow dr in groups.Rows)
                {
                    this.Timegroup.Add(dr["Planstdt"] + "");
                }
                // In page mode mMaxPage is left here and computed by InitControl from the row
                // count instead.
                this.mMaxPage = Timegroup.Count;
            }
            this.InitControl();
            GridExtend.SelectRowHandler(this.gcMain.GridView, focusedRowHandle);
        }

        /// <summary>
        /// Lays out one 90×90 ToolButton per toolbar menu row, followed by one per detail-page row.
        /// Buttons flow left to right and wrap onto new rows, and panelControl2 grows to fit.
        /// </summary>
        public void InitializeToolBar()
        {
            int left = 3;
            int up = 0;
            int width = 90;
            int height = 90;
            int top = 2;
            string path = string.Empty;
            this.panel1.Controls.Clear();

            DataTable mainMenusTable = BaseModuleImpl.GetBaseGridRightMenus(mMenuCode, ModuleType.SelneLixToolBar);
            DataTable detailPagesTable = BaseModuleImpl.GetBaseDetailPages(mMenuCode);
            int count = mainMenusTable.Rows.Count + detailPagesTable.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                // The first button sits at x = left (3). Each next one moves by width + left,
                // giving x = 3, 96, 189, ...
                up = up == 0 ? left : up + width + left;

                // Wraps when the button would overrun panel1. At a width of 1334, x = 1212 fits
                // (1212 + 93 = 1305) but x = 1305 does not (1398), so 14 buttons fit per row. Each
                // wrap adds 96 to top and sets panelControl2 to top + 96; the second row gives top
                // 98 and height 194.
                if (up + width + left > panel1.Width)
                {
                    up = left;
                    top = top + height + 6;
                    int totalH = top + height + 6;
                    this.panelControl2.Height = totalH;
                }

                // Indices below the menu count come from mainMenusTable. The rest index
                // detailPagesTable at i minus that count, so menus always come before detail
                // pages.
                if (i < mainMenusTable.Rows.Count)
                {
                    DataRow dr = mainMenusTable.Rows[i];
                    GridRightMenuModel menu = new GridRightMenuModel(dr);
                    // path is declared outside the loop. When the DefailtImage column is missing
                    // it keeps the previous button's path, and when empty it points to no existing
                    // file, so the embedded default image is used.
                    if (mainMenusTable.Columns.Contains("DefailtImage"))
                        path = PubUtil.MesItemImage + dr["DefailtImage"];
                    ToolButton button = new ToolButton();
                    button.Name = menu.MenuId + "";
                    button.SetTitle(menu.MenuName);
                    button.SetImage(File.Exists(path) ? Image.FromFile(path) : Resources.机台设置);
                    button.Size = new Size(width, height);
                    button.Location = new Point(up, top);
                    // The Tag type is how OnModuleClick and GridViewClick tell a menu button
                    // (GridRightMenuModel) from a detail-page button (GridDetailModel).
                    button.Tag = menu;
                    button.OnClick += new EventHandler(this.OnModuleClick);

                    // The image list entry is added in the same step as the control, so
                    // mButtonImage[i] matches the i-th control in panel1. The file is read again
                    // for the normal and grayscale copies.
                    mButtonImage.Add(File.Exists(path) ? Image.FromFile(path) : Resources.机台设置);
                    mButtonGrayImage.Add(GrayImage(File.Exists(path) ? Image.FromFile(path) : Resources.机台设置));
                    this.panel1.Controls.Add(button);
                }
                else
                {
                    DataRow dr = detailPagesTable.Rows[i - mainMenusTable.Rows.Count];
                    GridDetailModel detail = new GridDetailModel(dr);
                    if (detailPagesTable.Columns.Contains("DefailtImage"))
                        path = PubUtil.MesItemImage + dr["DefailtImage"];
                    ToolButton button = new ToolButton();
                    button.Name = detail.Id + "";
                    button.SetTitle(detail.DetailName);
                    button.SetImage(File.Exists(path) ? Image.FromFile(path) : Resources.机台设置);
                    button.Size = new Size(width, height);
                    button.Location = new Point(up, top);
                    button.Tag = detail;
                    button.OnClick += new EventHandler(this.OnModuleClick);

                    mButtonImage.Add(File.Exists(path) ? Image.FromFile(path) : Resources.机台设置);
                    mButtonGrayImage.Add(GrayImage(File.Exists(path) ? Image.FromFile(path) : Resources.机台设置));
                    this.panel1.Controls.Add(button);
                }
            }
        }

        /// <summary>
        /// Builds the vertical attach strip on the right. The first button returns to the main
        /// module, and each further one shows a related module in gcAttach. The strip is hidden
        /// when the module has no attach rows.
        /// </summary>
        public void InitializeAttach()
        {
            int width = 80;
            int height = 120;
            int step = 1;

            this.panelControl4.Controls.Clear();
            DataTable baseAttach = BaseModuleImpl.GetBaseAttach(mMenuCode);
            if (baseAttach.Rows.Count > 0)
            {
                this.panelControl4.Visible = true;
                Button btnMain = new Button();
                // Named after mMenuCode, so OnAttachClick can recognize it as the button that
                // shows the main view again. It starts highlighted with right_bg.
                btnMain.Name = mMenuCode;
                btnMain.Text = HorTextToVer(ModelObj.MenuText);
                btnMain.Size = new System.Drawing.Size(width, height);
                btnMain.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                btnMain.FlatAppearance.BorderColor = System.Drawing.Color.White;
                btnMain.FlatAppearance.BorderSize = 0;
                btnMain.BackgroundImage = global::Talsanix.ProductPlatform.Properties.Resources.right_bg;
                btnMain.Font = new Font("微软雅黑", 15f, FontStyle.Bold);
                btnMain.BackgroundImageLayout = ImageLayout.Stretch;
                btnMain.Click += new EventHandler(this.OnAttachClick);
                this.panelControl4.Controls.Add(btnMain);
                this.mButtons.Add(btnMain);
                for (int i = 0; i < baseAttach.Rows.Count; i++)
                {
                    DataRow dr = baseAttach.Rows[i];
                    Button button = new Button();
                    button.Name = dr["id"] + "";
                    button.Text = HorTextToVer(dr["AttachName"] + "");
                    button.Size = new System.Drawing.Size(width, height);
                    button.FlatAppearance.BorderColor = System.Drawing.Color.White;
                    button.FlatAppearance.BorderSize = 0;
                    button.BackColor = System.Drawing.Color.White;
                    button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                    button.BackgroundImageLayout = ImageLayout.Stretch;
                    button.Font = new Font("微软雅黑", 15f, FontStyle.Bold);
                    // Both branches give (i + 1) × (height + step), which places attach row i
                    // below the main button at y = 0. For example, i = 0 gives 121 and i = 2 gives
                    // 363.
                    button.Location = new Point(0, i == 0 ? height + step : i * (height + step) + height + step);
                    button.Click += new EventHandler(this.OnAttachClick);
                    button.Tag = dr;
                    this.panelControl4.Controls.Add(button);
                    mButtons.Add(button);
                }
            }
            else
            {
                this.panelControl4.Visible = false;
            }
        }

        /// <summary>
        /// Binds the current slice of mSourceTable to gcMain and updates label1. It does nothing
        /// when there is no data.
        /// </summary>
        public void InitControl()
        {
            if (mSourceTable == null || mSourceTable.Rows.Count == 0)
                return;

            if (SystemInfo.Instance.MesMainType == 1)
            {
                // Day mode shows only the rows whose Planstdt matches the text of the current day
                // entry. mPage is 1-based; past the last day it is set back to it.
                if (mPage > Timegroup.Count)
                    mPage = Timegroup.Count;
                this.gcMain.GridControl.DataSource = this.mSourceTable.Select(string.Format("Planstdt='{0}'", Timegroup[mPage - 1])).CopyToDataTable<DataRow>();
                this.label1.Text = "第" + mPage + "天，共" + mMaxPage + "天";
                this.button2.Text = "上一天";
                this.button3.Text = "下一天";
            }
            else
            {
                // Page mode clamps mPage when it starts past the data. With 25 rows, page size 10
                // and mPage 4: (4 − 1) × 10 = 30 ≥ 25, so mPage becomes (25 + 9) / 10 = 3.
                if ((mPage - 1) * mPageSize >= mSourceTable.Rows.Count)
                    mPage = (mSourceTable.Rows.Count + mPageSize - 1) / mPageSize;
                // Skips the earlier pages and takes one page of rows. Page 3 of 25 rows at size 10
                // shows rows 20 to 24.
                this.gcMain.GridControl.DataSource = (from r in mSourceTable.Rows.Cast<DataRow>()
                                                      .Skip((mPage - 1) * mPageSize).Take(mPageSize) select r).CopyToDataTable<DataRow>();

                // Ceiling division: 25 / 10 = 2, plus 1 for the remainder 5, gives 3 pages. An
                // exact multiple adds nothing.
                mMaxPage = Convert.ToInt32(mSourceTable.Rows.Count / mPageSize) + ((mSourceTable.Rows.Count % mPageSize) > 0 ? 1 : 0);

                this.label1.Text = "第" + mPage + "页，共" + mMaxPage + "页";
            }
        }

        /// <summary>
        /// Highlights the attach button whose Name matches the clicked one and resets every other
        /// button in mButtons to a plain white background.
        /// </summary>
        public void SetButtonBackImage(Button button)
        {
            foreach (Button b in mButtons)
            {
                if (b.Name == button.Name)
                {
                    b.BackgroundImage = Resources.right_bg;
                    b.BackgroundImageLayout = ImageLayout.Stretch;
                    b.BackColor = Color.Transparent;
                }
                else
                {
                    b.BackgroundImage = null;
                    b.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Turns text into a vertical label by putting a CRLF after each character, so "AB" becomes
        /// "A\r\nB\r\n". An empty string returns an empty string.
        /// </summary>
        public string HorTextToVer(string text)
        {
            string result = string.Empty;
            for (int i = 0; i < text.Length; i++)
            {
                result = result + text.Substring(i, 1) + "\r\n";
            }
            return result;
        }

        /// <summary>
        /// Switches the current machine (WorkJT) to the picked item's mc name and restarts the main
        /// screen through Program.ReStartMain, so the whole form is rebuilt for that machine.
        /// </summary>
        protected void OnCommonItemClick(object sender, ItemClickEventArgs e)
        {
            DataRow dr = e.Item.Tag as DataRow;
            Talsanix.Model.ERPInfo.Instance.WorkJT = dr["mc"] + "";
            Program.ReStartMain(true);
        }

        /// <summary>
        /// Fills the header labels, builds the machine menu and the module UI, and starts the
        /// auto-refresh timer. Any exception is shown in a message, and the wait form is hidden in
        /// every case.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            try
            {
                WaitForm.ShowForm(null);
                this.lblDate.Text = DateTime.Now.ToString("yyyy-MM-dd");
                this.lblUserName.Text = ERPInfo.Instance.UserName;
                // Placeholder shift text. InitializeControl overwrites lblDayName with the
                // workshop, machine and shift names.
                this.lblDayName.Text = "白班";
                this.label2.Text = SystemInfo.Instance.ClientName;
                this.InitializeOper();
                this.InitializeControl();
                if (SystemInfo.Instance.IntervalEnable)
                {
                    // Interval is in minutes. A value of 3 gives 180000 ms, and a value of 0 or
                    // below falls back to 5 minutes.
                    this.timer1.Interval = (60000 * ((SystemInfo.Instance.Interval > 0) ? SystemInfo.Instance.Interval : 5));
                    this.timer1.Start();
                }
                // Attached last, so focus changes during the first load do not run GridViewClick.
                // If setup throws before this line, focus changes never refresh the detail panes.
                this.gcMain.GridView.FocusedRowChanged += new FocusedRowChangedEventHandler(this.OnRowFocusedRowChanged);
            }
            catch (Exception exception)
            {
                MessageUtil.Show(exception);
            }
            finally
            {
                WaitForm.HideForm();
            }
        }

        /// <summary>
        /// Handles every toolbar button. A menu button runs its action on the focused row. A detail
        /// button toggles its bottom or right pane, loading data for that row. Nothing happens
        /// without a focused row.
        /// </summary>
        private void OnModuleClick(object sender, EventArgs e)
        {
            this.isInit = false;
            DataRow focusedDataRow = this.gcMain.GridView.GetFocusedDataRow();
            if (focusedDataRow == null)
            {
                MessageUtil.Show(ResourceKeys.SelectRowIsNull);
            }
            else
            {
                try
                {
                    WaitForm.ShowForm(null);
                    ToolButton button = sender as ToolButton;
                    if (button != null)
                    {
                        if (button.Tag is GridRightMenuModel)
                        {

                            DataRow selectRow = this.gcMain.GridView.GetFocusedDataRow();
                            GridRightMenuModel model = button.Tag as GridRightMenuModel;
                            BaseRightMenu menu = new BaseRightMenu();
                            menu.Model = this.DyncModel;
                            // The grid is re-searched only when the action reports success and the
                            // menu is marked Refresh.
                            if (menu.ExecRightMenu(model, new DataRow[] { selectRow }) && model.Refresh)
                            {
                                SearchLastGrid();
                            }
                        }
                        else
                        {
                            GridDetailModel m = button.Tag as GridDetailModel;

                            // IsRightVisible picks which pane the detail uses: the right grid
                            // (gcRight) or the bottom grid (gcDetail).
                            if (m.IsRightVisible)
                            {
                                // Clicking a different button loads its pane. Clicking the button
                                // that is already open collapses the pane and clears the tracker.
                                if (mRightButton != button)
                                {
                                    if (!string.IsNullOrEmpty(m.UnionModule))
                                    {
                                        ModuleModel model = new ModuleModel(MainImpl.GetSystemdllTab(m.UnionModule));

                                        DataTable gridColumns = BaseModuleImpl.GetBaseGridColumns(m.UnionModule);
                                        this.gcRight.GridView.Columns.Clear();
                                        this.gcRight.SetReadOnlyColumns(gridColumns, "", this.mColumnFont, DefaultBoolean.False);
                                        GridExtend.SetGridRightMenus(this.gcRight, BaseModuleImpl.GetBaseGridRightMenus(m.UnionModule, ModuleType.SelneLixTable), this.DyncModel);
                                        // Filters the related module's query by its UnionValue
                                        // column equal to the focused row's primary key. Quotes in
                                        // the key are doubled, so O'Neil becomes O''Neil inside
                                        // the literal.
                                        this.gcRight.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceWhereCond(model.MenuSql) + string.Format(" and {0}='{1}'", m.UnionValue, (focusedDataRow[ModelObj.ParmaryKey] + "").Replace("'", "''")));

                                        this.splitContainer1.Panel2Collapsed = false;
                                        mRightButton = button;
                                        // The last saved splitter distance, written by
                                        // splitContainer1_SizeChanged, is reapplied when present.
                                        string splitewidth = IniHelper.Read("mes123456_width");
                                        if (!string.IsNullOrEmpty(splitewidth))
                                        {
                                            this.splitContainer1.SplitterDistance = Convert.ToInt32(splitewidth);
                                        }

                                    }
                                }
                                else
                                {
                                    this.splitContainer1.Panel2Collapsed = true;
                                    mRightButton = null;
                                }
                            }
                            else
                            {
                                if (mBottomButton != button)
                                {
                                    this.gcDetail.GridView.Columns.Clear();
                                    if (!string.IsNullOrEmpty(m.UnionModule))
                                    {
                                        ModuleModel model = new ModuleModel(MainImpl.GetSystemdllTab(m.UnionModule));
                                        DataTable gridColumns = BaseModuleImpl.GetBaseGridColumns(m.UnionModule);
                                        this.gcDetail.SetReadOnlyColumns(gridColumns, "", this.mColumnFont, DefaultBoolean.False);
                                        GridExtend.SetGridRightMenus(this.gcDetail, BaseModuleImpl.GetBaseGridRightMenus(m.UnionModule, ModuleType.SelneLixTable), this.DyncModel);
                                        this.gcDetail.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceWhereCond(model.MenuSql) + string.Format(" and {0}='{1}'", m.UnionValue, (focusedDataRow[ModelObj.ParmaryKey] + "").Replace("'", "''")));
                                    }
                                    else
                                    {
                                        // Without a related module the bottom pane is a report
                                        // detail. Its columns come from the detail page's Id, and
                                        // DetailSql is filled with values from the focused row.
                                        DataTable columnTable = ReportImpl.GetReportDetailColumns(mMenuCode, m.Id + "");
                                        this.gcDetail.SetReadOnlyColumns(columnTable, GridCustomColumnStruct.BaseMainGridView + this.ModelObj.FormKey, this.mColumnFont, DefaultBoolean.False);
                                        GridExtend.SetGridRightMenus(this.gcDetail, BaseModuleImpl.GetBaseGridRightMenus(ModelObj.FormKey, ModuleType.SelneLixTable), this.DyncModel);
                                        this.gcDetail.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(focusedDataRow, ReplaceHelper.ReplaceWhereCond(m.DetailSql)));
                                    }
                                    this.splitContainer2.Panel2Collapsed = false;
                                    mBottomButton = button;
                                    // The last saved height is written by
                                    // splitContainer2_SplitterMoved.
                                    string spliteH = IniHelper.Read("mes123456_height");
                                    if (!string.IsNullOrEmpty(spliteH))
                                    {
                                        this.splitContainer2.SplitterDistance = Convert.ToInt32(spliteH);
                                    }
                                }
                                else
                                {
                                    this.splitContainer2.Panel2Collapsed = true;
                                    mBottomButton = null;
                                }
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    MessageUtil.Show(exception);
                }
                finally
                {
                    WaitForm.HideForm();
                }
            }
        }

        /// <summary>
        /// Handles the attach strip. The main button shows the main view (panelControl12). Any
        /// other button loads its related module's full query into gcAttach and shows that grid
        /// instead.
        /// </summary>
        private void OnAttachClick(object sender, EventArgs e)
        {
            this.isInit = false;
            Button button = sender as Button;
            if (button != null)
            {
                this.SetButtonBackImage(button);
                if (button.Name == mMenuCode)
                {
                    this.panelControl12.Visible = true;
                    this.panelControl11.Visible = false;
                }
                else
                {
                    try
                    {
                        WaitForm.ShowForm(null);
                        DataRow dr = button.Tag as DataRow;
                        // Curly braces are removed from the configured module id and value, and
                        // both must be non-blank to continue.
                        string modId = (dr["unionModule"] + "").Replace("{", "").Replace("}", "");
                        string modKey = (dr["unionValue"] + "").Replace("{", "").Replace("}", "");
                        if (string.IsNullOrEmpty(modId.Trim()))
                        {
                            MessageUtil.Show("关联模块未配置.");
                            // This return sits inside the try, so the finally still hides the wait
                            // form.
                            return;
                        }

                        if (string.IsNullOrEmpty(modKey.Trim()))
                        {
                            MessageUtil.Show("关联值未配置.");
                            return;
                        }
                        ModuleModel model = new ModuleModel(MainImpl.GetSystemdllTab(modId));
                        DataTable gridColumns = BaseModuleImpl.GetBaseGridColumns(modId);
                        this.gcAttach.SetReadOnlyColumns(gridColumns, "", this.mColumnFont, DefaultBoolean.False);
                        GridExtend.SetGridRightMenus(this.gcAttach, BaseModuleImpl.GetBaseGridRightMenus(modId, ModuleType.SelneLixTable), this.DyncModel);
                        this.gcAttach.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceWhereCond(model.MenuSql));

                        this.panelControl11.Visible = true;
                        this.panelControl12.Visible = false;
                    }
                    catch (Exception exception)
                    {
                        MessageUtil.Show(exception);
                    }
                    finally
                    {
                        WaitForm.HideForm();
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new grayscale bitmap of the same size. The caller owns it.
        /// </summary>
        private Bitmap GrayImage(Image originalImage)
        {
            ImageAttributes imageAttributes = new ImageAttributes();
            float[][] newColorMatrix = new float[5][];
            // The matrix rows set each output channel to 0.299 R + 0.587 G + 0.114 B, the BT.601
            // luma weights, and keep alpha. Pure red (255, 0, 0) becomes gray 76.
            newColorMatrix[0] = new float[] { 0.299f, 0.299f, 0.299f, 0f, 0f };
            newColorMatrix[1] = new float[] { 0.587f, 0.587f, 0.587f, 0f, 0f };
            newColorMatrix[2] = new float[] { 0.114f, 0.114f, 0.114f, 0f, 0f };
            newColorMatrix[3] = new float[] { 0f, 0f, 0f, 1, 0f };
            newColorMatrix[4] = new float[] { 0f, 0f, 0f, 0f, 1 };
            ColorMatrix colorMatrix = new ColorMatrix(newColorMatrix);
            imageAttributes.SetColorMatrix(colorMatrix, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
            Bitmap bitmap = new Bitmap(originalImage.Width, originalImage.Height);
            Graphics g = Graphics.FromImage(bitmap);
            try
            {
                g.DrawImage(originalImage,

                new Rectangle(0, 0, originalImage.Width, originalImage.Height), 0, 0, originalImage.Width, originalImage.Height,

                GraphicsUnit.Pixel, imageAttributes);
            }
            finally
            {
                if (g != null) g.Dispose();
            }
            return bitmap;
        }

        private void OnRowFocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            this.GridViewClick();
        }

        private void OnRowCellClick(object sender, RowCellClickEventArgs e)
        {
            this.GridViewClick();
        }

        /// <summary>
        /// Runs on every focus change or cell click in gcMain. It enables or disables toolbar
        /// buttons for the focused row, then reloads the open right and bottom panes for that row.
        /// </summary>
        public void GridViewClick()
        {
            DataRow focusedRow = this.gcMain.GridView.GetFocusedDataRow();
            int i = 0;
            // i counts every control in panel1, so it stays aligned with mButtonImage and
            // mButtonGrayImage, which were filled in the same order.
            foreach (ToolButton button in panel1.Controls)
            {
                GridRightMenuModel model = button.Tag as GridRightMenuModel;
                // Detail-page buttons carry a GridDetailModel, not a menu: they have no rights to test.
                if (model == null) { i++; continue; }
                // A PrivilegeOper longer than one character is treated as a list of "name,"
                // entries. A user missing from it gets the button disabled, and the icon is not
                // swapped to gray.
                if (model.PrivilegeOper.Length > 1 && !model.PrivilegeOper.Contains(ERPInfo.Instance.UserName + ","))
                {
                    button.Enabled = false;
                }
                else if (!string.IsNullOrWhiteSpace(model.MenuCond))
                {
                    try
                    {
                        // MenuCond has the focused row's values substituted and is then evaluated.
                        // The result both enables the button and picks its color or gray image.
                        string expCond = ReplaceHelper.ReplaceRowParam(focusedRow, model.MenuCond);
                        button.Enabled = ReplaceHelper.EvalCond(expCond);
                        button.SetImage(button.Enabled ? mButtonImage[i] : mButtonGrayImage[i]);
                    }
                    catch (Exception)
                    {
                    }
                }
                i++;
            }

            // The open right pane is reloaded for the newly focused row using the same union
            // filter as OnModuleClick. The right-click menus set there are kept.
            if (mRightButton != null && focusedRow != null)
            {
                GridDetailModel m = mRightButton.Tag as GridDetailModel;
                if (!string.IsNullOrEmpty(m.UnionModule))
                {
                    ModuleModel model = new ModuleModel(MainImpl.GetSystemdllTab(m.UnionModule));

                    DataTable gridColumns = BaseModuleImpl.GetBaseGridColumns(m.UnionModule);
                    this.gcRight.GridView.Columns.Clear();
                    this.gcRight.SetReadOnlyColumns(gridColumns, "", this.mColumnFont, DefaultBoolean.False);
                    this.gcRight.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceWhereCond(model.MenuSql) + string.Format(" and {0}='{1}'", m.UnionValue, (focusedRow[ModelObj.ParmaryKey] + "").Replace("'", "''")));
                }
            }

            if (mBottomButton != null && focusedRow != null)
            {
                GridDetailModel m = mBottomButton.Tag as GridDetailModel;
                // Columns are cleared before either branch rebuilds them, because the bottom pane
                // can switch between a related module and a report detail.
                this.gcDetail.GridView.Columns.Clear();
                if (!string.IsNullOrEmpty(m.UnionModule))
                {
                    ModuleModel model = new ModuleModel(MainImpl.GetSystemdllTab(m.UnionModule));

                    DataTable gridColumns = BaseModuleImpl.GetBaseGridColumns(m.UnionModule);
                    this.gcDetail.SetReadOnlyColumns(gridColumns, "", this.mColumnFont, DefaultBoolean.False);
                    this.gcDetail.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceWhereCond(model.MenuSql) + string.Format(" and {0}='{1}'", m.UnionValue, (focusedRow[ModelObj.ParmaryKey] + "").Replace("'", "''")));
                }
                else
                {
                    DataTable dataTable = ReportImpl.GetReportDetailColumns(mMenuCode, m.Id + "");
                    this.gcDetail.SetReadOnlyColumns(dataTable, GridCustomColumnStruct.BaseMainGridView + ModelObj.FormKey, this.mColumnFont, DefaultBoolean.False);
                    this.gcDetail.GridControl.DataSource = BaseImpl.GetDataTableResult(ReplaceHelper.ReplaceRowParam(focusedRow, ReplaceHelper.ReplaceWhereCond(m.DetailSql)));
                }
            }
        }

        /// <summary>
        /// First page or day. mPage is reset to 1 and the slice re-bound; nothing happens when
        /// already there.
        /// </summary>
        private void simpleButton22_Click(object sender, EventArgs e)
        {
            if (mPage == 1)
                return;
            mPage = 1;
            this.InitControl();
        }

        /// <summary>
        /// Previous page or day; stops at 1.
        /// </summary>
        private void simpleButton23_Click(object sender, EventArgs e)
        {
            if (mPage > 1)
            {
                mPage--;
                this.InitControl();
            }
        }

        /// <summary>
        /// Next page or day; stops at mMaxPage.
        /// </summary>
        private void simpleButton24_Click(object sender, EventArgs e)
        {
            if (mPage < mMaxPage)
            {
                mPage++;
                this.InitControl();
            }
        }

        /// <summary>
        /// Last page or day. Jumps to mMaxPage.
        /// </summary>
        private void simpleButton25_Click(object sender, EventArgs e)
        {
            if (mPage == mMaxPage)
                return;
            mPage = mMaxPage;
            this.InitControl();
        }

        /// <summary>
        /// Refresh button: same path as the timer. Re-searches and restores the focused row.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            this.SearchLastGrid();
        }

        /// <summary>
        /// Exit button: closes this form.
        /// </summary>
        private void simpleButton3_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void splitContainer1_SplitterMoved(object sender, SplitterEventArgs e)
        {
        }

        /// <summary>
        /// Saves the bottom pane's height to the ini file after the first user click. A distance of
        /// exactly 271 is not saved.
        /// </summary>
        private void splitContainer2_SplitterMoved(object sender, SplitterEventArgs e)
        {
            if (!isInit && this.splitContainer2.SplitterDistance != 271)
                IniHelper.Write("mes123456_height", splitContainer2.SplitterDistance + "");
        }

        /// <summary>
        /// Saves splitContainer1's splitter distance whenever the container is resized after the
        /// first user click. OnModuleClick restores it.
        /// </summary>
        private void splitContainer1_SizeChanged(object sender, EventArgs e)
        {
            if (!isInit)
                IniHelper.Write("mes123456_width", splitContainer1.SplitterDistance + "");
        }

        /// <summary>
        /// Processes pending window messages before the re-search, then refreshes the grid on the
        /// interval set in OnLoad.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            Application.DoEvents();
            this.SearchLastGrid();
        }

        private void button8_Click(object sender, EventArgs e)
        {
            // Opens the help page for the module, using the module code held in DyncModel and the
            // menu text.
            WebBrowserUtil.StartWebBrowser(DyncModel.ModuleCode, this.ModelObj.MenuText);
        }

        private void btnZX_Click(object sender, EventArgs e)
        {
            // Logging out starts SelneLix.exe from the current directory and then closes this
            // screen.
            System.Diagnostics.Process.Start("SelneLix.exe");
            this.Close();
        }

        private IContainer components = null;

        /// <summary>
        /// Disposes the designer component container along with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The header panelControl1 sits on top, and panelControl9 fills the rest.
        /// panelControl9 holds the right attach strip (panelControl4), the attach grid
        /// (panelControl11) and the main view (panelControl12). The main view has the toolbar
        /// (panelControl2) on top, the pager (panelControl13) at the bottom, and splitContainer1 in
        /// between. Its left side holds the search panel above splitContainer2 (gcMain over
        /// gcDetail), and its right side holds gcRight. The timer's 1000 ms interval is replaced in
        /// OnLoad before it starts.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FrmMain));
            this.xtraTabPage2 = new XtraTabPage();
            this.xtraTabPage3 = new XtraTabPage();
            this.xtraTabPage4 = new XtraTabPage();
            this.xtraTabPage5 = new XtraTabPage();
            this.xtraTabPage6 = new XtraTabPage();
            this.panelControl9 = new PanelControl();
            this.panelControl12 = new PanelControl();
            this.panelControl10 = new PanelControl();
            this.panelControl3 = new PanelControl();
            this.panelControl5 = new PanelControl();
            this.splitContainer1 = new SplitContainer();
            this.panelControl15 = new PanelControl();
            this.splitContainer2 = new SplitContainer();
            this.gcMain = new GridControlEx();
            this.gcDetail = new GridControlEx();
            this.panel2 = new Panel();
            this.panelControl14 = new PanelControl();
            this.gcRight = new GridControlEx();
            this.panelControl13 = new PanelControl();
            this.dpbTools = new DropDownButton();
            this.pMenu = new PopupMenu();
            this.barManager1 = new BarManager();
            this.barDockControl1 = new BarDockControl();
            this.barDockControl2 = new BarDockControl();
            this.barDockControl3 = new BarDockControl();
            this.barDockControl5 = new BarDockControl();
            this.btnZX = new Button();
            this.button8 = new Button();
            this.button6 = new Button();
            this.button5 = new Button();
            this.button4 = new Button();
            this.button3 = new Button();
            this.button2 = new Button();
            this.label1 = new Label();
            this.button1 = new Button();
            this.panelControl2 = new PanelControl();
            this.panel1 = new Panel();
            this.toolButton2 = new ToolButton();
            this.toolButton3 = new ToolButton();
            this.toolButton1 = new ToolButton();
            this.panelControl11 = new PanelControl();
            this.gcAttach = new GridControlEx();
            this.panelControl4 = new PanelControl();
            this.button7 = new Button();
            this.panelControl1 = new PanelControl();
            this.panelControl8 = new PanelControl();
            this.lblTitle = new Label();
            this.panelControl7 = new PanelControl();
            this.label5 = new Label();
            this.panelControl6 = new PanelControl();
            this.label2 = new Label();
            this.lblDate = new Label();
            this.lblUserName = new Label();
            this.lblDayName = new Label();
            this.xtraTabPage1 = new XtraTabPage();
            this.timer1 = new System.Windows.Forms.Timer();
            ((ISupportInitialize)(this.panelControl9)).BeginInit();
            this.panelControl9.SuspendLayout();
            ((ISupportInitialize)(this.panelControl12)).BeginInit();
            this.panelControl12.SuspendLayout();
            ((ISupportInitialize)(this.panelControl10)).BeginInit();
            this.panelControl10.SuspendLayout();
            ((ISupportInitialize)(this.panelControl3)).BeginInit();
            this.panelControl3.SuspendLayout();
            ((ISupportInitialize)(this.panelControl5)).BeginInit();
            this.panelControl5.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl15)).BeginInit();
            this.panelControl15.SuspendLayout();
            ((ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.panel2.SuspendLayout();
            ((ISupportInitialize)(this.panelControl14)).BeginInit();
            ((ISupportInitialize)(this.panelControl13)).BeginInit();
            this.panelControl13.SuspendLayout();
            ((ISupportInitialize)(this.pMenu)).BeginInit();
            ((ISupportInitialize)(this.barManager1)).BeginInit();
            ((ISupportInitialize)(this.panelControl2)).BeginInit();
            this.panelControl2.SuspendLayout();
            this.panel1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl11)).BeginInit();
            this.panelControl11.SuspendLayout();
            ((ISupportInitialize)(this.panelControl4)).BeginInit();
            this.panelControl4.SuspendLayout();
            ((ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            ((ISupportInitialize)(this.panelControl8)).BeginInit();
            this.panelControl8.SuspendLayout();
            ((ISupportInitialize)(this.panelControl7)).BeginInit();
            this.panelControl7.SuspendLayout();
            ((ISupportInitialize)(this.panelControl6)).BeginInit();
            this.panelControl6.SuspendLayout();
            this.SuspendLayout();
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(0, 0);
            this.xtraTabPage2.Text = "xtraTabPage2";
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(0, 0);
            this.xtraTabPage3.Text = "xtraTabPage3";
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(1244, 573);
            this.xtraTabPage4.Text = "xtraTabPage4";
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(0, 0);
            this.xtraTabPage5.Text = "xtraTabPage5";
            // 
            // xtraTabPage6
            // 
            this.xtraTabPage6.Name = "xtraTabPage6";
            this.xtraTabPage6.Size = new System.Drawing.Size(0, 0);
            this.xtraTabPage6.Text = "xtraTabPage6";
            // 
            // panelControl9
            // 
            this.panelControl9.BorderStyle = BorderStyles.NoBorder;
            this.panelControl9.Controls.Add(this.panelControl12);
            this.panelControl9.Controls.Add(this.panelControl11);
            this.panelControl9.Controls.Add(this.panelControl4);
            this.panelControl9.Dock = DockStyle.Fill;
            this.panelControl9.Location = new System.Drawing.Point(0, 56);
            this.panelControl9.Name = "panelControl9";
            this.panelControl9.Size = new System.Drawing.Size(1386, 706);
            this.panelControl9.TabIndex = 8;
            // 
            // panelControl12
            // 
            this.panelControl12.BorderStyle = BorderStyles.NoBorder;
            this.panelControl12.Controls.Add(this.panelControl10);
            this.panelControl12.Controls.Add(this.panelControl13);
            this.panelControl12.Controls.Add(this.panelControl2);
            this.panelControl12.Dock = DockStyle.Fill;
            this.panelControl12.Location = new System.Drawing.Point(0, 0);
            this.panelControl12.Name = "panelControl12";
            this.panelControl12.Size = new System.Drawing.Size(1334, 706);
            this.panelControl12.TabIndex = 10;
            // 
            // panelControl10
            // 
            this.panelControl10.BorderStyle = BorderStyles.NoBorder;
            this.panelControl10.Controls.Add(this.panelControl3);
            this.panelControl10.Dock = DockStyle.Fill;
            this.panelControl10.Location = new System.Drawing.Point(0, 100);
            this.panelControl10.Name = "panelControl10";
            this.panelControl10.Size = new System.Drawing.Size(1334, 546);
            this.panelControl10.TabIndex = 9;
            // 
            // panelControl3
            // 
            this.panelControl3.Controls.Add(this.panelControl5);
            this.panelControl3.Dock = DockStyle.Fill;
            this.panelControl3.Location = new System.Drawing.Point(0, 0);
            this.panelControl3.Name = "panelControl3";
            this.panelControl3.Size = new System.Drawing.Size(1334, 546);
            this.panelControl3.TabIndex = 2;
            // 
            // panelControl5
            // 
            this.panelControl5.BorderStyle = BorderStyles.NoBorder;
            this.panelControl5.Controls.Add(this.splitContainer1);
            this.panelControl5.Dock = DockStyle.Fill;
            this.panelControl5.Location = new System.Drawing.Point(2, 2);
            this.panelControl5.Name = "panelControl5";
            this.panelControl5.Size = new System.Drawing.Size(1330, 542);
            this.panelControl5.TabIndex = 4;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.panelControl15);
            this.splitContainer1.Panel1.Controls.Add(this.panel2);
            this.splitContainer1.Panel2.Controls.Add(this.gcRight);
            this.splitContainer1.Size = new System.Drawing.Size(1330, 542);
            this.splitContainer1.SplitterDistance = 1234;
            this.splitContainer1.SplitterWidth = 20;
            this.splitContainer1.TabIndex = 2;
            this.splitContainer1.SplitterMoved += new SplitterEventHandler(this.splitContainer1_SplitterMoved);
            this.splitContainer1.SizeChanged += new EventHandler(this.splitContainer1_SizeChanged);
            // 
            // panelControl15
            // 
            this.panelControl15.BorderStyle = BorderStyles.NoBorder;
            this.panelControl15.Controls.Add(this.splitContainer2);
            this.panelControl15.Dock = DockStyle.Fill;
            this.panelControl15.Location = new System.Drawing.Point(0, 41);
            this.panelControl15.Name = "panelControl15";
            this.panelControl15.Size = new System.Drawing.Size(1234, 501);
            this.panelControl15.TabIndex = 7;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer2.Panel1.Controls.Add(this.gcMain);
            this.splitContainer2.Panel1MinSize = 0;
            this.splitContainer2.Panel2.Controls.Add(this.gcDetail);
            this.splitContainer2.Panel2MinSize = 0;
            this.splitContainer2.Size = new System.Drawing.Size(1234, 501);
            this.splitContainer2.SplitterDistance = 240;
            this.splitContainer2.SplitterWidth = 20;
            this.splitContainer2.SplitterMoved += new SplitterEventHandler(this.splitContainer2_SplitterMoved);
            this.splitContainer2.TabIndex = 3;
            // 
            // gcMain
            // 
            this.gcMain.AdapterObj = null;
            this.gcMain.Dock = DockStyle.Fill;
            this.gcMain.Location = new System.Drawing.Point(0, 0);
            this.gcMain.Name = "gcMain";
            this.gcMain.Size = new System.Drawing.Size(1234, 240);
            this.gcMain.TabIndex = 1;
            // 
            // gcDetail
            // 
            this.gcDetail.AdapterObj = null;
            this.gcDetail.Dock = DockStyle.Fill;
            this.gcDetail.Location = new System.Drawing.Point(0, 0);
            this.gcDetail.Name = "gcDetail";
            this.gcDetail.Size = new System.Drawing.Size(1234, 241);
            this.gcDetail.TabIndex = 2;
            // 
            // panel2
            // 
            this.panel2.BackgroundImage = global::Talsanix.ProductPlatform.Properties.Resources._111;
            this.panel2.Controls.Add(this.panelControl14);
            this.panel2.Dock = DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(1234, 41);
            this.panel2.TabIndex = 6;
            // 
            // panelControl14
            // 
            this.panelControl14.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.panelControl14.Appearance.Options.UseBackColor = true;
            this.panelControl14.BorderStyle = BorderStyles.NoBorder;
            this.panelControl14.ContentImage = global::Talsanix.ProductPlatform.Properties.Resources._111;
            this.panelControl14.Dock = DockStyle.Fill;
            this.panelControl14.Location = new System.Drawing.Point(0, 0);
            this.panelControl14.LookAndFeel.Style = LookAndFeelStyle.UltraFlat;
            this.panelControl14.Name = "panelControl14";
            this.panelControl14.Size = new System.Drawing.Size(1234, 41);
            this.panelControl14.TabIndex = 5;
            // 
            // gcRight
            // 
            this.gcRight.AdapterObj = null;
            this.gcRight.Dock = DockStyle.Fill;
            this.gcRight.Location = new System.Drawing.Point(0, 0);
            this.gcRight.Name = "gcRight";
            this.gcRight.Size = new System.Drawing.Size(76, 542);
            this.gcRight.TabIndex = 2;
            // 
            // panelControl13
            // 
            this.panelControl13.Appearance.BackColor = System.Drawing.Color.White;
            this.panelControl13.Appearance.Options.UseBackColor = true;
            this.panelControl13.BorderStyle = BorderStyles.NoBorder;
            this.panelControl13.Controls.Add(this.dpbTools);
            this.panelControl13.Controls.Add(this.btnZX);
            this.panelControl13.Controls.Add(this.button8);
            this.panelControl13.Controls.Add(this.button6);
            this.panelControl13.Controls.Add(this.button5);
            this.panelControl13.Controls.Add(this.button4);
            this.panelControl13.Controls.Add(this.button3);
            this.panelControl13.Controls.Add(this.button2);
            this.panelControl13.Controls.Add(this.label1);
            this.panelControl13.Controls.Add(this.button1);
            this.panelControl13.Dock = DockStyle.Bottom;
            this.panelControl13.Location = new System.Drawing.Point(0, 646);
            this.panelControl13.Name = "panelControl13";
            this.panelControl13.Size = new System.Drawing.Size(1334, 60);
            this.panelControl13.TabIndex = 7;
            // 
            // dpbTools
            // 
            this.dpbTools.AllowFocus = false;
            this.dpbTools.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.dpbTools.Appearance.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.dpbTools.Appearance.Font = new Font("微软雅黑", 20f);
            this.dpbTools.Appearance.Options.UseBackColor = true;
            this.dpbTools.Appearance.Options.UseFont = true;
            this.dpbTools.ButtonStyle = BorderStyles.Flat;
            this.dpbTools.DropDownArrowStyle = DropDownArrowStyle.Hide;
            this.dpbTools.DropDownControl = this.pMenu;
            this.dpbTools.Location = new System.Drawing.Point(924, 5);
            this.dpbTools.Name = "dpbTools";
            this.dpbTools.Size = new System.Drawing.Size(146, 51);
            this.dpbTools.TabIndex = 47;
            this.dpbTools.Text = "机台切换";
            // 
            // pMenu
            // 
            this.pMenu.Manager = this.barManager1;
            this.pMenu.Name = "pMenu";
            // 
            // barManager1
            // 
            this.barManager1.DockControls.Add(this.barDockControl1);
            this.barManager1.DockControls.Add(this.barDockControl2);
            this.barManager1.DockControls.Add(this.barDockControl3);
            this.barManager1.DockControls.Add(this.barDockControl5);
            this.barManager1.Form = this;
            this.barManager1.MaxItemId = 0;
            // 
            // barDockControl1
            // 
            this.barDockControl1.CausesValidation = false;
            this.barDockControl1.Dock = DockStyle.Top;
            this.barDockControl1.Location = new System.Drawing.Point(0, 0);
            this.barDockControl1.Size = new System.Drawing.Size(1386, 0);
            // 
            // barDockControl2
            // 
            this.barDockControl2.CausesValidation = false;
            this.barDockControl2.Dock = DockStyle.Bottom;
            this.barDockControl2.Location = new System.Drawing.Point(0, 762);
            this.barDockControl2.Size = new System.Drawing.Size(1386, 0);
            // 
            // barDockControl3
            // 
            this.barDockControl3.CausesValidation = false;
            this.barDockControl3.Dock = DockStyle.Left;
            this.barDockControl3.Location = new System.Drawing.Point(0, 0);
            this.barDockControl3.Size = new System.Drawing.Size(0, 762);
            // 
            // barDockControl5
            // 
            this.barDockControl5.CausesValidation = false;
            this.barDockControl5.Dock = DockStyle.Right;
            this.barDockControl5.Location = new System.Drawing.Point(1386, 0);
            this.barDockControl5.Size = new System.Drawing.Size(0, 762);
            // 
            // btnZX
            // 
            this.btnZX.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.btnZX.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.btnZX.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.btnZX.FlatAppearance.BorderSize = 0;
            this.btnZX.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnZX.Font = new Font("微软雅黑", 20f);
            this.btnZX.Location = new System.Drawing.Point(1076, 6);
            this.btnZX.Name = "btnZX";
            this.btnZX.Size = new System.Drawing.Size(118, 50);
            this.btnZX.TabIndex = 46;
            this.btnZX.Text = "注销";
            this.btnZX.UseVisualStyleBackColor = false;
            this.btnZX.Click += new EventHandler(this.btnZX_Click);
            // 
            // button8
            // 
            this.button8.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button8.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button8.FlatAppearance.BorderSize = 0;
            this.button8.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button8.Font = new Font("微软雅黑", 20f);
            this.button8.Location = new System.Drawing.Point(854, 5);
            this.button8.Name = "button8";
            this.button8.Size = new System.Drawing.Size(141, 50);
            this.button8.TabIndex = 45;
            this.button8.Text = "帮助文档";
            this.button8.UseVisualStyleBackColor = false;
            this.button8.Click += new EventHandler(this.button8_Click);
            // 
            // button6
            // 
            this.button6.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.button6.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button6.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button6.FlatAppearance.BorderSize = 0;
            this.button6.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button6.Font = new Font("微软雅黑", 20f);
            this.button6.Location = new System.Drawing.Point(1200, 5);
            this.button6.Name = "button6";
            this.button6.Size = new System.Drawing.Size(129, 50);
            this.button6.TabIndex = 44;
            this.button6.Text = "退出";
            this.button6.UseVisualStyleBackColor = false;
            this.button6.Click += new EventHandler(this.simpleButton3_Click);
            // 
            // button5
            // 
            this.button5.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button5.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button5.FlatAppearance.BorderSize = 0;
            this.button5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button5.Font = new Font("微软雅黑", 20f);
            this.button5.Location = new System.Drawing.Point(736, 5);
            this.button5.Name = "button5";
            this.button5.Size = new System.Drawing.Size(115, 50);
            this.button5.TabIndex = 43;
            this.button5.Text = "刷新";
            this.button5.UseVisualStyleBackColor = false;
            this.button5.Click += new EventHandler(this.simpleButton2_Click);
            // 
            // button4
            // 
            this.button4.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button4.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button4.FlatAppearance.BorderSize = 0;
            this.button4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button4.Font = new Font("微软雅黑", 20f);
            this.button4.Location = new System.Drawing.Point(618, 5);
            this.button4.Name = "button4";
            this.button4.Size = new System.Drawing.Size(115, 50);
            this.button4.TabIndex = 42;
            this.button4.Text = "末页";
            this.button4.UseVisualStyleBackColor = false;
            this.button4.Click += new EventHandler(this.simpleButton25_Click);
            // 
            // button3
            // 
            this.button3.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button3.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button3.FlatAppearance.BorderSize = 0;
            this.button3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button3.Font = new Font("微软雅黑", 20f);
            this.button3.Location = new System.Drawing.Point(500, 5);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(115, 50);
            this.button3.TabIndex = 41;
            this.button3.Text = "下一页";
            this.button3.UseVisualStyleBackColor = false;
            this.button3.Click += new EventHandler(this.simpleButton24_Click);
            // 
            // button2
            // 
            this.button2.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button2.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button2.FlatAppearance.BorderSize = 0;
            this.button2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button2.Font = new Font("微软雅黑", 20f);
            this.button2.Location = new System.Drawing.Point(382, 5);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(115, 50);
            this.button2.TabIndex = 40;
            this.button2.Text = "上一页";
            this.button2.UseVisualStyleBackColor = false;
            this.button2.Click += new EventHandler(this.simpleButton23_Click);
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.White;
            this.label1.Dock = DockStyle.Left;
            this.label1.Font = new Font("宋体", 24f);
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(0, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(258, 60);
            this.label1.TabIndex = 39;
            this.label1.Text = "第1页，共20页";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button1.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(180, 227, 249);
            this.button1.FlatAppearance.BorderSize = 0;
            this.button1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button1.Font = new Font("微软雅黑", 20f);
            this.button1.Location = new System.Drawing.Point(264, 5);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(115, 50);
            this.button1.TabIndex = 11;
            this.button1.Text = "首页";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new EventHandler(this.simpleButton22_Click);
            // 
            // panelControl2
            // 
            this.panelControl2.BorderStyle = BorderStyles.NoBorder;
            this.panelControl2.Controls.Add(this.panel1);
            this.panelControl2.Dock = DockStyle.Top;
            this.panelControl2.Location = new System.Drawing.Point(0, 0);
            this.panelControl2.Name = "panelControl2";
            this.panelControl2.Size = new System.Drawing.Size(1334, 100);
            this.panelControl2.TabIndex = 5;
            // 
            // panel1
            // 
            this.panel1.BackgroundImage = global::Talsanix.ProductPlatform.Properties.Resources._111;
            this.panel1.BackgroundImageLayout = ImageLayout.Stretch;
            this.panel1.Controls.Add(this.toolButton2);
            this.panel1.Controls.Add(this.toolButton3);
            this.panel1.Controls.Add(this.toolButton1);
            this.panel1.Dock = DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1334, 100);
            this.panel1.TabIndex = 11;
            // 
            // toolButton2
            // 
            this.toolButton2.BackColor = System.Drawing.Color.Transparent;
            this.toolButton2.Location = new System.Drawing.Point(102, 4);
            this.toolButton2.Name = "toolButton2";
            this.toolButton2.Size = new System.Drawing.Size(90, 90);
            this.toolButton2.TabIndex = 9;
            // 
            // toolButton3
            // 
            this.toolButton3.BackColor = System.Drawing.Color.Transparent;
            this.toolButton3.Location = new System.Drawing.Point(198, 4);
            this.toolButton3.Name = "toolButton3";
            this.toolButton3.Size = new System.Drawing.Size(90, 90);
            this.toolButton3.TabIndex = 10;
            // 
            // toolButton1
            // 
            this.toolButton1.BackColor = System.Drawing.Color.Transparent;
            this.toolButton1.Location = new System.Drawing.Point(6, 4);
            this.toolButton1.Name = "toolButton1";
            this.toolButton1.Size = new System.Drawing.Size(90, 90);
            this.toolButton1.TabIndex = 8;
            // 
            // panelControl11
            // 
            this.panelControl11.BorderStyle = BorderStyles.NoBorder;
            this.panelControl11.Controls.Add(this.gcAttach);
            this.panelControl11.Dock = DockStyle.Fill;
            this.panelControl11.Location = new System.Drawing.Point(0, 0);
            this.panelControl11.Name = "panelControl11";
            this.panelControl11.Size = new System.Drawing.Size(1334, 706);
            this.panelControl11.TabIndex = 9;
            // 
            // gcAttach
            // 
            this.gcAttach.AdapterObj = null;
            this.gcAttach.Dock = DockStyle.Fill;
            this.gcAttach.Location = new System.Drawing.Point(0, 0);
            this.gcAttach.Name = "gcAttach";
            this.gcAttach.Size = new System.Drawing.Size(1334, 706);
            this.gcAttach.TabIndex = 2;
            // 
            // panelControl4
            // 
            this.panelControl4.BorderStyle = BorderStyles.NoBorder;
            this.panelControl4.Controls.Add(this.button7);
            this.panelControl4.Dock = DockStyle.Right;
            this.panelControl4.Location = new System.Drawing.Point(1334, 0);
            this.panelControl4.Name = "panelControl4";
            this.panelControl4.Size = new System.Drawing.Size(52, 706);
            this.panelControl4.TabIndex = 4;
            // 
            // button7
            // 
            this.button7.BackColor = System.Drawing.Color.Transparent;
            this.button7.BackgroundImage = global::Talsanix.ProductPlatform.Properties.Resources.right_bg;
            this.button7.BackgroundImageLayout = ImageLayout.Stretch;
            this.button7.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.button7.FlatAppearance.BorderSize = 0;
            this.button7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.button7.Font = new Font("微软雅黑", 15f, FontStyle.Bold);
            this.button7.Location = new System.Drawing.Point(0, 0);
            this.button7.Name = "button7";
            this.button7.Size = new System.Drawing.Size(80, 124);
            this.button7.TabIndex = 45;
            this.button7.Text = "退";
            this.button7.UseVisualStyleBackColor = false;
            // 
            // panelControl1
            // 
            this.panelControl1.Appearance.BackColor = System.Drawing.Color.FromArgb(66, 185, 239);
            this.panelControl1.Appearance.Options.UseBackColor = true;
            this.panelControl1.Controls.Add(this.panelControl8);
            this.panelControl1.Controls.Add(this.panelControl7);
            this.panelControl1.Controls.Add(this.panelControl6);
            this.panelControl1.Dock = DockStyle.Top;
            this.panelControl1.Location = new System.Drawing.Point(0, 0);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(1386, 56);
            this.panelControl1.TabIndex = 0;
            // 
            // panelControl8
            // 
            this.panelControl8.BorderStyle = BorderStyles.NoBorder;
            this.panelControl8.Controls.Add(this.lblTitle);
            this.panelControl8.Dock = DockStyle.Fill;
            this.panelControl8.Location = new System.Drawing.Point(917, 2);
            this.panelControl8.Name = "panelControl8";
            this.panelControl8.Size = new System.Drawing.Size(117, 52);
            this.panelControl8.TabIndex = 7;
            // 
            // lblTitle
            // 
            this.lblTitle.Dock = DockStyle.Fill;
            this.lblTitle.Font = new Font("宋体", 24f, FontStyle.Bold);
            this.lblTitle.ForeColor = System.Drawing.Color.White;
            this.lblTitle.Location = new System.Drawing.Point(0, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(117, 52);
            this.lblTitle.TabIndex = 3;
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // panelControl7
            // 
            this.panelControl7.BorderStyle = BorderStyles.NoBorder;
            this.panelControl7.Controls.Add(this.label5);
            this.panelControl7.Dock = DockStyle.Right;
            this.panelControl7.Location = new System.Drawing.Point(1034, 2);
            this.panelControl7.Name = "panelControl7";
            this.panelControl7.Size = new System.Drawing.Size(350, 52);
            this.panelControl7.TabIndex = 6;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new Font("宋体", 14f, FontStyle.Bold);
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(184, 23);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(157, 19);
            this.label5.TabIndex = 4;
            this.label5.Text = "版本：v2.0.0.0";
            // 
            // panelControl6
            // 
            this.panelControl6.BorderStyle = BorderStyles.NoBorder;
            this.panelControl6.Controls.Add(this.label2);
            this.panelControl6.Controls.Add(this.lblDate);
            this.panelControl6.Controls.Add(this.lblUserName);
            this.panelControl6.Controls.Add(this.lblDayName);
            this.panelControl6.Dock = DockStyle.Left;
            this.panelControl6.Location = new System.Drawing.Point(2, 2);
            this.panelControl6.Name = "panelControl6";
            this.panelControl6.Size = new System.Drawing.Size(915, 52);
            this.panelControl6.TabIndex = 5;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new Font("宋体", 20f, FontStyle.Bold);
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(10, 12);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(124, 27);
            this.label2.TabIndex = 11;
            this.label2.Text = "客户名称";
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new Font("宋体", 20f, FontStyle.Bold);
            this.lblDate.ForeColor = System.Drawing.Color.White;
            this.lblDate.Location = new System.Drawing.Point(252, 12);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(162, 27);
            this.lblDate.TabIndex = 0;
            this.lblDate.Text = "2018-11-07";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new Font("宋体", 20f, FontStyle.Bold);
            this.lblUserName.ForeColor = System.Drawing.Color.White;
            this.lblUserName.Location = new System.Drawing.Point(410, 12);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(96, 27);
            this.lblUserName.TabIndex = 1;
            this.lblUserName.Text = "管理员";
            // 
            // lblDayName
            // 
            this.lblDayName.AutoSize = true;
            this.lblDayName.Font = new Font("宋体", 20f, FontStyle.Bold);
            this.lblDayName.ForeColor = System.Drawing.Color.White;
            this.lblDayName.Location = new System.Drawing.Point(509, 12);
            this.lblDayName.Name = "lblDayName";
            this.lblDayName.Size = new System.Drawing.Size(68, 27);
            this.lblDayName.TabIndex = 2;
            this.lblDayName.Text = "白班";
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Image = ((Image)(resources.GetObject("xtraTabPage1.Image")));
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(1149, 596);
            this.xtraTabPage1.Text = "工资设置";
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new EventHandler(this.timer1_Tick);
            // 
            // FrmMain
            // 
            this.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.Appearance.Options.UseBackColor = true;
            this.Appearance.Options.UseFont = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 12f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1386, 762);
            this.Controls.Add(this.panelControl9);
            this.Controls.Add(this.panelControl1);
            this.Controls.Add(this.barDockControl3);
            this.Controls.Add(this.barDockControl5);
            this.Controls.Add(this.barDockControl2);
            this.Controls.Add(this.barDockControl1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FrmMain";
            this.Text = "生产平台";
            this.WindowState = FormWindowState.Maximized;
            this.Load += new EventHandler(this.OnLoad);
            ((ISupportInitialize)(this.panelControl9)).EndInit();
            this.panelControl9.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl12)).EndInit();
            this.panelControl12.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl10)).EndInit();
            this.panelControl10.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl3)).EndInit();
            this.panelControl3.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl5)).EndInit();
            this.panelControl5.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl15)).EndInit();
            this.panelControl15.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl14)).EndInit();
            ((ISupportInitialize)(this.panelControl13)).EndInit();
            this.panelControl13.ResumeLayout(false);
            ((ISupportInitialize)(this.pMenu)).EndInit();
            ((ISupportInitialize)(this.barManager1)).EndInit();
            ((ISupportInitialize)(this.panelControl2)).EndInit();
            this.panelControl2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl11)).EndInit();
            this.panelControl11.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl4)).EndInit();
            this.panelControl4.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl8)).EndInit();
            this.panelControl8.ResumeLayout(false);
            ((ISupportInitialize)(this.panelControl7)).EndInit();
            this.panelControl7.ResumeLayout(false);
            this.panelControl7.PerformLayout();
            ((ISupportInitialize)(this.panelControl6)).EndInit();
            this.panelControl6.ResumeLayout(false);
            this.panelControl6.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private PanelControl panelControl1;
        private Label label5;
        private Label lblTitle;
        private Label lblDayName;
        private Label lblUserName;
        private Label lblDate;
        private XtraTabPage xtraTabPage1;
        private XtraTabPage xtraTabPage2;
        private XtraTabPage xtraTabPage3;
        private XtraTabPage xtraTabPage4;
        private XtraTabPage xtraTabPage5;
        private XtraTabPage xtraTabPage6;
        private PanelControl panelControl8;
        private PanelControl panelControl7;
        private PanelControl panelControl6;
        private PanelControl panelControl9;
        private PanelControl panelControl2;
        private PanelControl panelControl4;
        private PanelControl panelControl12;
        private PanelControl panelControl10;
        private PanelControl panelControl3;
        private PanelControl panelControl5;
        /// <summary>
        /// Vertical split between the main area and the right detail grid. Its Panel2 is collapsed
        /// unless a right-side detail button is open.
        /// </summary>
        private SplitContainer splitContainer1;
        private GridControlEx gcRight;
        private PanelControl panelControl11;
        private GridControlEx gcAttach;
        private PanelControl panelControl13;
        private ToolButton toolButton1;
        private ToolButton toolButton3;
        private ToolButton toolButton2;
        private Button button1;
        private Button button6;
        private Button button5;
        private Button button4;
        private Button button3;
        private Button button2;
        private Button button7;
        /// <summary>
        /// Host for the generated toolbar buttons. GridViewClick casts each child to ToolButton,
        /// and InitializeToolBar clears the designer's placeholder buttons first.
        /// </summary>
        private Panel panel1;
        private Label label2;
        /// <summary>
        /// Auto-refresh timer. It is started only when SystemInfo.IntervalEnable is set.
        /// </summary>
        private System.Windows.Forms.Timer timer1;
        private Button button8;
        private Button btnZX;
        private DropDownButton dpbTools;
        /// <summary>
        /// Drop-down menu of the current workshop's machines, opened by dpbTools and filled by
        /// InitializeOper.
        /// </summary>
        private PopupMenu pMenu;
        private BarManager barManager1;
        private BarDockControl barDockControl1;
        private BarDockControl barDockControl2;
        private BarDockControl barDockControl3;
        private BarDockControl barDockControl5;
        /// <summary>
        /// Pager text showing the current and total page or day, written by InitControl.
        /// </summary>
        private Label label1;
        private PanelControl panelControl15;
        /// <summary>
        /// Horizontal split with gcMain above gcDetail. Its Panel2 is collapsed unless a bottom
        /// detail button is open.
        /// </summary>
        private SplitContainer splitContainer2;
        /// <summary>
        /// Main grid. It holds only the current page or day slice, while the full result stays in
        /// mSourceTable.
        /// </summary>
        private GridControlEx gcMain;
        private GridControlEx gcDetail;
        private Panel panel2;
        private PanelControl panelControl14;
    }
}
