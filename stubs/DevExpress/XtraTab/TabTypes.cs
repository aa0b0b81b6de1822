// Stand-in for DevExpress WinForms (DevExpress.XtraTab): tab enums, page events and the page appearance bag.
using System;
using System.ComponentModel;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }
    public enum ClosePageButtonShowMode
    {
        Default, InAllTabPageHeaders, InActiveTabPageHeader, InActiveTabPageHeaderAndOnMouseHover,
        InAllTabPagesAndTabControlHeader, InActiveTabPageAndTabControlHeader, InTabControlHeader
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);
    public delegate void TabPageChangingEventHandler(object sender, TabPageChangingEventArgs e);

    public partial class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    public partial class TabPageChangingEventArgs : CancelEventArgs
    {
        public TabPageChangingEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    /// <summary>Appearance of tab headers and page areas.</summary>
    public partial class PageAppearance
    {
        /// <summary>
        /// Only Header, HeaderActive and PageClient exist here, while the DevExpress PageAppearance
        /// also has HeaderDisabled and HeaderHotTracked.
        /// </summary>
        public PageAppearance()
        {
            Header = new AppearanceObject(); HeaderActive = new AppearanceObject(); PageClient = new AppearanceObject();
            Header.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            HeaderActive.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
            PageClient.Changed += (s, e) => Changed?.Invoke(this, EventArgs.Empty);
        }
        public event EventHandler Changed;
        public AppearanceObject Header { get; private set; }
        public AppearanceObject HeaderActive { get; private set; }
        public AppearanceObject PageClient { get; private set; }
    }
}

namespace DevExpress.XtraTab.ViewInfo
{
    public enum XtraTabHitTest { None, PageHeader, PageHeaderButtons, PageClient, PageHeaderPanel }

    /// <summary>What lies under a point of a tab control.</summary>
    public partial class XtraTabHitInfo
    {
        public XtraTabHitInfo(System.Drawing.Point hitPoint, XtraTabHitTest hitTest, XtraTabPage page) { HitPoint = hitPoint; HitTest = hitTest; Page = page; }
        public System.Drawing.Point HitPoint { get; private set; }
        public XtraTabHitTest HitTest { get; private set; }
        public XtraTabPage Page { get; private set; }
    }

    /// <summary>Arguments of XtraTabControl.CloseButtonClick (raised as EventArgs): the page whose close button was pressed.</summary>
    public partial class ClosePageButtonEventArgs : EventArgs
    {
        public ClosePageButtonEventArgs(XtraTabPage prevPage, XtraTabPage page) { PrevPage = prevPage; Page = page; }
        public XtraTabPage PrevPage { get; private set; }
        public XtraTabPage Page { get; private set; }
    }
}
