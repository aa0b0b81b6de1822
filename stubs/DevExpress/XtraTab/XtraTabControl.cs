// Stand-in for DevExpress WinForms (DevExpress.XtraTab): a tab control drawn on System.Windows.Forms: headers, page switching, close buttons.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraTab.ViewInfo;

namespace DevExpress.XtraTab
{
    /// <summary>A page of an XtraTabControl: a panel shown while it is the selected page.</summary>
    public partial class XtraTabPage : Panel
    {
        private bool _pageVisible = true, _pageEnabled = true;
        private DefaultBoolean _showCloseButton = DefaultBoolean.Default;
        private Image _image;

        public XtraTabPage()
        {
            Appearance = new PageAppearance();
            Appearance.Changed += (s, e) => { Appearance.PageClient.ApplyTo(this); TabControl?.Invalidate(); };
        }

        public XtraTabPage(string text) : this() { Text = text; }

        /// <summary>The tab control the page belongs to (null while it is in none).</summary>
        public XtraTabControl TabControl { get; internal set; }

        public PageAppearance Appearance { get; private set; }

        /// <summary>False hides the page and its header; it stays in TabPages.</summary>
        public bool PageVisible
        {
            get { return _pageVisible; }
            set { if (_pageVisible == value) return; _pageVisible = value; TabControl?.OnPageVisibilityChanged(this); }
        }

        public bool PageEnabled { get { return _pageEnabled; } set { _pageEnabled = value; TabControl?.Invalidate(); } }

        public DefaultBoolean ShowCloseButton { get { return _showCloseButton; } set { _showCloseButton = value; TabControl?.RefreshHeaders(); } }

        public Image Image { get { return _image; } set { _image = value; TabControl?.RefreshHeaders(); } }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            TabControl?.RefreshHeaders();
        }
    }

    /// <summary>The pages of a tab control, in header order.</summary>
    public partial class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly List<XtraTabPage> _list = new List<XtraTabPage>();
        private readonly XtraTabControl _owner;

        public XtraTabPageCollection(XtraTabControl owner) { _owner = owner; }

        public int Count { get { return _list.Count; } }
        public XtraTabPage this[int index] { get { return _list[index]; } }

        public void Add(XtraTabPage page) { Insert(_list.Count, page); }

        public XtraTabPage Add(string text)
        {
            XtraTabPage page = new XtraTabPage(text);
            Add(page);
            return page;
        }

        public void AddRange(XtraTabPage[] pages) { foreach (XtraTabPage page in pages) Add(page); }

        public void Insert(int index, XtraTabPage page)
        {
            if (page == null || _list.Contains(page)) return;
            if (page.TabControl != null && page.TabControl != _owner) page.TabControl.TabPages.Remove(page);
            if (index < 0) index = 0;
            if (index > _list.Count) index = _list.Count;
            _list.Insert(index, page);
            _owner.OnPageAdded(page);
        }

        public void Remove(XtraTabPage page)
        {
            int index = _list.IndexOf(page);
            if (index < 0) return;
            _list.RemoveAt(index);
            _owner.OnPageRemoved(page, index);
        }

        public void RemoveAt(int index) { Remove(_list[index]); }

        public void Clear()
        {
            for (int i = _list.Count - 1; i >= 0; i--) Remove(_list[i]);
        }

        public bool Contains(XtraTabPage page) { return _list.Contains(page); }
        public int IndexOf(XtraTabPage page) { return _list.IndexOf(page); }

        /// <summary>Enumerates a snapshot, so pages may be removed while enumerating.</summary>
        public IEnumerator<XtraTabPage> GetEnumerator() { return ((IEnumerable<XtraTabPage>)_list.ToArray()).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>
    /// A tab control with its own header strip (top, bottom, left or right; hidden by ShowTabHeader False).
    /// Clicking a header selects its page (SelectedPageChanging can cancel, then SelectedPageChanged);
    /// a header's close button raises CloseButtonClick (a ClosePageButtonEventArgs naming the page).
    /// Only the selected page is visible; PageVisible False hides a page without removing it.
    /// </summary>
    public partial class XtraTabControl : Control, ISupportInitialize
    {
        private readonly XtraTabPageCollection _pages;
        private XtraTabPage _selected, _pending;
        private DefaultBoolean _showTabHeader = DefaultBoolean.Default;
        private TabHeaderLocation _headerLocation = TabHeaderLocation.Top;
        private ClosePageButtonShowMode _closeMode = ClosePageButtonShowMode.Default;
        private readonly Dictionary<XtraTabPage, Rectangle> _headers = new Dictionary<XtraTabPage, Rectangle>();
        private Rectangle _strip = Rectangle.Empty;

        public XtraTabControl()
        {
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.UserPaint | ControlStyles.ContainerControl | ControlStyles.Selectable | ControlStyles.SupportsTransparentBackColor, true);
            _pages = new XtraTabPageCollection(this);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            AppearancePage = new PageAppearance();
            AppearancePage.Changed += (s, e) => RefreshHeaders();
        }

        public XtraTabPageCollection TabPages { get { return _pages; } }
        public AppearanceObject Appearance { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        /// <summary>
        /// BorderStyle and BorderStylePage are only stored, and painting never reads them.
        /// DevExpress draws the chosen borders around the control and its pages.
        /// </summary>
        public BorderStyles BorderStyle { get; set; }
        public BorderStyles BorderStylePage { get; set; }

        public event TabPageChangedEventHandler SelectedPageChanged;
        public event TabPageChangingEventHandler SelectedPageChanging;
        /// <summary>Raised when a page's close button is pressed; the arguments are a ClosePageButtonEventArgs.</summary>
        public event EventHandler CloseButtonClick;

        public DefaultBoolean ShowTabHeader { get { return _showTabHeader; } set { _showTabHeader = value; RefreshHeaders(); } }
        public TabHeaderLocation HeaderLocation { get { return _headerLocation; } set { _headerLocation = value; RefreshHeaders(); } }
        public ClosePageButtonShowMode ClosePageButtonShowMode { get { return _closeMode; } set { _closeMode = value; RefreshHeaders(); } }

        public XtraTabPage SelectedTabPage
        {
            get { return _selected; }
            set
            {
                if (value != null && !_pages.Contains(value)) { _pending = value; return; }
                if (value != null && !value.PageVisible) return;
                SelectPage(value, true);
            }
        }

        public int SelectedTabPageIndex
        {
            get { return _selected == null ? -1 : _pages.IndexOf(_selected); }
            set { if (value >= 0 && value < _pages.Count) SelectedTabPage = _pages[value]; }
        }

        public void BeginInit() { }
        public void EndInit() { RefreshHeaders(); }

        /// <summary>What lies under a point (client coordinates): a page header, the page area or nothing.</summary>
        public XtraTabHitInfo CalcHitInfo(Point point)
        {
            foreach (KeyValuePair<XtraTabPage, Rectangle> h in _headers)
                if (h.Value.Contains(point)) return new XtraTabHitInfo(point, XtraTabHitTest.PageHeader, h.Key);
            if (_selected != null && _selected.Bounds.Contains(point)) return new XtraTabHitInfo(point, XtraTabHitTest.PageClient, _selected);
            if (_strip.Contains(point)) return new XtraTabHitInfo(point, XtraTabHitTest.PageHeaderPanel, null);
            return new XtraTabHitInfo(point, XtraTabHitTest.None, null);
        }

        /// <summary>The header of a page (empty when not shown).</summary>
        public Rectangle GetHeaderBounds(XtraTabPage page)
        {
            Rectangle r;
            return page != null && _headers.TryGetValue(page, out r) ? r : Rectangle.Empty;
        }

        /// <summary>Presses a page's close button as the user would.</summary>
        public void PerformCloseButtonClick(XtraTabPage page)
        {
            OnCloseButtonClick(new ClosePageButtonEventArgs(_selected, page));
        }

        protected virtual void OnCloseButtonClick(ClosePageButtonEventArgs e) { CloseButtonClick?.Invoke(this, e); }
        protected virtual void OnSelectedPageChanging(TabPageChangingEventArgs e) { SelectedPageChanging?.Invoke(this, e); }
        protected virtual void OnSelectedPageChanged(TabPageChangedEventArgs e) { SelectedPageChanged?.Invoke(this, e); }

        #region pages

        internal void OnPageAdded(XtraTabPage page)
        {
            page.TabControl = this;
            page.Visible = false;
            page.Dock = DockStyle.None;
            if (!Controls.Contains(page)) Controls.Add(page);
            RefreshHeaders();
            if (page.PageVisible && (page == _pending || _selected == null))
            {
                if (page == _pending) _pending = null;
                SelectPage(page, true);
            }
        }

        internal void OnPageRemoved(XtraTabPage page, int index)
        {
            if (page == _pending) _pending = null;
            bool wasSelected = page == _selected;
            if (wasSelected) { _selected = null; page.Visible = false; }
            Controls.Remove(page);
            page.TabControl = null;
            page.Visible = true;
            if (wasSelected) SelectPage(FindVisiblePage(index), false, page);
            RefreshHeaders();
        }

        internal void OnPageVisibilityChanged(XtraTabPage page)
        {
            if (!page.PageVisible && page == _selected)
            {
                int index = _pages.IndexOf(page);
                XtraTabPage next = FindVisiblePage(index + 1) ?? FindVisiblePage(index);
                SelectPage(next == page ? null : next, false);
                if (_selected == page) { _selected = null; page.Visible = false; }
            }
            else if (page.PageVisible && _selected == null) SelectPage(page, true);
            RefreshHeaders();
        }

        /// <summary>The visible page at or before an index (after it when none before).</summary>
        private XtraTabPage FindVisiblePage(int index)
        {
            for (int i = Math.Min(index, _pages.Count - 1); i >= 0; i--) if (_pages[i].PageVisible) return _pages[i];
            for (int i = Math.Max(0, index); i < _pages.Count; i++) if (_pages[i].PageVisible) return _pages[i];
            return null;
        }

        private bool SelectPage(XtraTabPage page, bool canCancel, XtraTabPage removedPrev = null)
        {
            if (page == _selected) return true;
            XtraTabPage prev = removedPrev ?? _selected;
            TabPageChangingEventArgs ce = new TabPageChangingEventArgs(prev, page);
            OnSelectedPageChanging(ce);
            if (ce.Cancel && canCancel) return false;
            XtraTabPage old = _selected;
            _selected = page;
            if (page != null)
            {
                page.Bounds = PageBounds;
                page.Visible = true;
                page.BringToFront();
            }
            if (old != null && old != page) old.Visible = false;
            Invalidate();
            if (page != null) OnSelectedPageChanged(new TabPageChangedEventArgs(prev, page));
            return true;
        }

        #endregion

        #region layout and painting

        private bool HeaderShown { get { return _showTabHeader != DefaultBoolean.False; } }
        private bool Vertical { get { return _headerLocation == TabHeaderLocation.Left || _headerLocation == TabHeaderLocation.Right; } }
        private int ItemHeight { get { return HeaderFont.Height + 10; } }
        private Font HeaderFont { get { return AppearancePage.Header.Font ?? Font; } }

        private bool HasCloseButton(XtraTabPage page)
        {
            if (page.ShowCloseButton == DefaultBoolean.False) return false;
            switch (_closeMode)
            {
                case ClosePageButtonShowMode.InAllTabPageHeaders:
                case ClosePageButtonShowMode.InAllTabPagesAndTabControlHeader:
                    return true;
                case ClosePageButtonShowMode.InActiveTabPageHeader:
                // With the hover mode, only the active page gets a close button here, whereas
                // DevExpress also shows one on the header under the mouse. No mode draws a close
                // button on the control's own header panel here: the modes naming the tab control
                // header give per-page buttons only, and InTabControlHeader falls to the default
                // case like Default. DevExpress draws a header-panel close button for those modes.
                case ClosePageButtonShowMode.InActiveTabPageHeaderAndOnMouseHover:
                case ClosePageButtonShowMode.InActiveTabPageAndTabControlHeader:
                    return page == _selected;
                default:
                    return page.ShowCloseButton == DefaultBoolean.True;
            }
        }

        private static Rectangle CloseBox(Rectangle header)
        {
            return new Rectangle(header.Right - 18, header.Top + (header.Height - 12) / 2, 12, 12);
        }

        /// <summary>The area a page fills: the client area less the header strip.</summary>
        public Rectangle PageBounds
        {
            get
            {
                Rectangle c = ClientRectangle;
                if (!HeaderShown) return c;
                int s = Vertical ? _strip.Width : ItemHeight;
                switch (_headerLocation)
                {
                    case TabHeaderLocation.Bottom: return new Rectangle(c.X, c.Y, c.Width, Math.Max(0, c.Height - s));
                    case TabHeaderLocation.Left: return new Rectangle(c.X + s, c.Y, Math.Max(0, c.Width - s), c.Height);
                    case TabHeaderLocation.Right: return new Rectangle(c.X, c.Y, Math.Max(0, c.Width - s), c.Height);
                    default: return new Rectangle(c.X, c.Y + s, c.Width, Math.Max(0, c.Height - s));
                }
            }
        }

        /// <summary>Measures the headers again and places the pages.</summary>
        public void RefreshHeaders()
        {
            _headers.Clear();
            _strip = Rectangle.Empty;
            Rectangle c = ClientRectangle;
            if (HeaderShown)
            {
                List<XtraTabPage> shown = new List<XtraTabPage>();
                List<int> widths = new List<int>();
                Font font = HeaderFont;
                foreach (XtraTabPage page in _pages)
                {
                    if (!page.PageVisible) continue;
                    int w = TextRenderer.MeasureText(page.Text ?? "", font).Width + 16 + (page.Image != null ? 20 : 0);
                    if (HasCloseButton(page) || _closeMode != ClosePageButtonShowMode.Default) w += 18;
                    shown.Add(page); widths.Add(Math.Max(w, 40));
                }
                int h = ItemHeight;
                if (Vertical)
                {
                    int sw = 0;
                    foreach (int w in widths) sw = Math.Max(sw, w);
                    sw = Math.Min(Math.Max(sw, 40), Math.Max(40, c.Width / 2));
                    int x = _headerLocation == TabHeaderLocation.Left ? c.X : c.Right - sw;
                    _strip = new Rectangle(x, c.Y, sw, c.Height);
                    for (int i = 0; i < shown.Count; i++) _headers[shown[i]] = new Rectangle(x, c.Y + i * h, sw, h);
                }
                else
                {
                    int y = _headerLocation == TabHeaderLocation.Bottom ? c.Bottom - h : c.Y;
                    _strip = new Rectangle(c.X, y, c.Width, h);
                    int total = 0;
                    foreach (int w in widths) total += w;
                    // When the headers are wider than the control, they are squeezed
                    // proportionally, each to at least 24 pixels, so CalcHitInfo never reports
                    // PageHeaderButtons. DevExpress instead keeps header widths and shows scroll
                    // buttons in the header panel.
                    double scale = total > c.Width && total > 0 ? (double)c.Width / total : 1.0;
                    int x = c.X;
                    for (int i = 0; i < shown.Count; i++)
                    {
                        int w = Math.Max(24, (int)(widths[i] * scale));
                        _headers[shown[i]] = new Rectangle(x, y, w, h);
                        x += w;
                    }
                }
            }
            Rectangle pb = PageBounds;
            foreach (XtraTabPage page in _pages) if (page.Bounds != pb) page.Bounds = pb;
            Invalidate();
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            RefreshHeaders();
        }

        protected override void OnFontChanged(EventArgs e) { base.OnFontChanged(e); RefreshHeaders(); }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_strip.IsEmpty) return;
            Graphics g = e.Graphics;
            using (Brush b = new SolidBrush(ControlPaint.Light(BackColor)))
                g.FillRectangle(b, _strip);
            foreach (KeyValuePair<XtraTabPage, Rectangle> h in _headers)
            {
                XtraTabPage page = h.Key;
                Rectangle r = h.Value;
                bool active = page == _selected;
                AppearanceObject ap = active && AppearancePage.HeaderActive.Font != null ? AppearancePage.HeaderActive : AppearancePage.Header;
                Color back = active ? (page.BackColor.IsEmpty ? BackColor : page.BackColor) : ControlPaint.Light(BackColor);
                using (Brush b = new SolidBrush(back)) g.FillRectangle(b, r);
                g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
                Rectangle tr = new Rectangle(r.X + 6, r.Y, r.Width - 12, r.Height);
                if (page.Image != null)
                {
                    g.DrawImage(page.Image, new Rectangle(tr.X, r.Y + (r.Height - 16) / 2, 16, 16));
                    tr = new Rectangle(tr.X + 20, tr.Y, tr.Width - 20, tr.Height);
                }
                bool close = HasCloseButton(page);
                if (close) tr.Width -= 18;
                Color fore = !page.PageEnabled ? SystemColors.GrayText
                    : !page.Appearance.Header.ForeColor.IsEmpty ? page.Appearance.Header.ForeColor
                    : !ap.ForeColor.IsEmpty ? ap.ForeColor : ForeColor;
                TextRenderer.DrawText(g, page.Text ?? "", page.Appearance.Header.Font ?? ap.Font ?? Font, tr, fore,
                    TextFormatFlags.VerticalCenter | TextFormatFlags.HorizontalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
                if (close)
                {
                    Rectangle cb = CloseBox(r);
                    using (Pen p = new Pen(fore, 1.5f))
                    {
                        g.DrawLine(p, cb.Left + 2, cb.Top + 2, cb.Right - 2, cb.Bottom - 2);
                        g.DrawLine(p, cb.Right - 2, cb.Top + 2, cb.Left + 2, cb.Bottom - 2);
                    }
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                XtraTabHitInfo hit = CalcHitInfo(e.Location);
                if (hit.HitTest == XtraTabHitTest.PageHeader && hit.Page != null)
                {
                    if (HasCloseButton(hit.Page) && CloseBox(_headers[hit.Page]).Contains(e.Location))
                        PerformCloseButtonClick(hit.Page);
                    else if (hit.Page.PageEnabled)
                        SelectPage(hit.Page, true);
                }
            }
            base.OnMouseDown(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Middle)
            {
                XtraTabHitInfo hit = CalcHitInfo(e.Location);
                if (hit.HitTest == XtraTabHitTest.PageHeader && hit.Page != null && HasCloseButton(hit.Page)) PerformCloseButtonClick(hit.Page);
            }
            base.OnMouseUp(e);
        }

        protected override Size DefaultSize { get { return new Size(300, 200); } }

        #endregion
    }
}
