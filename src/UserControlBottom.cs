/*
 * A bottom bar for a media player window that shows the current item's status, name, web link,
 * description and schedule, and offers play, stop, full-screen, favorite, tools and mute buttons
 * plus a vertical volume slider. The host fills it in through the user_ methods. It listens on
 * ClickButton_Event, which receives one command string per button, and on ClickVolume_Event, which
 * receives the slider value. The web and schedule labels open the address held in their Tag, but
 * only http and https. A grip image in the lower right corner resizes the parent form while the
 * mouse is dragged on it.
 */
namespace OnLineLive
{
    using System;
    using System.Drawing;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Diagnostics;
    using OnLineLive.XML;
    using AxWMPLib;
    using WMPLib;
    using onlineliveControls;

    /// <summary>
    /// Summary description for UserControlBottom.
    /// </summary>
    public class UserControlBottom : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panelBox;
        private System.Windows.Forms.Panel panelFill;
        private System.Windows.Forms.ProgressBar progressBar1;
        private onlineliveControls.UserControlBoton userControlBotonStatus;
        private onlineliveControls.UserControlBoton userControlBotonName;
        private onlineliveControls.UserControlBoton userControlBotonWeb;
        private onlineliveControls.UserControlBoton userControlBotonDescription;
        private onlineliveControls.UserControlBoton userControlBotonSch;
        private onlineliveControls.UserControlBotonTools userControlBotonToolsPlay;
        private onlineliveControls.UserControlBotonTools userControlBotonToolsMute;
        private onlineliveControls.UserControlBotonTools userControlBotonToolsTools;
        private onlineliveControls.UserControlBotonTools userControlBotonToolsFav;
        private onlineliveControls.UserControlBotonTools userControlBotonToolsFull;
        private onlineliveControls.UserControlBotonTools userControlBotonToolsStop;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TrackBar trackBar1;
        private System.Windows.Forms.Panel panel2;
        #region declarations
        //propiedad delegado para usar el evento click
        private ClickButtonEventHandler m_ClickButton_Event;

        //propiedad delegado para usar el evento click
        private ClickVolumeEventHandler m_ClickVolume_Event;
        #endregion
        //controles
        System.Windows.Forms.Control m_control = null;

        #region events

        //delegado para usar el evento del clik de los botones
        public event ClickButtonEventHandler ClickButton_Event
        {
            // Handlers are stored in the private delegate field so the click handlers below can
            // invoke it. With no subscribers the field is null, which is why every raise site
            // checks for null first.
            add
            {
                m_ClickButton_Event += value;
            }
            remove
            {
                m_ClickButton_Event -= value;
            }
        }
        //delegado para usar el evento del clik del slider del volumen
        public event ClickVolumeEventHandler ClickVolume_Event
        {
            add
            {
                m_ClickVolume_Event += value;
            }
            remove
            {
                m_ClickVolume_Event -= value;
            }
        }
        #endregion

        #region user metodos
        /// <summary>
        /// The label always keeps the "Status: " prefix, so callers pass only the value.
        /// </summary>
        public void user_setStatus(String status)
        {
            //queremos un ctl.text para saber la informacion de status
            userControlBotonStatus.Text = "Status: " + status;

        }

        public void user_setBottonFavorite(bool favorites)
        {
            // user_DisableControl means disabled, so the flag is inverted: passing true enables
            // the favorite button.
            userControlBotonToolsFav.user_DisableControl = !favorites;
        }

        public void user_setBottonsPlay(bool playEnabled)
        {
            userControlBotonToolsPlay.user_DisableControl = !playEnabled;
        }

        public void user_setBottonsStop(bool stopEnabled)
        {
            userControlBotonToolsStop.user_DisableControl = !stopEnabled;
        }

        /// <summary>
        /// ProgressBar throws ArgumentOutOfRangeException if val lies outside min..max, so callers
        /// must keep min &lt;= val &lt;= max.
        /// </summary>
        public void user_setProgressBar(int max, int min, int val)
        {
            progressBar1.Minimum = min;
            progressBar1.Maximum = max;
            progressBar1.Value = val;
        }

        public void user_setOtherData(string name, string web, string description, string sch)
        {
            // A null web or sch throws at Equals. The empty catch then skips the remaining
            // assignments, and the labels set before that point keep their new text.
            try
            {
                userControlBotonName.Text = "Name: " + name;
                userControlBotonWeb.Text = "Web: " + web;
                // The raw web string goes into Tag because the click handler opens Tag, not the
                // displayed text with its prefix.
                userControlBotonWeb.Tag = web;
                userControlBotonDescription.Text = "Description: " + description;
                userControlBotonWeb.user_DisableControl = web.Equals("");

                // The schedule Tag is replaced only for a non-empty value. An empty sch disables
                // the label but leaves the previous Tag in place.
                if (!sch.Equals(""))
                {
                    userControlBotonSch.Tag = sch;
                    userControlBotonSch.user_DisableControl = false;
                }
                else
                {
                    userControlBotonSch.user_DisableControl = true;
                }
            }
            catch { }
        }
        /// <summary>
        /// The slider range is 0..100 from the designer, and values outside it throw. Setting a
        /// different value raises ValueChanged, so ClickVolume_Event also fires for programmatic
        /// changes.
        /// </summary>
        public void user_setVolume(int vol)
        {
            //queremos un ctl.text para saber la informacion de volumen
            trackBar1.Value = vol;
        }
        #endregion

        #region user repaint
        /// <summary>
        /// The colors are copied from the shared static settings, so later changes to
        /// RadiosStructure colors appear only after this is called again.
        /// </summary>
        public void User_repaint()
        {
            this.panelBox.BackColor = XML.RadiosStructure.APP_BACKCOLOR_FRAME;
            this.panelFill.BackColor = XML.RadiosStructure.APP_BACKCOLOR_BODY;
        }
        #endregion
        private System.ComponentModel.Container components = null;
        /// <summary>
        /// Drag state shared by the three grip mouse handlers: resizing is true between MouseDown
        /// and MouseUp, and startx/starty hold the press point inside the grip.
        /// </summary>
        private bool resizing = false;
        private int startx = 0;
        private int starty = 0;

        /// <summary>
        /// InitializeComponent must run first because it creates every child control used below.
        /// </summary>
        public UserControlBottom()
        {
            InitializeComponent();

            setToolsTips();

            userControlBotonStatus.Text = "Status: ";
            userControlBotonName.Text = "Name: ";
            userControlBotonWeb.Text = "Web: ";
            userControlBotonDescription.Text = "Description: ";
            userControlBotonSch.Text = "Schedule: ";
            
            userControlBotonToolsPlay.user_MakeType(UserControlBotonTools.toolType.Play);
            // The designer leaves Play, Stop and Favorite enabled; these calls start them disabled
            // until the host enables them through the user_setBotton methods.
            userControlBotonToolsPlay.user_DisableControl = true;
            userControlBotonToolsStop.user_MakeType(UserControlBotonTools.toolType.Stop);
            userControlBotonToolsStop.user_DisableControl = true;
            userControlBotonToolsFull.user_MakeType(UserControlBotonTools.toolType.Full);
            userControlBotonToolsFav.user_MakeType(UserControlBotonTools.toolType.Favorite);
            userControlBotonToolsFav.user_DisableControl = true;
            userControlBotonToolsTools.user_MakeType(UserControlBotonTools.toolType.Tools);
            userControlBotonToolsMute.user_MakeType(UserControlBotonTools.toolType.Mute);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #region setToolsTips
        /// <summary>
        /// Only the Play button gets a tooltip. Delays are in milliseconds: 500 before showing,
        /// 5000 before hiding.
        /// </summary>
        void setToolsTips()
        {
            System.Windows.Forms.ToolTip toolTip1 = new System.Windows.Forms.ToolTip();
            toolTip1.AutoPopDelay = 5000;
            toolTip1.InitialDelay = 500;
            toolTip1.ReshowDelay = 500;
            // Force the ToolTip text to be displayed whether or not the form is active.
            toolTip1.ShowAlways = true;
            // Set up the ToolTip text for the Play button.
            toolTip1.SetToolTip(userControlBotonToolsPlay, "Play Media");
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(UserControlBottom));
            this.panelBox = new System.Windows.Forms.Panel();
            this.panelFill = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.trackBar1 = new System.Windows.Forms.TrackBar();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.userControlBotonToolsMute = new onlineliveControls.UserControlBotonTools();
            this.userControlBotonToolsTools = new onlineliveControls.UserControlBotonTools();
            this.userControlBotonToolsFav = new onlineliveControls.UserControlBotonTools();
            this.userControlBotonToolsFull = new onlineliveControls.UserControlBotonTools();
            this.userControlBotonToolsStop = new onlineliveControls.UserControlBotonTools();
            this.userControlBotonToolsPlay = new onlineliveControls.UserControlBotonTools();
            this.userControlBotonSch = new onlineliveControls.UserControlBoton();
            this.userControlBotonDescription = new onlineliveControls.UserControlBoton();
            this.userControlBotonWeb = new onlineliveControls.UserControlBoton();
            this.userControlBotonName = new onlineliveControls.UserControlBoton();
            this.userControlBotonStatus = new onlineliveControls.UserControlBoton();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelBox.SuspendLayout();
            this.panelFill.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // panelBox
            // 
            this.panelBox.BackColor = System.Drawing.Color.White;
            this.panelBox.Controls.Add(this.panelFill);
            this.panelBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBox.Location = new System.Drawing.Point(0, 0);
            this.panelBox.Name = "panelBox";
            this.panelBox.Size = new System.Drawing.Size(584, 96);
            this.panelBox.TabIndex = 0;
            // 
            // panelFill
            // 
            this.panelFill.BackColor = System.Drawing.Color.LightGray;
            this.panelFill.Controls.Add(this.panel2);
            this.panelFill.Controls.Add(this.trackBar1);
            this.panelFill.Controls.Add(this.panel1);
            this.panelFill.Controls.Add(this.pictureBox1);
            this.panelFill.Controls.Add(this.userControlBotonToolsMute);
            this.panelFill.Controls.Add(this.userControlBotonToolsTools);
            this.panelFill.Controls.Add(this.userControlBotonToolsFav);
            this.panelFill.Controls.Add(this.userControlBotonToolsFull);
            this.panelFill.Controls.Add(this.userControlBotonToolsStop);
            this.panelFill.Controls.Add(this.userControlBotonToolsPlay);
            this.panelFill.Controls.Add(this.userControlBotonSch);
            this.panelFill.Controls.Add(this.userControlBotonDescription);
            this.panelFill.Controls.Add(this.userControlBotonWeb);
            this.panelFill.Controls.Add(this.userControlBotonName);
            this.panelFill.Controls.Add(this.userControlBotonStatus);
            this.panelFill.Controls.Add(this.progressBar1);
            this.panelFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFill.Location = new System.Drawing.Point(0, 0);
            this.panelFill.Name = "panelFill";
            this.panelFill.Size = new System.Drawing.Size(584, 96);
            this.panelFill.TabIndex = 0;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.panel2.Dock = System.Windows.Forms.DockStyle.Right;
            this.panel2.Location = new System.Drawing.Point(581, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(3, 93);
            this.panel2.TabIndex = 36;
            // 
            // trackBar1
            // 
            this.trackBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.trackBar1.AutoSize = false;
            this.trackBar1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.trackBar1.Location = new System.Drawing.Point(550, 6);
            this.trackBar1.Maximum = 100;
            this.trackBar1.Name = "trackBar1";
            this.trackBar1.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.trackBar1.Size = new System.Drawing.Size(25, 82);
            this.trackBar1.TabIndex = 35;
            this.trackBar1.TickStyle = System.Windows.Forms.TickStyle.None;
            this.trackBar1.ValueChanged += new System.EventHandler(this.trackBar1_ValueChanged);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 93);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(584, 3);
            this.panel1.TabIndex = 34;
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Cursor = System.Windows.Forms.Cursors.SizeNWSE;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(560, 72);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(24, 24);
            this.pictureBox1.TabIndex = 33;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ctl_MouseUp);
            this.pictureBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ctl_MouseMove);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ctl_MouseDown);
            // 
            // userControlBotonToolsMute
            // 
            this.userControlBotonToolsMute.BackColor = System.Drawing.Color.LightGray;
            this.userControlBotonToolsMute.Location = new System.Drawing.Point(392, 8);
            this.userControlBotonToolsMute.Name = "userControlBotonToolsMute";
            this.userControlBotonToolsMute.Size = new System.Drawing.Size(32, 24);
            this.userControlBotonToolsMute.TabIndex = 32;
            this.userControlBotonToolsMute.user_DisableControl = false;
            this.userControlBotonToolsMute.ClickBoton_Event += new ClickBotonEventHandler(this.userControlBotonToolsMute_ClickBoton_Event);
            // 
            // userControlBotonToolsTools
            // 
            this.userControlBotonToolsTools.BackColor = System.Drawing.Color.LightGray;
            this.userControlBotonToolsTools.Location = new System.Drawing.Point(360, 8);
            this.userControlBotonToolsTools.Name = "userControlBotonToolsTools";
            this.userControlBotonToolsTools.Size = new System.Drawing.Size(32, 24);
            this.userControlBotonToolsTools.TabIndex = 31;
            this.userControlBotonToolsTools.user_DisableControl = false;
            this.userControlBotonToolsTools.ClickBoton_Event += new ClickBotonEventHandler(this.userControlBotonToolsTools_ClickBoton_Event);
            // 
            // userControlBotonToolsFav
            // 
            this.userControlBotonToolsFav.BackColor = System.Drawing.Color.LightGray;
            this.userControlBotonToolsFav.Location = new System.Drawing.Point(328, 8);
            this.userControlBotonToolsFav.Name = "userControlBotonToolsFav";
            this.userControlBotonToolsFav.Size = new System.Drawing.Size(32, 24);
            this.userControlBotonToolsFav.TabIndex = 30;
            this.userControlBotonToolsFav.user_DisableControl = false;
            this.userControlBotonToolsFav.ClickBoton_Event += new ClickBotonEventHandler(this.userControlBotonToolsFav_ClickBoton_Event);
            // 
            // userControlBotonToolsFull
            // 
            this.userControlBotonToolsFull.BackColor = System.Drawing.Color.LightGray;
            this.userControlBotonToolsFull.Location = new System.Drawing.Point(296, 8);
            this.userControlBotonToolsFull.Name = "userControlBotonToolsFull";
            this.userControlBotonToolsFull.Size = new System.Drawing.Size(32, 24);
            this.userControlBotonToolsFull.TabIndex = 29;
            this.userControlBotonToolsFull.user_DisableControl = false;
            this.userControlBotonToolsFull.ClickBoton_Event += new ClickBotonEventHandler(this.userControlBotonToolsFull_ClickBoton_Event);
            // 
            // userControlBotonToolsStop
            // 
            this.userControlBotonToolsStop.BackColor = System.Drawing.Color.LightGray;
            this.userControlBotonToolsStop.Location = new System.Drawing.Point(264, 8);
            this.userControlBotonToolsStop.Name = "userControlBotonToolsStop";
            this.userControlBotonToolsStop.Size = new System.Drawing.Size(32, 24);
            this.userControlBotonToolsStop.TabIndex = 28;
            this.userControlBotonToolsStop.user_DisableControl = false;
            this.userControlBotonToolsStop.ClickBoton_Event += new ClickBotonEventHandler(this.userControlBotonToolsStop_ClickBoton_Event);
            // 
            // userControlBotonToolsPlay
            // 
            this.userControlBotonToolsPlay.BackColor = System.Drawing.Color.LightGray;
            this.userControlBotonToolsPlay.Location = new System.Drawing.Point(232, 8);
            this.userControlBotonToolsPlay.Name = "userControlBotonToolsPlay";
            this.userControlBotonToolsPlay.Size = new System.Drawing.Size(32, 24);
            this.userControlBotonToolsPlay.TabIndex = 27;
            this.userControlBotonToolsPlay.user_DisableControl = false;
            this.userControlBotonToolsPlay.ClickBoton_Event += new ClickBotonEventHandler(this.userControlBotonToolsPlay_ClickBoton_Event);
            // 
            // userControlBotonSch
            // 
            this.userControlBotonSch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlBotonSch.BackColor = System.Drawing.Color.CadetBlue;
            this.userControlBotonSch.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userControlBotonSch.BackgroundImage")));
            this.userControlBotonSch.Location = new System.Drawing.Point(448, 60);
            this.userControlBotonSch.Name = "userControlBotonSch";
            this.userControlBotonSch.Size = new System.Drawing.Size(96, 24);
            this.userControlBotonSch.TabIndex = 26;
            this.userControlBotonSch.user_DisableControl = true;
            this.userControlBotonSch.ClickLabel_Event += new ClickLabelEventHandler(this.userControlBotonSch_ClickLabel_Event);
            // 
            // userControlBotonDescription
            // 
            this.userControlBotonDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlBotonDescription.BackColor = System.Drawing.Color.CadetBlue;
            this.userControlBotonDescription.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userControlBotonDescription.BackgroundImage")));
            this.userControlBotonDescription.Location = new System.Drawing.Point(0, 60);
            this.userControlBotonDescription.Name = "userControlBotonDescription";
            this.userControlBotonDescription.Size = new System.Drawing.Size(448, 24);
            this.userControlBotonDescription.TabIndex = 25;
            this.userControlBotonDescription.user_DisableControl = true;
            // 
            // userControlBotonWeb
            // 
            this.userControlBotonWeb.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlBotonWeb.BackColor = System.Drawing.Color.CadetBlue;
            this.userControlBotonWeb.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userControlBotonWeb.BackgroundImage")));
            this.userControlBotonWeb.Location = new System.Drawing.Point(232, 34);
            this.userControlBotonWeb.Name = "userControlBotonWeb";
            this.userControlBotonWeb.Size = new System.Drawing.Size(312, 24);
            this.userControlBotonWeb.TabIndex = 24;
            this.userControlBotonWeb.user_DisableControl = true;
            this.userControlBotonWeb.ClickLabel_Event += new ClickLabelEventHandler(this.userControlBotonWeb_ClickLabel_Event);
            // 
            // userControlBotonName
            // 
            this.userControlBotonName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.userControlBotonName.BackColor = System.Drawing.Color.CadetBlue;
            this.userControlBotonName.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userControlBotonName.BackgroundImage")));
            this.userControlBotonName.Location = new System.Drawing.Point(0, 34);
            this.userControlBotonName.Name = "userControlBotonName";
            this.userControlBotonName.Size = new System.Drawing.Size(224, 24);
            this.userControlBotonName.TabIndex = 23;
            this.userControlBotonName.user_DisableControl = true;
            // 
            // userControlBotonStatus
            // 
            this.userControlBotonStatus.BackColor = System.Drawing.Color.CadetBlue;
            this.userControlBotonStatus.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("userControlBotonStatus.BackgroundImage")));
            this.userControlBotonStatus.Location = new System.Drawing.Point(0, 8);
            this.userControlBotonStatus.Name = "userControlBotonStatus";
            this.userControlBotonStatus.Size = new System.Drawing.Size(224, 24);
            this.userControlBotonStatus.TabIndex = 22;
            this.userControlBotonStatus.user_DisableControl = true;
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
                | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(432, 16);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(112, 8);
            this.progressBar1.TabIndex = 17;
            // 
            // UserControlBottom
            // 
            this.Controls.Add(this.panelBox);
            this.Name = "UserControlBottom";
            this.Size = new System.Drawing.Size(584, 96);
            this.panelBox.ResumeLayout(false);
            this.panelFill.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.trackBar1)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        #region setVolume
        /// <summary>
        /// Forwards the new slider position (0..100) to volume listeners. ValueChanged fires only
        /// on a real change, so a listener that writes the same value back does not loop.
        /// </summary>
        private void trackBar1_ValueChanged(object sender, System.EventArgs e)
        {
            if (m_ClickVolume_Event != null)
                m_ClickVolume_Event(trackBar1.Value);
        }
        #endregion

        #region userControlBotonWeb_ClickLabel_Event
        /// <summary>
        /// buttonTag is the label's Tag, set to the web string by user_setOtherData. Any failure
        /// while opening it is swallowed.
        /// </summary>
        private void userControlBotonWeb_ClickLabel_Event(string buttonTag)
        {
            
           
            try
            {
                string webAdress = buttonTag;
                if (webAdress != null)
                {
                    openWebAddress(webAdress);
                }
            }
            catch
            {
            }
            
        }

        //abre solo direcciones web (http/https) en el navegador
        private static void openWebAddress(string address)
        {
            Uri uri;
            if (!Uri.TryCreate(address, UriKind.Absolute, out uri))
                Uri.TryCreate("http://" + address, UriKind.Absolute, out uri);
            // TryCreate leaves uri null when both attempts fail. Only http and https schemes are
            // passed on; file, mailto and any other scheme are ignored.
            if (uri != null && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps))
                ClassMain.openWebPage(uri.AbsoluteUri);
        }

        #endregion

        #region userControlBotonSch_ClickLabel_Event
        private void userControlBotonSch_ClickLabel_Event(string buttonTag)
        {
            // Unregistered users get the purchase message and the schedule is never opened.
            if (!RadiosStructure.APP_USER_REGISTRED)
            {
                MessageBox.Show(this, RadiosStructure.APP_BUY, "Onlinelive");
                return;
            }
            try
            {
                // The Tag is set only by user_setOtherData with a non-empty schedule. Before that
                // it is null, and the resulting exception is swallowed by the catch.
                string schedulePath = userControlBotonSch.Tag.ToString();
                if (schedulePath != null)
                {
                    openWebAddress(schedulePath);
                }
            }
            catch
            {
            }
        }
        #endregion

        #region userControlBotonToolsPlay_ClickBoton_Event
        /// <summary>
        /// Play and Stop are toggled only when someone listens, so the buttons do not change state
        /// without a subscriber.
        /// </summary>
        private void userControlBotonToolsPlay_ClickBoton_Event(string buttonTag)
        {
            if (m_ClickButton_Event != null)
            {
                // After Play, only Stop is clickable, and Stop reverses this. The two buttons are
                // never enabled together through these handlers.
                userControlBotonToolsPlay.user_DisableControl = true; 
                userControlBotonToolsStop.user_DisableControl = false;
                m_ClickButton_Event("Play");
            }
        }
        #endregion

        #region userControlBotonToolsStop_ClickBoton_Event
        private void userControlBotonToolsStop_ClickBoton_Event(string buttonTag)
        {
            if (m_ClickButton_Event != null)
            {
                userControlBotonToolsPlay.user_DisableControl = false;
                userControlBotonToolsStop.user_DisableControl = true;
                m_ClickButton_Event("Stop");
            }
        }
        #endregion

        #region userControlBotonToolsFull_ClickBoton_Event
        private void userControlBotonToolsFull_ClickBoton_Event(string buttonTag)
        {
            if (m_ClickButton_Event != null)
            {
                m_ClickButton_Event("Full");
            }
        }
        #endregion

        #region userControlBotonToolsFav_ClickBoton_Event
        /// <summary>
        /// Listeners must match these exact command strings: "Play", "Stop", "Full", "Favorites",
        /// "Property" for the tools button, and "Mute".
        /// </summary>
        private void userControlBotonToolsFav_ClickBoton_Event(string buttonTag)
        {
            if (m_ClickButton_Event != null)
            {
                m_ClickButton_Event("Favorites");
            }
        }
        #endregion

        #region userControlBotonToolsTools_ClickBoton_Event
        private void userControlBotonToolsTools_ClickBoton_Event(string buttonTag)
        {
            if (m_ClickButton_Event != null)
            {
                m_ClickButton_Event("Property");
            }
        }
        #endregion

        #region userControlBotonToolsMute_ClickBoton_Event
        private void userControlBotonToolsMute_ClickBoton_Event(string buttonTag)
        {
            if (m_ClickButton_Event != null)
            {
                m_ClickButton_Event("Mute");
            }
        }
        #endregion

        /// <summary>
        /// The form is looked up on each press, so it always resizes whichever form currently hosts
        /// the bar.
        /// </summary>
        private void ctl_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            startx = e.X;
            starty = e.Y;
            m_control = this.ParentForm;
            resizing = true;
        }

        private void ctl_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (resizing)
            {    // resizing the form here
                // The grip is anchored bottom-right and moves with the form, so the offset from
                // the press point is the growth since the last step. For example, press at (10,10)
                // and move to (15,12): the form grows by 5 by 2, and the grip shifts under the
                // pointer back to (10,10).
                int nx = m_control.Width + e.X - startx;
                int ny = m_control.Height + e.Y - starty;
                m_control.Width = nx;
                m_control.Height = ny;

            }
        }

        private void ctl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // Clearing the flag stops MouseMove from resizing until the next press.
            resizing = false;
        }
    }
}
