// Stand-in for the Internet Explorer browser ActiveX control (AxSHDocVw), a COM control that
// Linux and Mono don't have. It renders no page: Navigate raises BeforeNavigate2 and, unless a
// handler cancels it, keeps the address it went to and paints it as text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace AxSHDocVw
{
    public delegate void DWebBrowserEvents2_BeforeNavigate2EventHandler(object sender, DWebBrowserEvents2_BeforeNavigate2Event e);

    public class DWebBrowserEvents2_BeforeNavigate2Event
    {
        public object uRL;
        public bool cancel;

        public DWebBrowserEvents2_BeforeNavigate2Event(object uRL)
        {
            this.uRL = uRL;
        }
    }

    public class AxWebBrowser : Control, ISupportInitialize
    {
        public AxHost.State OcxState;
        public ContainerControl ContainingControl;
        public string LocationURL = "";

        public event DWebBrowserEvents2_BeforeNavigate2EventHandler BeforeNavigate2;

        public AxWebBrowser()
        {
            BackColor = Color.White;
        }

        public void Navigate(string url)
        {
            DWebBrowserEvents2_BeforeNavigate2Event e = new DWebBrowserEvents2_BeforeNavigate2Event(url);
            if (BeforeNavigate2 != null)
                BeforeNavigate2(this, e);
            if (e.cancel)
                return;
            LocationURL = url;
            Invalidate();
        }

        public void Stop()
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.DrawString(LocationURL, Font, Brushes.Black, ClientRectangle);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
