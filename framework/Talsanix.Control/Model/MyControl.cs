/*
 * Builds either an entry panel or a search bar from a table of field configuration rows, and keeps
 * one editor per field in a case-insensitive map that every other member works through.
 * InitControl or InitSearchControl first clears that state, turns the rows into ControlModel
 * objects, lays out and registers the editors, fills default values and takes a snapshot of the
 * values for VerifyUpdated. When a value changes, dependent combo lists are rebound and the
 * source-refresh event can be raised. Enter or the search button runs Search, which builds SQL
 * from the editors' text and reloads the grid. SaveBaseModuleData writes the saveable fields back
 * with an insert or an update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Talsanix.Business.Impl;
using Talsanix.Core;
using Talsanix.Data;
using Talsanix.Util;
using WinControl = System.Windows.Forms.Control;

namespace Talsanix.Control.Model
{
    /// <summary>
    /// 由模块的控件配置生成的查询栏/录入面板：生成控件、读写控件值、拼接查询条件、刷新表格、保存基础资料
    /// </summary>
    public class MyControl
    {
        #region 常量
        /// <summary>
        /// Vertical step between search bar rows and below group titles; it is also added to the
        /// last row's top when the search bar height is returned.
        /// </summary>
        private const int RowHeight = 26;
        private const int DefaultWidth = 200;
        private const int DefaultHeight = 22;
        /// <summary>
        /// Matches both {name} and {#name} and captures the name as group 1, so
        /// ReplaceParentControlValue treats the two forms the same; a match whose name has no
        /// editor is left as written.
        /// </summary>
        private static readonly Regex FieldParam = new Regex(@"\{#?(\w+)\}");
        #endregion

        #region 字段
        private readonly string _sql;
        private readonly GridControlEx _grid;
        private readonly TreeViewEx _tree;
        /// <summary>
        /// Keyed by field name, ignoring case, so FindControl and token replacement ignore case
        /// too; BuildModels already drops duplicate names, so one editor exists per name.
        /// </summary>
        private readonly Dictionary<string, BaseUserControl> _controls = new Dictionary<string, BaseUserControl>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// Snapshot of every editor's text that VerifyUpdated compares against; StoreValues
        /// replaces the whole dictionary instead of changing entries.
        /// </summary>
        private Dictionary<string, string> _storedValues = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        private WinControl _panel;
        /// <summary>
        /// Set by all three init paths; decides whether Enter inside an editor runs Search or
        /// raises the source-refresh event.
        /// </summary>
        private bool _isSearch;
        /// <summary>
        /// Only InitDefaultSearchControl fills _fixField and _fixText; when both exist,
        /// SetSearchSqlValue adds a prefix match on the column chosen in the combo box.
        /// </summary>
        private ComboBox _fixField;
        private TextBox _fixText;
        #endregion

        #region 构造
        public MyControl() : this(null, null, null, null, null) { }

        public MyControl(string sql) : this(sql, null, null, null, null) { }

        public MyControl(string sql, GridControlEx grid) : this(sql, grid, null, null, null) { }

        public MyControl(string sql, GridControlEx grid, TreeViewEx tree) : this(sql, grid, tree, null, null) { }

        public MyControl(string sql, GridControlEx grid, object detailGrid, object parentControl) : this(sql, grid, null, detailGrid, parentControl) { }

        /// <summary>
        /// Every other constructor lands here and passes null for what it omits. The grid gets a
        /// reference back to this instance, and CanExecControl starts true, so linkage between
        /// editors is active until a caller turns it off.
        /// </summary>
        public MyControl(string sql, GridControlEx grid, TreeViewEx tree, object detailGrid, object parentControl)
        {
            _sql = sql;
            _grid = grid;
            _tree = tree;
            DetailGridObj = detailGrid;
            ParentObj = parentControl;
            CanExecControl = true;
            ControlModels = new List<ControlModel>();
            if (_grid != null) _grid.ParentControl = this;
        }
        #endregion

        #region 属性
        /// <summary>查询按钮</summary>
        public SimpleButton ButtonObj { get; private set; }
        /// <summary>控件值改变时是否执行联动(刷新下拉、刷新单据来源)</summary>
        public bool CanExecControl { get; set; }
        /// <summary>控件模型</summary>
        public List<ControlModel> ControlModels { get; private set; }
        public int ModuleId { get; set; }
        /// <summary>模块附加参数，替换 SQL 中的 {p1}…{p10}</summary>
        public string[] OtherParams { get; set; }
        /// <summary>左侧树的键字段(查询时按选中节点过滤)</summary>
        public string ParentKeyField { get; set; }
        public string ParentUnionField { get; set; }
        /// <summary>当前记录主键值</summary>
        public object PrimaryValue { get; set; }
        /// <summary>刷新后保持焦点行</summary>
        public bool RememberRow { get; set; }
        /// <summary>附加条件(以 " and " 开头)</summary>
        public string WhereCond { get; set; }
        /// <summary>表格中的数据行数(查询后)</summary>
        public int GridRowCount
        {
            // Returns 0 when no grid was given, so callers need no null check.
            get { return _grid == null ? 0 : _grid.DataRowCount(); }
        }

        /// <summary>刷新单据来源的控件字段(最近一次触发刷新的控件，默认为第一个配置了刷新来源的控件)</summary>
        public string RefreshControl
        {
            get
            {
                // The control that most recently triggered a refresh wins; before any trigger this
                // falls back to the first model in ControlModels order with RefreshSource set, or
                // null when there is none.
                if (!string.IsNullOrEmpty(_refreshControl)) return _refreshControl;
                ControlModel model = ControlModels.FirstOrDefault(m => m.RefreshSource);
                return model == null ? null : model.FieldName;
            }
        }
        private string _refreshControl;

        /// <summary>附加的明细表格与父对象(构造参数)</summary>
        public object DetailGridObj { get; private set; }
        public object ParentObj { get; private set; }
        #endregion

        #region 事件
        /// <summary>控件及下拉数据源绑定完成(异步，在界面消息循环中触发)</summary>
        public event EventHandler OnDataSourceBindCallBack;
        /// <summary>查询前</summary>
        public event EventHandler<SearchArgs> OnSearchBeforeCallBack;
        /// <summary>查询后</summary>
        public event EventHandler OnSearchAfterCallBack;
        /// <summary>刷新单据来源(配置了刷新来源的控件回车或值改变)</summary>
        public event KeyEventHandler OnSourceRefrshCallBack;
        #endregion

        #region 生成录入面板
        public int InitControl(DataTable fields, WinControl panel)
        {
            return InitControl(fields, panel, null);
        }

        /// <summary>
        /// 按控件布局生成录入控件，返回内容高度
        /// </summary>
        public int InitControl(DataTable fields, WinControl panel, DataTable groups)
        {
            // Clearing first makes a repeated call rebuild the maps and ControlModels from
            // scratch; a null field table or panel then returns height 0 with everything empty.
            _isSearch = false;
            _panel = panel;
            ClearControls();
            if (fields == null || panel == null) return 0;
            List<ControlModel> models = BuildModels(fields);
            // One model with a positive Left or Top is enough to switch the whole panel to
            // absolute placement, where models left at 0,0 stay at the top-left corner; otherwise
            // the grouped three-column flow is used.
            bool absolute = models.Any(m => m.Left > 0 || m.Top > 0);
            int bottom = 0;
            panel.SuspendLayout();
            try
            {
                if (absolute)
                {
                    foreach (ControlModel model in models)
                    {
                        BaseUserControl control = CreateControl(model);
                        control.Location = new Point(model.Left, model.Top);
                        AddControl(panel, control, model);
                        bottom = Math.Max(bottom, control.Bottom);
                    }
                }
                else
                {
                    bottom = FlowControls(panel, models, groups);
                }
            }
            finally
            {
                panel.ResumeLayout();
            }
            // Defaults come after every editor exists, and the snapshot after the defaults, so
            // filled-in defaults do not count as edits in VerifyUpdated; the bind callback is
            // posted last.
            ApplyDefaultValues();
            StoreValues();
            RaiseDataSourceBind();
            // Adds a 6 px margin below the lowest editor.
            return bottom + 6;
        }

        /// <summary>
        /// 无坐标时按分组、每行三列排列
        /// </summary>
        private int FlowControls(WinControl panel, List<ControlModel> models, DataTable groups)
        {
            int columns = 3;
            // Column width example: a 660 px panel gives (660 - 10) / 3 = 216; a 500 px panel
            // gives 163, which is raised to the 200 minimum; a panel with zero width is treated as
            // 660.
            int width = Math.Max(DefaultWidth, ((panel.Width > 0 ? panel.Width : 660) - 10) / columns);
            int y = 4;
            List<KeyValuePair<string, string>> groupList = new List<KeyValuePair<string, string>>();
            if (groups != null)
            {
                foreach (DataRow row in groups.Rows)
                {
                    groupList.Add(new KeyValuePair<string, string>(ConfigRow.Str(row, "groupid"), ConfigRow.Str(row, "groupname")));
                }
            }
            List<string> known = groupList.Select(g => g.Key).ToList();
            List<KeyValuePair<string, List<ControlModel>>> parts = new List<KeyValuePair<string, List<ControlModel>>>();
            // The untitled first part holds models with no group id or with a group id not listed
            // in groups; then one part per group follows, in the order of the groups table. Both
            // group-id comparisons are case-sensitive.
            parts.Add(new KeyValuePair<string, List<ControlModel>>("", models.Where(m => string.IsNullOrEmpty(m.GroupId) || !known.Contains(m.GroupId)).ToList()));
            foreach (KeyValuePair<string, string> group in groupList)
            {
                parts.Add(new KeyValuePair<string, List<ControlModel>>(group.Value, models.Where(m => m.GroupId == group.Key).ToList()));
            }
            foreach (KeyValuePair<string, List<ControlModel>> part in parts)
            {
                // A group with no fields gets no title and takes no space.
                if (part.Value.Count == 0) continue;
                if (!string.IsNullOrEmpty(part.Key))
                {
                    Label title = new Label();
                    title.Text = part.Key;
                    title.AutoSize = true;
                    title.Font = new Font(panel.Font, FontStyle.Bold);
                    title.Location = new Point(6, y + 2);
                    panel.Controls.Add(title);
                    y += RowHeight;
                }
                int col = 0;
                int rowBottom = y;
                foreach (ControlModel model in part.Value)
                {
                    BaseUserControl control = CreateControl(model);
                    // Only editors without a configured width are stretched to the column width,
                    // leaving a 6 px gap.
                    if (model.Width <= 0) control.Width = width - 6;
                    // With width 216, the third column (col 2) starts at x = 4 + 432 = 436.
                    control.Location = new Point(4 + col * width, y);
                    AddControl(panel, control, model);
                    rowBottom = Math.Max(rowBottom, control.Bottom);
                    col++;
                    if (col >= columns)
                    {
                        col = 0;
                        // The next row starts 4 px below the tallest editor in the row, so a 60 px
                        // memo pushes the whole next row down.
                        y = rowBottom + 4;
                    }
                }
                // Closes a partly filled last row, so the next group title starts below it rather
                // than on top of it.
                if (col > 0) y = rowBottom + 4;
            }
            return y;
        }
        #endregion

        #region 生成查询栏
        public int InitSearchControl(DataTable fields, WinControl panel)
        {
            return InitSearchControl(fields, panel, null);
        }

        /// <summary>
        /// 按自定义查询字段生成查询栏(控件 + 查询按钮)，返回查询栏高度
        /// </summary>
        public int InitSearchControl(DataTable fields, WinControl panel, object buttonParent)
        {
            _isSearch = true;
            _panel = panel;
            ClearControls();
            if (fields == null || panel == null) return 0;
            List<ControlModel> models = BuildModels(fields);
            // A panel 100 px wide or less is treated as 800 px for wrapping.
            int maxWidth = panel.Width > 100 ? panel.Width : 800;
            int x = 4, y = 4;
            panel.SuspendLayout();
            try
            {
                foreach (ControlModel model in models)
                {
                    // Search editors never save and are never required or read-only, whatever the
                    // configuration says; these changed models are the ones stored in
                    // ControlModels, so VerifyNull and the read-only flags see the changed values.
                    model.IsSave = false;
                    model.Required = false;
                    model.ReadOnly = false;
                    BaseUserControl control = CreateControl(model);
                    // Height is forced to 22 even for memo fields, so every search row lines up.
                    control.Width = model.Width > 0 ? model.Width : DefaultWidth;
                    control.Height = DefaultHeight;
                    // Wraps when the editor would reach into the last 90 px, keeping room for the
                    // button. Example: maxWidth 800, x = 614, width 200 gives 814 > 710, so it
                    // moves to the next row. The first editor in a row never wraps.
                    if (x > 4 && x + control.Width > maxWidth - 90)
                    {
                        x = 4;
                        y += RowHeight;
                    }
                    control.Location = new Point(x, y);
                    AddControl(panel, control, model);
                    x += control.Width + 6;
                }
                ButtonObj = new SimpleButton();
                ButtonObj.Text = "查询(&Q)";
                ButtonObj.Size = new Size(75, DefaultHeight + 2);
                // The button needs only its own 75 px before the right edge, not the 90 px
                // reserve.
                if (x > 4 && x + ButtonObj.Width > maxWidth)
                {
                    x = 4;
                    y += RowHeight;
                }
                // Raised 1 px so the 24 px button lines up with the 22 px editors.
                ButtonObj.Location = new Point(x, y - 1);
                ButtonObj.Click += OnSearchButtonClick;
                panel.Controls.Add(ButtonObj);
            }
            finally
            {
                panel.ResumeLayout();
            }
            ApplyDefaultValues();
            StoreValues();
            RaiseDataSourceBind();
            // Height is the last row's top plus one row plus 6 px.
            return y + RowHeight + 6;
        }

        /// <summary>
        /// 固定查询字段：在查询栏中找到字段下拉、关键字框和查询按钮并挂接查询
        /// </summary>
        public void InitDefaultSearchControl(DataTable fields, WinControl panel)
        {
            // Builds nothing and clears nothing; it hooks controls that already sit in the panel,
            // and the search still goes through SetSearchSqlValue.
            _isSearch = true;
            _panel = panel;
            if (panel == null) return;
            // Walks the tree depth-first, parent before children; the first ComboBox, first
            // TextBox and first SimpleButton found are used, and fields already set by an earlier
            // call are kept.
            foreach (WinControl control in AllControls(panel))
            {
                if (_fixField == null && control is ComboBox) _fixField = (ComboBox)control;
                else if (_fixText == null && control is TextBox) _fixText = (TextBox)control;
                else if (ButtonObj == null && control is SimpleButton) ButtonObj = (SimpleButton)control;
            }
            if (_fixField != null && _fixField.DataSource == null && fields != null)
            {
                // Column names are tried in the order written; a combo box that already has a data
                // source is left as it is.
                _fixField.DisplayMember = fields.Columns.Contains("fieldText") ? "fieldText" : fields.Columns.Contains("username1") ? "username1" : "username";
                _fixField.ValueMember = fields.Columns.Contains("fieldName") ? "fieldName" : "fieldname";
                _fixField.DataSource = fields;
            }
            if (_fixText != null) _fixText.KeyDown += OnSearchKeyDown;
            if (ButtonObj != null) ButtonObj.Click += OnSearchButtonClick;
        }

        /// <summary>
        /// Recursive iterator that yields each child and then all of its descendants, so controls
        /// nested in containers are reached.
        /// </summary>
        private static IEnumerable<WinControl> AllControls(WinControl parent)
        {
            foreach (WinControl child in parent.Controls)
            {
                yield return child;
                foreach (WinControl sub in AllControls(child)) yield return sub;
            }
        }
        #endregion

        #region 控件生成
        /// <summary>
        /// Skips deleted rows, rows with no field name, hidden fields and repeated names (the first
        /// one wins, ignoring case). It sorts by Top, then Left, then OrderId, so in the flow
        /// layout, where coordinates are all zero, OrderId alone sets the order.
        /// </summary>
        private List<ControlModel> BuildModels(DataTable fields)
        {
            List<ControlModel> models = new List<ControlModel>();
            HashSet<string> names = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (DataRow row in fields.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                ControlModel model = new ControlModel(row);
                if (string.IsNullOrEmpty(model.FieldName) || !model.Visible || !names.Add(model.FieldName)) continue;
                models.Add(model);
            }
            return models.OrderBy(m => m.Top).ThenBy(m => m.Left).ThenBy(m => m.OrderId).ToList();
        }

        private BaseUserControl CreateControl(ControlModel model)
        {
            BaseUserControl control;
            // Any field type not listed falls back to a text editor.
            switch (model.FieldType)
            {
                case ControlModel.TypeCombox:
                    LabelComboxEdit combox = new LabelComboxEdit();
                    // The combo box's ValueField and ValueMember both take the configured value
                    // field.
                    combox.ValueField = combox.ValueMember = model.ValueField;
                    combox.TextField = model.TextField;
                    control = combox;
                    break;
                case ControlModel.TypeCheck:
                    control = new LabelCheckEdit();
                    break;
                case ControlModel.TypeMemo:
                    control = new LabelMemoEdit();
                    break;
                case ControlModel.TypeDate:
                    control = new LabelDateEdit();
                    break;
                default:
                    control = new LabelTextEdit();
                    break;
            }
            control.Name = model.FieldName;
            control.Model = model;
            control.LabelText = model.UserName;
            control.Required = model.Required;
            // Field types 99 and 100 are always read-only here, and SaveBaseModuleData never
            // writes them either.
            control.ReadOnly = model.ReadOnly || model.FieldType == 99 || model.FieldType == 100;
            // Configured sizes win; otherwise a memo is 60 px high and all other editors are 22
            // px.
            control.Size = new Size(model.Width > 0 ? model.Width : DefaultWidth, model.Height > 0 ? model.Height : (model.FieldType == ControlModel.TypeMemo ? 60 : DefaultHeight));
            return control;
        }

        private void AddControl(WinControl panel, BaseUserControl control, ControlModel model)
        {
            // Registration order matters: the list is bound during this call, so {#field} in its
            // SQL resolves only for editors added earlier, and tokens for later editors stay as
            // literal text. ControlModels therefore follows placement order.
            panel.Controls.Add(control);
            control.FitLabelWidth();
            _controls[model.FieldName] = control;
            ControlModels.Add(model);
            BindDataSource(control);
            control.ValueChanged += OnControlValueChanged;
            // The key handler goes on the inner editor, so Enter typed into it reaches
            // OnControlKeyDown.
            if (control.EditorControl != null) control.EditorControl.KeyDown += OnControlKeyDown;
        }

        /// <summary>
        /// 下拉数据：select 语句(可引用其他控件 {#字段})或逗号分隔的固定项
        /// </summary>
        private void BindDataSource(BaseUserControl control)
        {
            LabelComboxEdit combox = control as LabelComboxEdit;
            // Only combo boxes with list SQL are bound; other editors return at once.
            if (combox == null || string.IsNullOrWhiteSpace(control.Model.DataSql)) return;
            string source = control.Model.DataSql.Trim();
            try
            {
                // A select statement is resolved in order: editor tokens, user info, then {pN}.
                // Any other text is a fixed list split on ASCII or full-width commas with empty
                // items dropped, so "A,B，,C" gives A, B and C.
                if (ReplaceHelper.IsSelect(source))
                {
                    combox.SetDataSource(BaseImpl.GetDataTableResult(ReplaceOtherParams(ReplaceHelper.ReplaceUserInfo(ReplaceControlValue(source)))));
                }
                else
                {
                    combox.SetItems(source.Split(new[] { ',', '，' }, StringSplitOptions.RemoveEmptyEntries));
                }
            }
            catch (Exception ex)
            {
                // Errors are only logged, so a failing list leaves the combo box with whatever
                // items it had before.
                LogHelper.Instance.WriteError(ex);
            }
        }

        private void ClearControls()
        {
            _controls.Clear();
            ControlModels.Clear();
            _storedValues.Clear();
        }

        /// <summary>
        /// 数据源绑定完成的回调放到界面消息循环中，调用方在 InitControl 之后挂接事件
        /// </summary>
        private void RaiseDataSourceBind()
        {
            // The callback is posted with BeginInvoke, so handlers attached right after
            // InitControl returns still receive it. Without a window handle it waits for
            // HandleCreated and then removes its own handler, so it fires once.
            WinControl panel = _panel;
            if (panel == null) return;
            MethodInvoker raise = delegate
            {
                if (OnDataSourceBindCallBack != null) OnDataSourceBindCallBack(this, EventArgs.Empty);
            };
            if (panel.IsHandleCreated)
            {
                panel.BeginInvoke(raise);
            }
            else
            {
                EventHandler handler = null;
                handler = delegate
                {
                    panel.HandleCreated -= handler;
                    panel.BeginInvoke(raise);
                };
                panel.HandleCreated += handler;
            }
        }
        #endregion

        #region 控件事件
        private void OnControlValueChanged(object sender, EventArgs e)
        {
            // Setting CanExecControl to false stops both the list rebinding and the source-refresh
            // event.
            if (!CanExecControl) return;
            BaseUserControl control = (sender as WinControl).ToBaseUserControl();
            if (control == null || control.Model == null) return;
            // Example: a change in Dept looks for "{#Dept}", ignoring case, in other editors' list
            // SQL and rebinds those lists; a plain {Dept} reference does not trigger a rebind.
            string token = "{#" + control.Model.FieldName + "}";
            foreach (BaseUserControl other in _controls.Values)
            {
                if (other != control && other.Model != null && !string.IsNullOrEmpty(other.Model.DataSql)
                    && other.Model.DataSql.IndexOf(token, StringComparison.OrdinalIgnoreCase) >= 0)
                {
                    BindDataSource(other);
                }
            }
            if (control.Model.RefreshSource && OnSourceRefrshCallBack != null)
            {
                _refreshControl = control.Model.FieldName;
                // A synthetic Enter key is passed, so handlers see the same arguments as when
                // Enter is pressed in the editor.
                OnSourceRefrshCallBack(sender, new KeyEventArgs(Keys.Enter));
            }
        }

        private void OnControlKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode != Keys.Enter) return;
            // In a search bar, Enter always searches, whatever CanExecControl says.
            if (_isSearch)
            {
                Search();
                return;
            }
            BaseUserControl control = (sender as WinControl).ToBaseUserControl();
            // In an entry panel, Enter raises the event only for fields with RefreshSource and
            // only while CanExecControl is true.
            if (control != null && control.Model != null && control.Model.RefreshSource && CanExecControl && OnSourceRefrshCallBack != null)
            {
                _refreshControl = control.Model.FieldName;
                OnSourceRefrshCallBack(sender, e);
            }
        }

        private void OnSearchKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) Search();
        }

        private void OnSearchButtonClick(object sender, EventArgs e)
        {
            Search();
        }

        /// <summary>
        /// 查询：查询前事件(可取消) → 刷新表格 → 查询后事件
        /// </summary>
        private void Search()
        {
            try
            {
                // A before-handler can set Continue to false to skip the grid refresh; the
                // after-event fires either way. Any exception is logged and shown instead of being
                // thrown.
                SearchArgs args = new SearchArgs();
                if (OnSearchBeforeCallBack != null) OnSearchBeforeCallBack(this, args);
                if (args.Continue) SearchGrid(RememberRow);
                if (OnSearchAfterCallBack != null) OnSearchAfterCallBack(this, EventArgs.Empty);
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                MessageUtil.Show(ex);
            }
        }
        #endregion

        #region 查询
        /// <summary>
        /// 按模块 SQL 和查询条件刷新表格
        /// </summary>
        public void SearchGrid(bool keepFocus)
        {
            // Does nothing when no module SQL was given.
            if (string.IsNullOrEmpty(_sql)) return;
            SearchGrid(_sql, true, keepFocus);
        }

        /// <summary>
        /// 按给定 SQL 刷新表格；isCond 为真时附加查询栏条件
        /// </summary>
        public void SearchGrid(string sql, bool isCond, bool keepFocus)
        {
            if (_grid == null || string.IsNullOrEmpty(sql)) return;
            // With isCond, the full condition builder runs, including the tree filter. Without it,
            // only user info and {pN} are replaced, editor tokens stay as written, and WhereCond
            // is appended as it is.
            string searchSql = isCond ? SetSearchSqlValue(sql, true, true) : ReplaceOtherParams(ReplaceHelper.ReplaceUserInfo(sql)) + (WhereCond ?? "");
            DataTable table = BaseImpl.GetDataTableResult(searchSql);
            // The exact SQL that was run is kept, so SearchLastGrid can run it again.
            _grid.LastSearchSql = searchSql;
            _grid.SetGridViewDataSource(table, keepFocus || RememberRow);
        }

        /// <summary>
        /// 重复上一次查询
        /// </summary>
        public void SearchLastGrid()
        {
            if (_grid != null && !string.IsNullOrEmpty(_grid.LastSearchSql))
            {
                // Runs the stored SQL again, so values changed in the editors since then are
                // ignored; the focused row is always kept.
                _grid.SetGridViewDataSource(BaseImpl.GetDataTableResult(_grid.LastSearchSql), true);
            }
            else
            {
                // With no earlier search, it builds the query from the module SQL.
                SearchGrid(true);
            }
        }

        public string SetSearchSqlValue(string sql)
        {
            return SetSearchSqlValue(sql, false, false);
        }

        public string SetSearchSqlValue(string sql, bool isReplace)
        {
            return SetSearchSqlValue(sql, isReplace, false);
        }

        /// <summary>
        /// SQL 加上查询栏条件(" and 字段 like '%值%'" …)与附加条件；isReplace 替换用户参数，isParent 加左侧树节点条件
        /// </summary>
        public string SetSearchSqlValue(string sql, bool isReplace, bool isParent)
        {
            // Replacement order is editor tokens, then user info (only when isReplace is true),
            // then {pN} parameters.
            string result = ReplaceControlValue(sql ?? "");
            if (isReplace) result = ReplaceHelper.ReplaceUserInfo(result);
            result = ReplaceOtherParams(result);
            StringBuilder cond = new StringBuilder();
            foreach (ControlModel model in ControlModels)
            {
                // A field the SQL already uses as {#Field} gets no extra condition; only the #
                // form in the original SQL is checked, so a field used as {Field} is filtered
                // twice.
                if (sql != null && sql.IndexOf("{#" + model.FieldName + "}", StringComparison.OrdinalIgnoreCase) >= 0) continue;
                BaseUserControl control = FindControl(model);
                if (control == null) continue;
                string value = control.EditText;
                // Empty editors add nothing, and check boxes add a condition only when their text
                // is "1", so an unchecked box never filters.
                if (string.IsNullOrEmpty(value)) continue;
                if (control is LabelCheckEdit && value != "1") continue;
                cond.Append(BuildCond(model, control, value.Replace("'", "''")));
            }
            if (_fixField != null && _fixText != null && !string.IsNullOrEmpty(_fixText.Text) && _fixField.SelectedValue != null)
            {
                // Prefix match on the column chosen in the combo box, e.g. "AB" becomes " and Col
                // like 'AB%'".
                cond.AppendFormat(" and {0} like '{1}%'", _fixField.SelectedValue, _fixText.Text.Replace("'", "''"));
            }
            if (isParent && _tree != null && !string.IsNullOrEmpty(ParentKeyField) && _tree.TreeView.SelectedNode != null)
            {
                // Matches the selected tree node's Name as a prefix, so node "0102" also keeps
                // rows under "010203".
                cond.AppendFormat(" and {0} like '{1}%'", ParentKeyField, (_tree.TreeView.SelectedNode.Name ?? "").Replace("'", "''"));
            }
            // WhereCond is appended exactly as written, after all the built conditions.
            if (!string.IsNullOrEmpty(WhereCond)) cond.Append(WhereCond);
            // ReplaceWhereCond runs only when some condition exists and the text passes IsSelect;
            // the conditions themselves are then appended at the very end.
            if (cond.Length > 0 && ReplaceHelper.IsSelect(result)) result = ReplaceHelper.ReplaceWhereCond(result);
            return result + cond.ToString();
        }

        private static string BuildCond(ControlModel model, BaseUserControl control, string value)
        {
            // A missing operator means like; it is trimmed and lowercased before matching.
            string op = (model.Operator ?? "like").Trim().ToLower();
            // A plain like becomes = for combo boxes and check boxes and >= for dates, so a combo
            // with no operator yields " and Dept = 'x'"; explicitly configured operators are kept
            // as they are.
            if (op == "like" && (control is LabelComboxEdit || control is LabelCheckEdit)) op = "=";
            if (op == "like" && control is LabelDateEdit) op = ">=";
            switch (op)
            {
                case "like":
                    return string.Format(" and {0} like '%{1}%'", model.FieldName, value);
                case "likeleft":
                case "like%":
                    // Example: operator "LikeLeft" with value "AB" gives " and Code like 'AB%'".
                    return string.Format(" and {0} like '{1}%'", model.FieldName, value);
                case "=":
                case ">=":
                case "<=":
                case ">":
                case "<":
                case "<>":
                    return string.Format(" and {0} {1} '{2}'", model.FieldName, op, value);
                default:
                    // An operator not listed falls back to a contains match, the same as like.
                    return string.Format(" and {0} like '%{1}%'", model.FieldName, value);
            }
        }

        /// <summary>
        /// 替换 {p1}…{p10} 为模块附加参数
        /// </summary>
        private string ReplaceOtherParams(string sql)
        {
            if (OtherParams == null || string.IsNullOrEmpty(sql)) return sql;
            // Element i replaces {p(i+1)}, with null taken as empty and quotes doubled; e.g. {"A",
            // "O'B"} turns {p1} into A and {p2} into O''B. There is no cap at ten.
            for (int i = OtherParams.Length - 1; i >= 0; i--)
            {
                sql = sql.Replace("{p" + (i + 1) + "}", (OtherParams[i] ?? "").Replace("'", "''"));
            }
            return sql;
        }
        #endregion

        #region 控件值
        public BaseUserControl FindControl(ControlModel model)
        {
            return model == null ? null : FindControl(model.FieldName);
        }

        public BaseUserControl FindControl(string fieldName)
        {
            BaseUserControl control;
            // The name is trimmed before lookup, and the lookup ignores case.
            if (!string.IsNullOrEmpty(fieldName) && _controls.TryGetValue(fieldName.Trim(), out control)) return control;
            return null;
        }

        public string GetControlValue(ControlModel model)
        {
            return model == null ? "" : GetControlValue(model.FieldName);
        }

        /// <summary>
        /// 控件值；没有该控件时返回空串
        /// </summary>
        public string GetControlValue(string fieldName)
        {
            BaseUserControl control = FindControl(fieldName);
            // Both a missing editor and null text give "", never null.
            return control == null ? "" : (control.EditText ?? "");
        }

        public void SetControlValue(ControlModel model, object value)
        {
            BaseUserControl control = FindControl(model);
            // Values are formatted by ToText, so dates, booleans and DBNull fit the editors' text
            // form.
            if (control != null) control.EditText = ToText(value);
        }

        /// <summary>
        /// 空值在 SQL 中的写法(带逗号，供拼接 insert/update)
        /// </summary>
        public object GetNullValue(ControlModel model)
        {
            // A check box's empty value is 0, not null; the trailing comma lets callers join
            // values straight into a column list.
            if (model != null && model.FieldType == ControlModel.TypeCheck) return "0,";
            return "null,";
        }

        /// <summary>
        /// 用行数据设置所有控件；onlyExists 为真时只设置行中有的字段
        /// </summary>
        public void SetAllControlValue(DataRow row)
        {
            SetAllControlValue(row, false);
        }

        public void SetAllControlValue(DataRow row, bool onlyExists)
        {
            // Fields the row lacks are cleared unless onlyExists is set; a null row clears every
            // editor, or none when onlyExists is set.
            foreach (BaseUserControl control in _controls.Values)
            {
                string field = control.Model.FieldName;
                if (row != null && row.Table.Columns.Contains(field))
                {
                    control.EditText = ToText(row[field]);
                }
                else if (!onlyExists)
                {
                    control.EditText = "";
                }
            }
            // Only a full load takes a new snapshot; a partial load keeps the old one, so
            // VerifyUpdated reports what it changed.
            if (!onlyExists) StoreValues();
        }

        /// <summary>
        /// 清空为默认值
        /// </summary>
        public void ResetControlValue()
        {
            // Every editor is cleared first so that ApplyDefaultValues, which fills only empty
            // editors, always puts the defaults back.
            foreach (BaseUserControl control in _controls.Values)
            {
                control.EditText = "";
            }
            PrimaryValue = null;
            ApplyDefaultValues();
            StoreValues();
        }

        /// <summary>
        /// 复制为新记录：保留保存字段的值，清空不保存的字段，重算默认值
        /// </summary>
        public void CopyControlValue()
        {
            PrimaryValue = null;
            foreach (BaseUserControl control in _controls.Values)
            {
                // Saveable values carry over into the copy; only the cleared fields receive
                // defaults afterwards.
                if (!control.Model.IsSave) control.EditText = "";
            }
            ApplyDefaultValues();
            // With the snapshot emptied, VerifyUpdated returns true as long as any editor exists,
            // so a copy always counts as changed.
            _storedValues.Clear();
        }

        private void ApplyDefaultValues()
        {
            foreach (BaseUserControl control in _controls.Values)
            {
                string expression = control.Model.DefaultValue;
                // Fills only empty editors and never overwrites a value. The expression gets user
                // info and {pN} replaced, but not editor tokens; a failure is logged and the
                // editor stays empty.
                if (string.IsNullOrWhiteSpace(expression) || !string.IsNullOrEmpty(control.EditText)) continue;
                try
                {
                    control.EditText = BaseImpl.GetDefaultValue(ReplaceOtherParams(ReplaceHelper.ReplaceUserInfo(expression)));
                }
                catch (Exception ex)
                {
                    LogHelper.Instance.WriteError(ex);
                }
            }
        }

        private void StoreValues()
        {
            // A fresh dictionary, with null text stored as "" to match the comparison in
            // VerifyUpdated.
            _storedValues = _controls.ToDictionary(c => c.Key, c => c.Value.EditText ?? "", StringComparer.OrdinalIgnoreCase);
        }

        private static string ToText(object value)
        {
            if (value == null || value == DBNull.Value) return "";
            if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                // A value at midnight prints as yyyy-MM-dd only; any other time of day adds
                // HH:mm:ss.
                return date.TimeOfDay == TimeSpan.Zero ? date.ToString("yyyy-MM-dd") : date.ToString("yyyy-MM-dd HH:mm:ss");
            }
            // Booleans become "1" and "0", the same form SetSearchSqlValue checks for on check
            // boxes.
            if (value is bool) return (bool)value ? "1" : "0";
            return Convert.ToString(value);
        }

        /// <summary>
        /// 替换 {#字段} 与 {字段} 为本面板控件的值(单引号转义)：单据去掉 # 后仍按控件取值
        /// </summary>
        public string ReplaceControlValue(string sql)
        {
            return ReplaceParentControlValue(sql);
        }

        /// <summary>
        /// 替换 {#字段} 与 {字段} 中属于本面板控件的参数，其余参数保留
        /// </summary>
        public string ReplaceParentControlValue(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            // Example: "where dept='{#Dept}' and x={p1}" with Dept showing "O'Neil" becomes "where
            // dept='O''Neil' and x={p1}"; {p1} stays for ReplaceOtherParams unless an editor is
            // named p1.
            return FieldParam.Replace(sql, m =>
            {
                BaseUserControl control = FindControl(m.Groups[1].Value);
                return control == null ? m.Value : (control.EditText ?? "").Replace("'", "''");
            });
        }
        #endregion

        #region 只读
        /// <summary>
        /// 设置全部控件只读；respectStored 为真时配置为只读的控件保持只读
        /// </summary>
        public void SetReadOnlyAllControl(bool should, bool shouldStored)
        {
            foreach (BaseUserControl control in _controls.Values)
            {
                // should forces every editor read-only. Otherwise shouldStored keeps configured
                // read-only fields locked, and false for both makes every editor editable,
                // including types 99 and 100.
                control.ReadOnly = should || (shouldStored && control.Model.ReadOnly);
            }
        }

        public void SetReadOnlyControl(string fieldName, bool should, bool shouldStored)
        {
            BaseUserControl control = FindControl(fieldName);
            if (control != null) control.ReadOnly = should || (shouldStored && control.Model.ReadOnly);
        }
        #endregion

        #region 校验
        /// <summary>
        /// 必填校验：有空的必填项时提示并返回 false
        /// </summary>
        public bool VerifyNull()
        {
            // Checks in ControlModels order and stops at the first empty required field
            // (whitespace-only counts as empty), shows its label and focuses its editor. Either
            // the editor's or the model's flag makes a field required.
            foreach (ControlModel model in ControlModels)
            {
                BaseUserControl control = FindControl(model);
                if (control == null || !(control.Required || model.Required)) continue;
                if (string.IsNullOrWhiteSpace(control.EditText))
                {
                    MessageUtil.Show(string.Format("“{0}”不能为空！", model.UserName));
                    if (control.EditorControl != null) control.EditorControl.Focus();
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 控件值是否在上次载入后改动过
        /// </summary>
        public bool VerifyUpdated()
        {
            // True if any editor is missing from the snapshot or differs from it; with no editors
            // the result is false.
            foreach (KeyValuePair<string, BaseUserControl> item in _controls)
            {
                string stored;
                if (!_storedValues.TryGetValue(item.Key, out stored)) return true;
                if ((item.Value.EditText ?? "") != stored) return true;
            }
            return false;
        }
        #endregion

        #region 保存
        public bool SaveBaseModuleData(string moduleCode, object tableName, object keyField, ref object keyValue, bool isCopy, string otherSql, bool showMessage, object newVer)
        {
            // null or DBNull becomes null, anything else its string; afterwards keyValue holds the
            // resulting string or null, not the original object.
            string value = keyValue == null || keyValue == DBNull.Value ? null : keyValue + "";
            bool result = SaveBaseModuleData(moduleCode, tableName, keyField, ref value, isCopy, otherSql, showMessage, newVer);
            keyValue = value;
            return result;
        }

        /// <summary>
        /// 保存基础资料：主键值为空或记录不存在时插入(返回新主键)，否则更新保存字段；otherSql 在保存后执行
        /// </summary>
        public bool SaveBaseModuleData(string moduleCode, object tableName, object keyField, ref string keyValue, bool isCopy, string otherSql, bool showMessage, object newVer)
        {
            // Table and key names come from string concatenation, so null becomes "" and is
            // rejected by the check below.
            string table = tableName + "";
            string key = keyField + "";
            try
            {
                if (string.IsNullOrWhiteSpace(table) || string.IsNullOrWhiteSpace(key)) throw new ArgumentException("模块未配置数据表或主键");
                List<string> columns = new List<string>();
                List<SqlParameter> parameters = new List<SqlParameter>();
                HashSet<string> tableColumns = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                // The empty-result query returns only the schema; fields with no matching column
                // are skipped without a message.
                DataTable schema = SqlHelper.ExecuteDataTable("select * from " + table + " where 1=0");
                foreach (DataColumn column in schema.Columns) tableColumns.Add(column.ColumnName);
                foreach (ControlModel model in ControlModels)
                {
                    // Writes only fields marked saveable, not types 99 or 100, not the key column
                    // and only columns that exist; text equal to "****" is left out of both insert
                    // and update, so the stored value stays as it was.
                    if (!model.IsSave || model.FieldType == 99 || model.FieldType == 100) continue;
                    if (model.FieldName.Equals(key, StringComparison.OrdinalIgnoreCase) || !tableColumns.Contains(model.FieldName)) continue;
                    string text = GetControlValue(model);
                    if (text == "****") continue;
                    columns.Add(model.FieldName);
                    // Parameters are numbered by position (@p0, @p1, ...), so index i always
                    // matches columns[i]; empty text is saved as NULL.
                    parameters.Add(new SqlParameter("@p" + parameters.Count, string.IsNullOrEmpty(text) ? (object)DBNull.Value : text));
                }
                // A copy or an empty key always inserts; otherwise a count of rows with that key
                // chooses between update and insert.
                bool exists = !isCopy && !string.IsNullOrEmpty(keyValue)
                    && Convert.ToInt32(SqlHelper.ExecuteScalar(CommandType.Text, string.Format("select count(*) from {0} where {1}=@key", table, key), new SqlParameter("@key", keyValue))) > 0;
                if (exists)
                {
                    // With no columns to write, the update is skipped, but the save still reports
                    // success.
                    if (columns.Count > 0)
                    {
                        // Example: columns Name and Tel give "Name=@p0,Tel=@p1", and @key is added
                        // after them.
                        string set = string.Join(",", columns.Select((c, i) => c + "=@p" + i));
                        parameters.Add(new SqlParameter("@key", keyValue));
                        SqlHelper.ExecuteNonQuery(CommandType.Text, string.Format("update {0} set {1} where {2}=@key", table, set, key), parameters.ToArray());
                    }
                }
                else
                {
                    BaseUserControl keyControl = FindControl(key);
                    // The new key comes from the key editor when it has text, otherwise from the
                    // passed value unless copying; a copy with an empty key editor therefore goes
                    // down the identity path.
                    string newKey = keyControl != null && !string.IsNullOrEmpty(keyControl.EditText) ? keyControl.EditText : (isCopy ? null : keyValue);
                    if (!string.IsNullOrEmpty(newKey))
                    {
                        columns.Add(key);
                        parameters.Add(new SqlParameter("@p" + parameters.Count, newKey));
                    }
                    string sql = string.Format("insert into {0}({1}) values ({2})", table, string.Join(",", columns), string.Join(",", columns.Select((c, i) => "@p" + i)));
                    if (string.IsNullOrEmpty(newKey))
                    {
                        // The identity from this insert is read in the same batch and converted
                        // through decimal, so an identity of 15 becomes "15"; no identity gives
                        // "".
                        object id = SqlHelper.ExecuteScalar(CommandType.Text, sql + "; select SCOPE_IDENTITY()", parameters.ToArray());
                        newKey = id == null || id == DBNull.Value ? "" : Convert.ToString(Convert.ToDecimal(id));
                    }
                    else
                    {
                        SqlHelper.ExecuteNonQuery(CommandType.Text, sql, parameters.ToArray());
                    }
                    keyValue = newKey;
                }
                // PrimaryValue holds the key as a string after a save.
                PrimaryValue = keyValue;
                if (!string.IsNullOrWhiteSpace(otherSql))
                {
                    // {Key} in otherSql becomes the saved key value with quotes doubled, then
                    // editor tokens and user info are replaced; {pN} parameters are not.
                    SqlHelper.ExecuteNonQuery(ReplaceHelper.ReplaceUserInfo(ReplaceControlValue(otherSql.Replace("{" + key + "}", (keyValue ?? "").Replace("'", "''")))));
                }
                // A new snapshot after a successful save makes VerifyUpdated return false until
                // the next edit.
                StoreValues();
                if (showMessage) MessageUtil.Show(ResourceKeys.SaveSuccess);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.Instance.WriteError(ex);
                // Every failure is logged, shown with its message and returned as false instead of
                // being thrown.
                MessageUtil.Show(ResourceKeys.SaveFault + "\r\n" + ex.Message);
                return false;
            }
        }
        #endregion
    }
}
