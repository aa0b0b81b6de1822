// Stand-in for GeckoFx's GeckoWebBrowser: the browser is a renderer, so this plain control keeps the address it is sent to, raises Navigating (cancellable) and Navigated, and shows the address.
using System;
using System.Drawing;
using System.Windows.Forms;
using Gecko.Events;

namespace Gecko
{
    public partial class GeckoWebBrowser : Control
    {
        public GeckoWebBrowser()
        {
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        /// <summary>The address of the page it holds (null before the first navigation).</summary>
        public Uri Url { get; private set; }

        public string DocumentTitle { get { return Url == null ? "" : Url.Host; } }

        public event EventHandler<GeckoNavigatingEventArgs> Navigating;
        public event EventHandler<GeckoNavigatedEventArgs> Navigated;

        /// <summary>Goes to the address unless a Navigating handler cancels; true when it went.</summary>
        public bool Navigate(string url)
        {
            if (string.IsNullOrWhiteSpace(url)) return false;
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + url, UriKind.Absolute, out uri)) return false;
            GeckoNavigatingEventArgs e = new GeckoNavigatingEventArgs(uri);
            EventHandler<GeckoNavigatingEventArgs> navigating = Navigating;
            if (navigating != null) navigating(this, e);
            if (e.Cancel) return false;
            Url = uri;
            Invalidate();
            EventHandler<GeckoNavigatedEventArgs> navigated = Navigated;
            if (navigated != null) navigated(this, new GeckoNavigatedEventArgs(uri));
            return true;
        }

        public void Reload() { if (Url != null) Navigate(Url.AbsoluteUri); }

        public void Stop() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = Url == null ? "(空白页)" : "网页：" + Url.AbsoluteUri;
            using (StringFormat f = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
                e.Graphics.DrawString(text, Font, Brushes.Gray, ClientRectangle, f);
        }
    }
}

namespace Gecko.Events
{
    /// <summary>Raised before the browser goes to Uri; setting Cancel keeps the current page.</summary>
    public partial class GeckoNavigatingEventArgs : System.ComponentModel.CancelEventArgs
    {
        public GeckoNavigatingEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; private set; }
    }

    public partial class GeckoNavigatedEventArgs : EventArgs
    {
        public GeckoNavigatedEventArgs(Uri uri) { Uri = uri; }
        public Uri Uri { get; private set; }
    }
}
