// Stand-in for DevExpress WinForms (DevExpress.XtraBars): bar manager, bar items and a PopupMenu over a ContextMenuStrip.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraBars
{
    public enum MenuDrawMode { Default, SmallImagesText, LargeImagesText, SkinMenu, LargeImagesTextDescription }
    public enum BarItemVisibility { Always, Never, OnlyInCustomizing, OnlyInRuntime }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    public partial class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item, BarItemLink link) { Item = item; Link = link; }
        public BarItem Item { get; private set; }
        public BarItemLink Link { get; private set; }
    }

    /// <summary>Keeps the bar settings of a form; the stand-in draws no bars of its own.</summary>
    public partial class BarManager : Component, ISupportInitialize
    {
        public BarManager() { DockControls = new BarDockControlCollection(); Items = new List<BarItem>(); }
        public BarManager(IContainer container) : this() { if (container != null) container.Add(this); }

        public BarDockControlCollection DockControls { get; private set; }
        public List<BarItem> Items { get; private set; }
        public Control Form { get; set; }
        public int MaxItemId { get; set; }
        /// <summary>
        /// Both calls are empty here. The DevExpress BarManager uses this BeginInit/EndInit pair to
        /// set up the bars it manages and docks.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>An empty zero-size control where a bar would dock.</summary>
    public partial class BarDockControl : Control
    {
        public BarDockControl() { TabStop = false; }
        protected override Size DefaultSize { get { return Size.Empty; } }
    }

    public partial class BarDockControlCollection : IEnumerable<BarDockControl>
    {
        private readonly List<BarDockControl> _list = new List<BarDockControl>();
        public int Count { get { return _list.Count; } }
        public BarDockControl this[int index] { get { return _list[index]; } }
        public void Add(BarDockControl control) { _list.Add(control); }
        public IEnumerator<BarDockControl> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>A command; ItemClick is raised with the item as sender.</summary>
    public partial class BarItem : Component
    {
        private bool _enabled = true;
        public BarItem() { Caption = ""; Visibility = BarItemVisibility.Always; }

        public string Caption { get; set; }
        public string Name { get; set; }
        public object Tag { get; set; }
        public bool Enabled { get { return _enabled; } set { _enabled = value; } }
        public BarItemVisibility Visibility { get; set; }
        public int Id { get; set; }
        public BarManager Manager { get; set; }
        public Image Glyph { get; set; }

        public event ItemClickEventHandler ItemClick;

        /// <summary>Raises ItemClick as a click of the user would.</summary>
        public void PerformClick() { PerformClick(null); }

        internal void PerformClick(BarItemLink link)
        {
            if (!Enabled) return;
            OnClick(link);
        }

        /// <summary>
        /// Only the item's own ItemClick is raised. The BarManager here has no ItemClick event,
        /// unlike DevExpress, whose BarManager also raises ItemClick for every item it owns.
        /// </summary>
        protected virtual void OnClick(BarItemLink link) { ItemClick?.Invoke(this, new ItemClickEventArgs(this, link)); }
    }

    public partial class BarButtonItem : BarItem
    {
        public BarButtonItem() { }
        public BarButtonItem(BarManager manager, string caption) { Manager = manager; Caption = caption ?? ""; }
    }

    /// <summary>The place of an item in a menu.</summary>
    public partial class BarItemLink
    {
        internal BarItemLink(BarItem item) { Item = item; }
        public BarItem Item { get; private set; }
        public string Caption { get { return Item.Caption; } }
        public bool BeginGroup { get; set; }
        /// <summary>
        /// Every Visibility except Never counts as visible here, so OnlyInCustomizing items still
        /// appear in the menu. DevExpress shows those items only in customization mode.
        /// </summary>
        public bool Visible { get { return Item.Visibility != BarItemVisibility.Never; } }
    }

    public partial class BarItemLinkCollection : IEnumerable<BarItemLink>
    {
        private readonly List<BarItemLink> _list = new List<BarItemLink>();
        public int Count { get { return _list.Count; } }
        public BarItemLink this[int index] { get { return _list[index]; } }
        internal void Add(BarItemLink link) { _list.Add(link); }
        internal void Clear() { _list.Clear(); }
        public bool Remove(BarItemLink link) { return _list.Remove(link); }
        public IEnumerator<BarItemLink> GetEnumerator() { return _list.GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return _list.GetEnumerator(); }
    }

    /// <summary>
    /// A menu of item links. ShowPopup builds a ContextMenuStrip from ItemLinks (caption, enabled, visibility)
    /// and shows it; choosing an entry raises the item's ItemClick.
    /// </summary>
    public partial class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip _strip;

        public PopupMenu() { ItemLinks = new BarItemLinkCollection(); }
        public PopupMenu(IContainer container) : this() { if (container != null) container.Add(this); }
        public PopupMenu(BarManager manager) : this() { Manager = manager; }

        public BarManager Manager { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// MenuDrawMode is stored only. CreateContextMenuStrip builds the same plain menu for every
        /// mode, whereas DevExpress changes the image size and layout of the menu by this setting.
        /// </summary>
        public MenuDrawMode MenuDrawMode { get; set; }
        public BarItemLinkCollection ItemLinks { get; private set; }
        public bool Visible { get { return _strip != null && _strip.Visible; } }

        public event CancelEventHandler BeforePopup;
        public event EventHandler Popup;
        public event EventHandler CloseUp;

        public BarItemLink AddItem(BarItem item)
        {
            BarItemLink link = new BarItemLink(item);
            ItemLinks.Add(link);
            return link;
        }

        public void AddItems(BarItem[] items) { foreach (BarItem item in items) AddItem(item); }

        public void ClearLinks() { ItemLinks.Clear(); }

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Shows the menu at a screen point.</summary>
        public void ShowPopup(Point screenPoint) { Show(null, screenPoint); }

        /// <summary>Shows the menu at a point of a control.</summary>
        public void ShowPopup(Control control, Point location) { Show(control, location); }

        public void HidePopup() { if (_strip != null) _strip.Close(); }

        /// <summary>The menu as WinForms items (rebuilt on each call).</summary>
        public ContextMenuStrip CreateContextMenuStrip()
        {
            ContextMenuStrip strip = new ContextMenuStrip();
            foreach (BarItemLink l in ItemLinks)
            {
                BarItemLink link = l;
                if (!link.Visible) continue;
                if (link.BeginGroup && strip.Items.Count > 0) strip.Items.Add(new ToolStripSeparator());
                ToolStripMenuItem mi = new ToolStripMenuItem(link.Caption, link.Item.Glyph) { Enabled = link.Item.Enabled, Tag = link };
                mi.Click += (s, e) => link.Item.PerformClick(link);
                strip.Items.Add(mi);
            }
            strip.Closed += (s, e) => CloseUp?.Invoke(this, EventArgs.Empty);
            return strip;
        }

        private void Show(Control control, Point location)
        {
            CancelEventArgs ce = new CancelEventArgs();
            BeforePopup?.Invoke(this, ce);
            if (ce.Cancel) return;
            if (_strip != null) { _strip.Close(); _strip.Dispose(); }
            _strip = CreateContextMenuStrip();
            Popup?.Invoke(this, EventArgs.Empty);
            if (control != null) _strip.Show(control, location); else _strip.Show(location);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _strip != null) { _strip.Dispose(); _strip = null; }
            base.Dispose(disposing);
        }
    }
}
