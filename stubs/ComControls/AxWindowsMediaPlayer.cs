// Stand-in for the Windows Media Player ActiveX control (AxWMPLib / WMPLib), a COM control that
// Linux and Mono don't have. It plays nothing: it keeps the URL, the settings and the play state
// that the program sets, raises the control's events and paints its URL and status as text.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace WMPLib
{
    public enum WMPPlayState
    {
        wmppsUndefined = 0,
        wmppsStopped = 1,
        wmppsPaused = 2,
        wmppsPlaying = 3,
        wmppsMediaEnded = 8,
        wmppsTransitioning = 9,
        wmppsReady = 10,
    }
}

namespace AxWMPLib
{
    using WMPLib;

    public delegate void _WMPOCXEvents_PlayStateChangeEventHandler(object sender, _WMPOCXEvents_PlayStateChangeEvent e);

    public class _WMPOCXEvents_PlayStateChangeEvent
    {
        public int newState;

        public _WMPOCXEvents_PlayStateChangeEvent(int newState)
        {
            this.newState = newState;
        }
    }

    public class WMPSettings
    {
        private int volumeValue = 50;
        public bool autoStart = true;
        public bool mute;

        public int volume
        {
            get { return volumeValue; }
            set { volumeValue = Math.Max(0, Math.Min(100, value)); }
        }
    }

    public class WMPControls
    {
        private readonly AxWindowsMediaPlayer player;
        public double currentPosition;

        public WMPControls(AxWindowsMediaPlayer player)
        {
            this.player = player;
        }

        public void play()
        {
            // Playing is set at once, inside this call, and nothing is rendered. The real control
            // loads the media and reports Playing later.
            player.SetState(WMPPlayState.wmppsPlaying, "Playing");
        }

        public void stop()
        {
            currentPosition = 0;
            player.SetState(WMPPlayState.wmppsStopped, "Stopped");
        }
    }

    /// <summary>
    /// duration stays 0 for every URL in this stub, whereas the real control reports the loaded
    /// media's length.
    /// </summary>
    public class WMPMedia
    {
        // A stream of unknown length.
        public double duration = 0;
    }

    public class AxWindowsMediaPlayer : Control, ISupportInitialize
    {
        private string url = "";
        public AxHost.State OcxState;
        public ContainerControl ContainingControl;
        public readonly WMPSettings settings = new WMPSettings();
        public readonly WMPMedia currentMedia = new WMPMedia();
        public readonly WMPControls Ctlcontrols;
        public WMPPlayState playState = WMPPlayState.wmppsUndefined;
        public string status = "";
        public bool fullScreen;
        public string uiMode = "full";

        public event _WMPOCXEvents_PlayStateChangeEventHandler PlayStateChange;
        public event EventHandler StatusChange;

        public AxWindowsMediaPlayer()
        {
            Ctlcontrols = new WMPControls(this);
            BackColor = Color.Black;
            ForeColor = Color.White;
        }

        public string URL
        {
            get { return url; }
            set
            {
                url = value;
                if (settings.autoStart)
                    Ctlcontrols.play();
                else
                    SetState(WMPPlayState.wmppsReady, "Ready");
            }
        }

        public void ShowPropertyPages()
        {
            // Shows a plain message box where the real control opens its property pages.
            MessageBox.Show("URL: " + url + "\nState: " + playState + "\nVolume: " + settings.volume
                + (settings.mute ? " (mute)" : ""), "Windows Media Player");
        }

        internal void SetState(WMPPlayState state, string text)
        {
            playState = state;
            status = text;
            Invalidate();
            if (PlayStateChange != null)
                PlayStateChange(this, new _WMPOCXEvents_PlayStateChangeEvent((int)state));
            if (StatusChange != null)
                StatusChange(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            string text = url + "\n" + status + (fullScreen ? " (full screen)" : "") + (settings.mute ? " (mute)" : "");
            using (Brush brush = new SolidBrush(ForeColor))
                e.Graphics.DrawString(text, Font, brush, ClientRectangle);
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
