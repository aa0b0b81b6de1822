// Stand-in for DevExpress XtraScheduler's SchedulerControl: the storage's appointments drawn as bars on a plain timeline (one row per resource), selected, moved, opened, added and deleted with the mouse and keyboard.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraScheduler
{
    public partial class SchedulerControl : UserControl, ISupportInitialize
    {
        #region 字段
        private SchedulerStorage _storage;
        private SchedulerViewType _activeViewType = SchedulerViewType.Day;
        private DateTime _start = DateTime.Today;
        private SchedulerGroupType _groupType = SchedulerGroupType.None;
        private bool _layoutDirty = true;
        private bool _scrollToStart = true;
        private int _initCount;

        private TimeScale _scale;
        private readonly List<DateTime> _bounds = new List<DateTime>();
        private readonly List<RowInfo> _rows = new List<RowInfo>();
        private readonly List<BarInfo> _bars = new List<BarInfo>();
        private int _leftWidth;
        private int _headerHeight = 26;
        private const int LaneHeight = 22;

        private BarInfo _dragBar;
        private Point _dragFrom;
        private int _dragDx, _dragDy;
        private bool _dragging;
        #endregion

        private class RowInfo
        {
            public Resource Resource;
            public string Caption;
            public int Level;
            public int Top;
            public int Height;
            public int Lanes = 1;
        }

        private class BarInfo
        {
            public Appointment Appointment;
            public RowInfo Row;
            public Rectangle Bounds;
        }

        public SchedulerControl()
        {
            Views = new SchedulerViewRepository(this);
            Appearance = new SchedulerAppearance();
            OptionsView = new SchedulerOptionsView();
            OptionsRangeControl = new SchedulerOptionsRangeControl();
            SelectedAppointments = new AppointmentBaseCollection();
            DoubleBuffered = true;
            ResizeRedraw = true;
            AutoScroll = true;
            BackColor = Color.White;
            SetStyle(ControlStyles.Selectable, true);
            TabStop = true;
        }

        #region 属性
        public SchedulerStorage Storage
        {
            get { return _storage; }
            set
            {
                if (_storage != null) _storage.DataChanged -= OnStorageChanged;
                _storage = value;
                if (_storage != null) _storage.DataChanged += OnStorageChanged;
                SelectedAppointments.Clear();
                RefreshData();
                EventHandler handler = StorageChanged;
                if (handler != null) handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Raised when another storage is assigned (the resource tree follows it).</summary>
        internal event EventHandler StorageChanged;

        /// <summary>The first date the timeline shows (scrolled to when the data are laid out).</summary>
        public DateTime Start
        {
            get { return _start; }
            set { _start = value; _scrollToStart = true; RefreshData(); }
        }

        public SchedulerViewType ActiveViewType
        {
            get { return _activeViewType; }
            set { _activeViewType = value; _scrollToStart = true; RefreshData(); }
        }

        public SchedulerViewBase ActiveView { get { return Views[_activeViewType]; } }

        public SchedulerGroupType GroupType
        {
            get { return _groupType; }
            set { _groupType = value; RefreshData(); }
        }

        public SchedulerViewRepository Views { get; private set; }
        public SchedulerAppearance Appearance { get; private set; }
        public SchedulerOptionsView OptionsView { get; private set; }
        public SchedulerOptionsRangeControl OptionsRangeControl { get; private set; }

        /// <summary>The appointments the user has selected (by click).</summary>
        public AppointmentBaseCollection SelectedAppointments { get; private set; }

        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event EventHandler SelectionChanged;
        #endregion

        #region 方法
        public void BeginInit() { _initCount++; }
        public void EndInit() { if (_initCount > 0) _initCount--; RefreshData(); }

        /// <summary>Reloads the layout from the storage and repaints.</summary>
        public void RefreshData()
        {
            _layoutDirty = true;
            if (_initCount == 0) Invalidate();
        }

        internal void OnViewChanged(SchedulerViewBase view) { RefreshData(); }

        private void OnStorageChanged(object sender, EventArgs e)
        {
            if (InvokeRequired) { BeginInvoke(new EventHandler(OnStorageChanged), sender, e); return; }
            // Appointments that left the storage (deleted or reloaded) leave the selection.
            if (_storage != null)
            {
                IList<Appointment> items = _storage.Appointments.Items;
                for (int i = SelectedAppointments.Count - 1; i >= 0; i--)
                    if (!items.Contains(SelectedAppointments[i])) SelectedAppointments.RemoveAt(i);
            }
            RefreshData();
        }

        /// <summary>Opens the appointment in the edit form; OK writes the changes back (AppointmentsChanged).</summary>
        public void ShowEditAppointmentForm(Appointment apt)
        {
            if (apt == null || _storage == null) return;
            using (AppointmentForm form = new AppointmentForm(_storage, apt, false))
            {
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    apt.BeginUpdate();
                    form.ApplyTo(apt);
                    apt.EndUpdate();
                }
            }
        }

        /// <summary>Opens the edit form for a new appointment; OK adds it to the storage (AppointmentsInserted).</summary>
        public void CreateAppointment(DateTime start, DateTime end, object resourceId)
        {
            if (_storage == null) return;
            Appointment apt = _storage.CreateAppointment(AppointmentType.Normal);
            apt.Start = start;
            apt.End = end;
            apt.ResourceId = resourceId;
            using (AppointmentForm form = new AppointmentForm(_storage, apt, true))
            {
                if (form.ShowDialog(FindForm()) == DialogResult.OK)
                {
                    form.ApplyTo(apt);
                    _storage.Appointments.Add(apt);
                    // The insert handler may have reloaded the data; then the new row is another appointment.
                    if (_storage.Appointments.Items.Contains(apt)) Select(apt);
                }
            }
        }

        /// <summary>Deletes the selected appointments (AppointmentsDeleted for each).</summary>
        public void DeleteSelectedAppointments()
        {
            if (_storage == null) return;
            List<Appointment> list = new List<Appointment>(SelectedAppointments);
            SelectedAppointments.Clear();
            foreach (Appointment apt in list) _storage.Appointments.Remove(apt);
        }
        #endregion

        #region 布局
        private bool GroupByResource
        {
            // Only Resource grouping takes effect; SchedulerGroupType.Date is drawn like None
            // here, while DevExpress groups by date and then by resource.
            get { return _groupType == SchedulerGroupType.Resource && _storage != null && _storage.Resources.Count > 0; }
        }

        private bool ShowResourceColumn
        {
            get
            {
                if (!GroupByResource) return false;
                GanttView gantt = ActiveView as GanttView;
                return gantt == null || gantt.ShowResourceHeaders;
            }
        }

        private Font HeaderFont
        {
            get
            {
                AppearanceObject a = _activeViewType == SchedulerViewType.Gantt ? Views.GanttView.Appearance.HeaderCaption : Appearance.HeaderCaption;
                return a != null && a.Options.UseFont && a.Font != null ? a.Font : Font;
            }
        }

        /// <summary>
        /// Every view, Day and Month included, is laid out as one horizontal timeline of cells with
        /// bars; DevExpress draws Day and Week views as vertical time columns and Month as a grid
        /// of weeks.
        /// </summary>
        private void EnsureLayout()
        {
            if (!_layoutDirty) return;
            _layoutDirty = false;
            _scale = ActiveView.CellScale;
            int cellWidth = Math.Max(8, _scale.Width);
            IList<Appointment> apts = _storage == null ? (IList<Appointment>)new List<Appointment>() : _storage.Appointments.Items;

            _headerHeight = HeaderFont.Height + 10;
            _leftWidth = ShowResourceColumn ? 150 : 0;
            int minCells = Math.Max(1, (ClientSize.Width - _leftWidth) / cellWidth + 1);
            _bounds.Clear();
            SchedulerViewBase view = ActiveView;
            DateTime d;
            if (view.WindowCells > 0)
            {
                // Day, week and month views show a fixed window from Start; only the appointments in it.
                d = _scale.Floor(view.WindowStart(_start));
                _bounds.Add(d);
                for (int i = 0; i < view.WindowCells; i++) { d = _scale.GetNextDate(d); _bounds.Add(d); }
                DateTime from = _bounds[0], to = d;
                List<Appointment> inside = new List<Appointment>();
                foreach (Appointment a in apts) if (a.End > from && a.Start < to || a.Start == a.End && a.Start >= from && a.Start < to) inside.Add(a);
                apts = inside;
            }
            else
            {
                // The Gantt and timeline views: from the earliest of Start and the appointments to the latest end (at least a screen wide).
                DateTime first = _start, last = _start;
                foreach (Appointment a in apts)
                {
                    if (a.Start < first) first = a.Start;
                    if (a.End > last) last = a.End;
                }
                d = _scale.Floor(first);
                _bounds.Add(d);
                while ((d <= last || _bounds.Count <= minCells) && _bounds.Count < 3000)
                {
                    d = _scale.GetNextDate(d);
                    _bounds.Add(d);
                }
            }
            // Rows: one per resource when grouped, else one for all.
            _rows.Clear();
            if (GroupByResource)
            {
                foreach (Resource r in _storage.Resources.Items)
                    _rows.Add(new RowInfo { Resource = r, Caption = r.Caption, Level = r.Level });
                if (!OptionsView.ShowOnlyResourceAppointments)
                    _rows.Add(new RowInfo { Caption = "(未分配)" });
            }
            else
            {
                _rows.Add(new RowInfo { Caption = "" });
            }
            // Bars: each appointment in its row, packed into lanes where they overlap.
            _bars.Clear();
            Dictionary<RowInfo, List<List<Appointment>>> lanes = new Dictionary<RowInfo, List<List<Appointment>>>();
            List<Appointment> sorted = new List<Appointment>(apts);
            sorted.Sort((x, y) => x.Start.CompareTo(y.Start));
            foreach (Appointment a in sorted)
            {
                RowInfo row = RowOf(a);
                if (row == null) continue;
                List<List<Appointment>> rowLanes;
                if (!lanes.TryGetValue(row, out rowLanes)) lanes[row] = rowLanes = new List<List<Appointment>>();
                int lane = rowLanes.FindIndex(l => l[l.Count - 1].End <= a.Start);
                if (lane < 0) { rowLanes.Add(new List<Appointment>()); lane = rowLanes.Count - 1; }
                rowLanes[lane].Add(a);
                _bars.Add(new BarInfo { Appointment = a, Row = row, Bounds = new Rectangle(0, lane, 0, 0) });
            }
            int minRow = Math.Max(LaneHeight + 8, OptionsView.ResourceHeaders.Height);
            if (!GroupByResource) minRow = Math.Max(minRow, ClientSize.Height - _headerHeight - SystemInformation.HorizontalScrollBarHeight - 1);
            int top = _headerHeight;
            foreach (RowInfo row in _rows)
            {
                List<List<Appointment>> rowLanes;
                row.Lanes = lanes.TryGetValue(row, out rowLanes) ? Math.Max(1, rowLanes.Count) : 1;
                row.Top = top;
                row.Height = Math.Max(minRow, row.Lanes * LaneHeight + 8);
                top += row.Height;
            }
            foreach (BarInfo bar in _bars)
            {
                int lane = bar.Bounds.Y;
                int x1 = XOf(bar.Appointment.Start), x2 = XOf(bar.Appointment.End);
                bar.Bounds = new Rectangle(x1, bar.Row.Top + 4 + lane * LaneHeight, Math.Max(6, x2 - x1), LaneHeight - 4);
            }
            AutoScrollMinSize = new Size(_leftWidth + (_bounds.Count - 1) * cellWidth, top);
            if (_scrollToStart && IsHandleCreated)
            {
                _scrollToStart = false;
                AutoScrollPosition = new Point(Math.Max(0, XOf(_scale.Floor(_start)) - _leftWidth), 0);
            }
        }

        private RowInfo RowOf(Appointment a)
        {
            if (!GroupByResource) return _rows[0];
            foreach (RowInfo row in _rows)
                if (row.Resource != null && ResourceStorage.SameKey(row.Resource.Id, a.ResourceId)) return row;
            return OptionsView.ShowOnlyResourceAppointments ? null : _rows[_rows.Count - 1];
        }

        /// <summary>Content x (without scrolling) of a date.</summary>
        private int XOf(DateTime date)
        {
            int w = Math.Max(8, _scale.Width);
            if (_bounds.Count < 2) return _leftWidth;
            if (date <= _bounds[0]) return _leftWidth;
            int n = _bounds.Count - 1;
            if (date >= _bounds[n]) return _leftWidth + n * w;
            int lo = 0, hi = n - 1;
            while (lo < hi)
            {
                int mid = (lo + hi + 1) / 2;
                if (_bounds[mid] <= date) lo = mid; else hi = mid - 1;
            }
            double frac = (date - _bounds[lo]).TotalSeconds / (_bounds[lo + 1] - _bounds[lo]).TotalSeconds;
            return _leftWidth + lo * w + (int)Math.Round(frac * w);
        }

        /// <summary>The cell start of a content x.</summary>
        private DateTime CellAt(int x)
        {
            int w = Math.Max(8, _scale.Width);
            int i = Math.Max(0, Math.Min(_bounds.Count - 2, (x - _leftWidth) / w));
            return _bounds.Count > 1 ? _bounds[i] : _start;
        }

        private RowInfo RowAt(int y)
        {
            foreach (RowInfo row in _rows) if (y >= row.Top && y < row.Top + row.Height) return row;
            return null;
        }

        private BarInfo BarAt(Point content)
        {
            for (int i = _bars.Count - 1; i >= 0; i--) if (_bars[i].Bounds.Contains(content)) return _bars[i];
            return null;
        }

        private Point ToContent(Point client)
        {
            return new Point(client.X - AutoScrollPosition.X, client.Y - AutoScrollPosition.Y);
        }
        #endregion

        #region 绘制
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            _layoutDirty = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            EnsureLayout();
            Graphics g = e.Graphics;
            int sx = AutoScrollPosition.X, sy = AutoScrollPosition.Y;
            int w = Math.Max(8, _scale.Width);
            int contentRight = _leftWidth + (_bounds.Count - 1) * w;
            int contentBottom = _rows.Count > 0 ? _rows[_rows.Count - 1].Top + _rows[_rows.Count - 1].Height : _headerHeight;
            Font font = Font;
            using (Pen grid = new Pen(Color.Gainsboro))
            using (Pen rowLine = new Pen(Color.Silver))
            using (StringFormat center = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            using (StringFormat near = new StringFormat { LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            {
                // Body: cells, row lines, today, bars.
                g.TranslateTransform(sx, sy);
                for (int i = 0; i < _bounds.Count; i++)
                {
                    int x = _leftWidth + i * w;
                    g.DrawLine(grid, x, _headerHeight, x, contentBottom);
                }
                foreach (RowInfo row in _rows)
                    g.DrawLine(rowLine, _leftWidth, row.Top + row.Height - 1, contentRight, row.Top + row.Height - 1);
                DateTime now = DateTime.Now;
                if (_bounds.Count > 1 && now >= _bounds[0] && now <= _bounds[_bounds.Count - 1])
                {
                    int x = XOf(now);
                    using (Pen red = new Pen(Color.Red, 1f)) g.DrawLine(red, x, _headerHeight, x, contentBottom);
                }
                foreach (BarInfo bar in _bars) DrawBar(g, bar, bar == _dragBar && _dragging, near);
                g.ResetTransform();

                // Left column (scrolls vertically only).
                if (_leftWidth > 0)
                {
                    g.TranslateTransform(0, sy);
                    g.FillRectangle(SystemBrushes.Control, 0, _headerHeight, _leftWidth, contentBottom - _headerHeight);
                    foreach (RowInfo row in _rows)
                    {
                        Rectangle r = new Rectangle(4 + row.Level * 12, row.Top, _leftWidth - 8 - row.Level * 12, row.Height);
                        g.DrawString(row.Caption, font, SystemBrushes.ControlText, r, near);
                        g.DrawLine(rowLine, 0, row.Top + row.Height - 1, _leftWidth, row.Top + row.Height - 1);
                    }
                    g.DrawLine(rowLine, _leftWidth - 1, _headerHeight, _leftWidth - 1, contentBottom);
                    g.ResetTransform();
                }

                // Header (scrolls horizontally only).
                g.FillRectangle(SystemBrushes.Control, 0, 0, ClientSize.Width, _headerHeight);
                g.TranslateTransform(sx, 0);
                Font headerFont = HeaderFont;
                for (int i = 0; i + 1 < _bounds.Count; i++)
                {
                    int x = _leftWidth + i * w;
                    if (x + w + sx < _leftWidth || x + sx > ClientSize.Width) continue;
                    Rectangle cell = new Rectangle(x, 0, w, _headerHeight);
                    g.DrawString(_scale.FormatCaption(_bounds[i], _bounds[i + 1]), headerFont, SystemBrushes.ControlText, cell, center);
                    g.DrawLine(rowLine, x, 0, x, _headerHeight);
                }
                g.ResetTransform();
                g.DrawLine(rowLine, 0, _headerHeight - 1, ClientSize.Width, _headerHeight - 1);
                if (_leftWidth > 0)
                {
                    g.FillRectangle(SystemBrushes.Control, 0, 0, _leftWidth, _headerHeight);
                    g.DrawString(ActiveView.DisplayName + " · " + _scale.DisplayName, headerFont, SystemBrushes.ControlText, new Rectangle(4, 0, _leftWidth - 8, _headerHeight), near);
                }
                if (_bars.Count == 0)
                    g.DrawString("(无任务)", font, Brushes.Gray, new Rectangle(_leftWidth, _headerHeight, ClientSize.Width - _leftWidth, Math.Max(LaneHeight, ClientSize.Height - _headerHeight)), center);
            }
        }

        private void DrawBar(Graphics g, BarInfo bar, bool dragged, StringFormat format)
        {
            Appointment a = bar.Appointment;
            Rectangle r = bar.Bounds;
            if (dragged) r.Offset(_dragDx, _dragDy);
            AppointmentLabel label = _storage == null ? null : _storage.Appointments.Labels.GetByIndex(a.LabelId);
            Color color = label != null ? label.Color : Color.LightSteelBlue;
            using (SolidBrush fill = new SolidBrush(color)) g.FillRectangle(fill, r);
            if (a.PercentComplete > 0)
            {
                Rectangle done = new Rectangle(r.X, r.Bottom - 4, r.Width * a.PercentComplete / 100, 4);
                using (SolidBrush progress = new SolidBrush(ControlPaint.Dark(color))) g.FillRectangle(progress, done);
            }
            bool selected = SelectedAppointments.Contains(a);
            using (Pen border = new Pen(selected ? Color.RoyalBlue : Color.DimGray, selected ? 2f : 1f)) g.DrawRectangle(border, r);
            string text = a.Subject;
            if (a.PercentComplete > 0) text += " (" + a.PercentComplete + "%)";
            g.DrawString(text, Font, Brushes.Black, new Rectangle(r.X + 3, r.Y, Math.Max(0, r.Width - 4), r.Height), format);
        }
        #endregion

        #region 鼠标与键盘
        private void Select(Appointment apt)
        {
            SelectedAppointments.Clear();
            if (apt != null) SelectedAppointments.Add(apt);
            EventHandler handler = SelectionChanged;
            if (handler != null) handler(this, EventArgs.Empty);
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            EnsureLayout();
            Point p = ToContent(e.Location);
            BarInfo bar = BarAt(p);
            // A click always replaces the selection with at most one appointment; DevExpress also
            // lets Ctrl+click add appointments to or remove them from the selection.
            Select(bar == null ? null : bar.Appointment);
            if (e.Button == MouseButtons.Left && bar != null)
            {
                _dragBar = bar;
                _dragFrom = e.Location;
                _dragDx = _dragDy = 0;
                _dragging = false;
            }
        }

        /// <summary>
        /// A drag only moves a bar by whole cells and, when grouped, to another resource row;
        /// DevExpress also resizes an appointment by dragging its edges.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragBar == null || (e.Button & MouseButtons.Left) == 0) return;
            int dx = e.X - _dragFrom.X, dy = e.Y - _dragFrom.Y;
            if (!_dragging && Math.Abs(dx) < 4 && Math.Abs(dy) < 4) return;
            _dragging = true;
            int w = Math.Max(8, _scale.Width);
            _dragDx = (int)Math.Round((double)dx / w) * w;
            _dragDy = GroupByResource ? dy : 0;
            Invalidate();
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (e.Button == MouseButtons.Right) { ShowPopupMenu(e.Location); return; }
            BarInfo bar = _dragBar;
            bool dragged = _dragging;
            _dragBar = null;
            _dragging = false;
            if (bar == null || !dragged) { Invalidate(); return; }
            Appointment apt = bar.Appointment;
            int w = Math.Max(8, _scale.Width);
            int cells = _dragDx / w;
            RowInfo target = GroupByResource ? RowAt(bar.Bounds.Y + bar.Bounds.Height / 2 + _dragDy) : null;
            _dragDx = _dragDy = 0;
            bool moveResource = target != null && target != bar.Row;
            if (cells == 0 && !moveResource) { Invalidate(); return; }
            apt.BeginUpdate();
            if (cells != 0)
            {
                // Moved by whole cells: the same offset inside the target cell.
                DateTime cell = _scale.Floor(apt.Start);
                TimeSpan offset = apt.Start - cell;
                DateTime target0 = cell;
                for (int i = 0; i < cells; i++) target0 = _scale.GetNextDate(target0);
                for (int i = 0; i > cells; i--) target0 = _scale.Floor(target0.AddTicks(-1));
                DateTime start = target0 + offset;
                apt.Start = start;
            }
            if (moveResource) apt.ResourceId = target.Resource == null ? null : target.Resource.Id;
            apt.EndUpdate();
        }

        /// <summary>
        /// No menu opens on an empty cell, and the appointment menu holds only Open and Delete;
        /// DevExpress shows its own default menu there and hands the full menu, with its items, to
        /// PopupMenuShowing for changes.
        /// </summary>
        private void ShowPopupMenu(Point location)
        {
            Appointment apt = SelectedAppointments.Count > 0 ? SelectedAppointments[0] : null;
            PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(new SchedulerPopupMenu(apt != null ? SchedulerMenuItemId.AppointmentMenu : SchedulerMenuItemId.DefaultMenu));
            PopupMenuShowingEventHandler handler = PopupMenuShowing;
            if (handler != null) handler(this, args);
            if (apt == null || !args.Menu.Visible) return;
            // The appointment menu: open or delete the appointment under the mouse.
            ContextMenuStrip menu = new ContextMenuStrip();
            menu.Items.Add("打开", null, delegate { ShowEditAppointmentForm(apt); });
            menu.Items.Add("删除", null, delegate { Select(apt); DeleteSelectedAppointments(); });
            menu.Show(this, location);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (e.Button != MouseButtons.Left) return;
            EnsureLayout();
            Point p = ToContent(e.Location);
            BarInfo bar = BarAt(p);
            if (bar != null) { ShowEditAppointmentForm(bar.Appointment); return; }
            if (p.X < _leftWidth || p.Y < _headerHeight) return;
            RowInfo row = RowAt(p.Y);
            DateTime start = CellAt(p.X);
            CreateAppointment(start, _scale.GetNextDate(start), row != null && row.Resource != null ? row.Resource.Id : null);
        }

        /// <summary>
        /// Only Delete and Enter are handled; DevExpress also moves the selection between cells and
        /// appointments with the arrow keys.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.Handled) return;
            if (e.KeyCode == Keys.Delete && SelectedAppointments.Count > 0) { DeleteSelectedAppointments(); e.Handled = true; }
            else if (e.KeyCode == Keys.Enter && SelectedAppointments.Count > 0) { ShowEditAppointmentForm(SelectedAppointments[0]); e.Handled = true; }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _storage != null) _storage.DataChanged -= OnStorageChanged;
            base.Dispose(disposing);
        }
        #endregion
    }

    public partial class AppointmentBaseCollection : Collection<Appointment> { }

    /// <summary>The menu about to open: DefaultMenu on an empty cell, AppointmentMenu on an appointment.</summary>
    public partial class SchedulerPopupMenu
    {
        public SchedulerPopupMenu(SchedulerMenuItemId id) { Id = id; }
        public SchedulerMenuItemId Id { get; private set; }
        public bool Visible { get; set; } = true;
    }

    public partial class PopupMenuShowingEventArgs : EventArgs
    {
        public PopupMenuShowingEventArgs(SchedulerPopupMenu menu) { Menu = menu; }
        public SchedulerPopupMenu Menu { get; set; }
    }
}
