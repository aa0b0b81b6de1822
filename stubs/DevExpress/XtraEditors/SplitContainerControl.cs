// Stand-in for DevExpress WinForms (DevExpress.XtraEditors): SplitContainerControl: two panels and a draggable splitter.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors
{
    /// <summary>One side of a SplitContainerControl.</summary>
    public partial class SplitGroupPanel : PanelControl
    {
        public SplitGroupPanel(SplitContainerControl owner)
        {
            Owner = owner;
            BorderStyle = BorderStyles.NoBorder;
        }

        public SplitContainerControl Owner { get; private set; }
        /// <summary>
        /// MinSize limits only mouse drags in this stub; setting SplitterPosition in code or
        /// resizing the control can still shrink a panel below it, whereas DevExpress keeps each
        /// panel at or above its MinSize.
        /// </summary>
        public int MinSize { get; set; }
    }

    /// <summary>
    /// Two panels split by a bar the user can drag. Horizontal (the default) puts them side by side.
    /// SplitterPosition is the size of the fixed panel (Panel2 when FixedPanel is Panel2, otherwise Panel1),
    /// which keeps its size when the control is resized. PanelVisibility and Collapsed show one panel only.
    /// </summary>
    public partial class SplitContainerControl : Control, ISupportInitialize
    {
        private const int SplitterSize = 6;
        private int _position = 100;
        private bool _horizontal = true, _collapsed;
        private SplitPanelVisibility _visibility = SplitPanelVisibility.Both;
        private SplitFixedPanel _fixedPanel = SplitFixedPanel.Panel1;
        private BorderStyles _borderStyle = BorderStyles.Default;
        private int _dragOffset = -1;
        private int _initCount;

        public SplitContainerControl()
        {
            SetStyle(ControlStyles.ContainerControl | ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            Appearance = new AppearanceObject();
            Appearance.Changed += (s, e) => Appearance.ApplyTo(this);
            Panel1 = new SplitGroupPanel(this) { Name = "Panel1" };
            Panel2 = new SplitGroupPanel(this) { Name = "Panel2" };
            Controls.Add(Panel1);
            Controls.Add(Panel2);
            CollapsePanel = SplitCollapsePanel.None;
        }

        public SplitGroupPanel Panel1 { get; private set; }
        public SplitGroupPanel Panel2 { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public SplitCollapsePanel CollapsePanel { get; set; }
        /// <summary>
        /// BorderStyle is stored and triggers a repaint, but this stub never draws a border, so the
        /// value has no visible effect, unlike DevExpress, which draws the chosen border style.
        /// </summary>
        public BorderStyles BorderStyle { get { return _borderStyle; } set { _borderStyle = value; Invalidate(); } }

        public event EventHandler SplitterPositionChanged;
        public event EventHandler SplitterMoved;
        public event EventHandler SplitGroupPanelCollapsed;

        /// <summary>True: Panel1 left, Panel2 right; false: Panel1 on top.</summary>
        public bool Horizontal { get { return _horizontal; } set { if (_horizontal == value) return; _horizontal = value; LayoutPanels(); } }

        public SplitFixedPanel FixedPanel { get { return _fixedPanel; } set { _fixedPanel = value; LayoutPanels(); } }

        public SplitPanelVisibility PanelVisibility { get { return _visibility; } set { if (_visibility == value) return; _visibility = value; LayoutPanels(); } }

        /// <summary>Hides CollapsePanel (when one is set) until Collapsed is false again.</summary>
        public bool Collapsed
        {
            get { return _collapsed; }
            set
            {
                if (_collapsed == value) return;
                _collapsed = value;
                LayoutPanels();
                SplitGroupPanelCollapsed?.Invoke(this, EventArgs.Empty);
            }
        }

        public int SplitterPosition
        {
            get { return _position; }
            set
            {
                if (value < 0) value = 0;
                if (_position == value) return;
                _position = value;
                LayoutPanels();
                OnSplitterPositionChanged(EventArgs.Empty);
            }
        }

        /// <summary>The bar between the panels (empty when one panel fills the control).</summary>
        public Rectangle SplitterBounds { get; private set; }

        public void SetPanelCollapsed(bool collapsed) { Collapsed = collapsed; }

        protected virtual void OnSplitterPositionChanged(EventArgs e) { SplitterPositionChanged?.Invoke(this, e); }
        protected virtual void OnSplitterMoved(EventArgs e) { SplitterMoved?.Invoke(this, e); }

        public void BeginInit() { _initCount++; }
        public void EndInit() { if (_initCount > 0 && --_initCount == 0) LayoutPanels(); }

        private int Extent { get { return _horizontal ? ClientSize.Width : ClientSize.Height; } }

        private SplitPanelVisibility EffectiveVisibility
        {
            get
            {
                if (_collapsed && CollapsePanel == SplitCollapsePanel.Panel1 && _visibility == SplitPanelVisibility.Both) return SplitPanelVisibility.Panel2;
                if (_collapsed && CollapsePanel == SplitCollapsePanel.Panel2 && _visibility == SplitPanelVisibility.Both) return SplitPanelVisibility.Panel1;
                return _visibility;
            }
        }

        private int _lastExtent;

        /// <summary>With FixedPanel None both panels keep their share when the control is resized.</summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            int extent = Extent;
            if (_fixedPanel == SplitFixedPanel.None && _lastExtent > 0 && extent > 0 && extent != _lastExtent && _initCount == 0)
            {
                _position = (int)Math.Round((double)_position * extent / _lastExtent);
                OnSplitterPositionChanged(EventArgs.Empty);
            }
            _lastExtent = extent;
            base.OnSizeChanged(e);
        }

        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            LayoutPanels();
        }

        private void LayoutPanels()
        {
            if (Panel1 == null || Panel2 == null || _initCount > 0) return;
            Rectangle client = ClientRectangle;
            SplitPanelVisibility vis = EffectiveVisibility;
            if (vis != SplitPanelVisibility.Both)
            {
                SplitGroupPanel shown = vis == SplitPanelVisibility.Panel1 ? Panel1 : Panel2;
                SplitGroupPanel hidden = vis == SplitPanelVisibility.Panel1 ? Panel2 : Panel1;
                hidden.Visible = false;
                shown.Bounds = client;
                shown.Visible = true;
                SplitterBounds = Rectangle.Empty;
                return;
            }
            int extent = Extent;
            int fixedSize = Math.Max(0, Math.Min(_position, extent - SplitterSize));
            int size1 = _fixedPanel == SplitFixedPanel.Panel2 ? extent - SplitterSize - fixedSize : fixedSize;
            if (size1 < 0) size1 = 0;
            int start2 = size1 + SplitterSize;
            int size2 = Math.Max(0, extent - start2);
            if (_horizontal)
            {
                Panel1.Bounds = new Rectangle(0, 0, size1, client.Height);
                Panel2.Bounds = new Rectangle(start2, 0, size2, client.Height);
                SplitterBounds = new Rectangle(size1, 0, SplitterSize, client.Height);
            }
            else
            {
                Panel1.Bounds = new Rectangle(0, 0, client.Width, size1);
                Panel2.Bounds = new Rectangle(0, start2, client.Width, size2);
                SplitterBounds = new Rectangle(0, size1, client.Width, SplitterSize);
            }
            Panel1.Visible = true;
            Panel2.Visible = true;
            Invalidate();
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (e.Button == MouseButtons.Left && SplitterBounds.Contains(e.Location))
            {
                _dragOffset = _horizontal ? e.X - SplitterBounds.X : e.Y - SplitterBounds.Y;
                Capture = true;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (_dragOffset >= 0)
            {
                int start = (_horizontal ? e.X : e.Y) - _dragOffset;
                start = Math.Max(Panel1.MinSize, Math.Min(start, Extent - SplitterSize - Panel2.MinSize));
                SplitterPosition = _fixedPanel == SplitFixedPanel.Panel2 ? Extent - SplitterSize - start : start;
            }
            else
            {
                Cursor = SplitterBounds.Contains(e.Location) ? (_horizontal ? Cursors.VSplit : Cursors.HSplit) : Cursors.Default;
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (_dragOffset >= 0)
            {
                _dragOffset = -1;
                Capture = false;
                OnSplitterMoved(EventArgs.Empty);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (SplitterBounds.IsEmpty) return;
            using (Brush b = new SolidBrush(ControlPaint.Dark(BackColor, 0.05f)))
                e.Graphics.FillRectangle(b, SplitterBounds);
        }

        protected override Size DefaultSize { get { return new Size(400, 200); } }
    }
}
