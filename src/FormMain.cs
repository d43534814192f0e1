/*
 * The main window docks a tool menu on top, a tree menu on the left, a bottom control bar, and a
 * center area where a web browser control sits over a Windows Media Player control at the same
 * position. Events raised by the three user controls come into this form. The form then decides
 * whether to show a guide page in the browser, open an external site, hand a stream to RealPlayer,
 * or load it into the embedded player. The browser's navigation hook catches media links and sends
 * them to the player. A one-second timer and the player's events keep the bottom bar's progress,
 * status and buttons in step with playback.
 */
#region Using directives

using System;


using System.ComponentModel;


using System.Diagnostics;

using System.Drawing;

using System.Windows.Forms;

using OnLineLive.XML;


using AxSHDocVw;

using System.Resources;

using WMPLib;

using AxWMPLib;

#endregion


namespace OnLineLive
{
	public class FormMain : System.Windows.Forms.Form
	{
		/// <summary>
		/// Counts "Real" clicks by unregistered users. Clicks one to six raise it to 6; from the
		/// seventh on it stays at 6 and the visible browser is sent to the buy page. FormMain_Load
		/// makes one of these clicks itself.
		/// </summary>
		private int intClickCount=0;
		/// <summary>
		/// Stays true until a "Real" click first makes the browser visible; only that click loads
		/// the guide page.
		/// </summary>
		private bool fisrtTimeHome = true;
		//Controls
		
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel1;
		private AxWMPLib.AxWindowsMediaPlayer axWindowsMediaPlayer1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Timer timerPosition;

		private UserControlTopMenu userControlTopMenu1;
		private UserControlMenuLeft userControlMenuLeft1;
		private UserControlBottom userControlBottom1;
		private System.Windows.Forms.Panel panel5;
		private AxWebBrowser axWebBrowser1;
		private Splitter splitter1;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FormMain()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(FormMain));
			this.panel4 = new System.Windows.Forms.Panel();
			this.userControlTopMenu1 = new UserControlTopMenu();
			this.panel3 = new System.Windows.Forms.Panel();
			this.userControlMenuLeft1 = new UserControlMenuLeft();
			this.panel1 = new System.Windows.Forms.Panel();
			this.axWebBrowser1 = new AxSHDocVw.AxWebBrowser();
			this.panel5 = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.userControlBottom1 = new UserControlBottom();
			this.axWindowsMediaPlayer1 = new AxWMPLib.AxWindowsMediaPlayer();
			this.timerPosition = new System.Windows.Forms.Timer(this.components);
			this.splitter1 = new System.Windows.Forms.Splitter();
			this.panel4.SuspendLayout();
			this.panel3.SuspendLayout();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).BeginInit();
			this.panel2.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).BeginInit();
			this.SuspendLayout();
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.userControlTopMenu1);
			this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel4.Location = new System.Drawing.Point(3, 0);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(805, 56);
			this.panel4.TabIndex = 5;
			// 
			// userControlTopMenu1
			// 
			this.userControlTopMenu1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlTopMenu1.Location = new System.Drawing.Point(0, 0);
			this.userControlTopMenu1.Name = "userControlTopMenu1";
			this.userControlTopMenu1.Size = new System.Drawing.Size(805, 56);
			this.userControlTopMenu1.TabIndex = 0;
			this.userControlTopMenu1.User_Event_ToolClickButtom += new OnLineLive.ClickToolsBarEventHandler(this.userControlTopMenu1_User_Event_ToolClickButtom);
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.userControlMenuLeft1);
			this.panel3.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel3.Location = new System.Drawing.Point(3, 56);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(200, 384);
			this.panel3.TabIndex = 6;
			// 
			// userControlMenuLeft1
			// 
			this.userControlMenuLeft1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlMenuLeft1.Location = new System.Drawing.Point(0, 0);
			this.userControlMenuLeft1.Name = "userControlMenuLeft1";
			this.userControlMenuLeft1.Size = new System.Drawing.Size(200, 384);
			this.userControlMenuLeft1.TabIndex = 0;
			this.userControlMenuLeft1.User_Event_TreeClickButtom += new OnLineLive.ClickTreeEventHandler(this.userControlMenuLeft1_User_Event_TreeClickButtom);
			this.userControlMenuLeft1.User_Event_IsUrl += new OnLineLive.ClickTreeEnableMenuEventHandler(this.userControlMenuLeft1_User_Event_IsUrl);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.LightGray;
			this.panel1.Controls.Add(this.axWebBrowser1);
			this.panel1.Controls.Add(this.panel5);
			this.panel1.Controls.Add(this.panel2);
			this.panel1.Controls.Add(this.axWindowsMediaPlayer1);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(203, 56);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(605, 384);
			this.panel1.TabIndex = 7;
			// 
			// axWebBrowser1
			// 
			this.axWebBrowser1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.axWebBrowser1.ContainingControl = this;
			this.axWebBrowser1.Enabled = true;
			this.axWebBrowser1.Location = new System.Drawing.Point(0, 2);
			this.axWebBrowser1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWebBrowser1.OcxState")));
			this.axWebBrowser1.Size = new System.Drawing.Size(597, 282);
			this.axWebBrowser1.TabIndex = 38;
			this.axWebBrowser1.Visible = false;
			this.axWebBrowser1.BeforeNavigate2 += new AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2EventHandler(this.axWebBrowser1_BeforeNavigate2);
			// 
			// panel5
			// 
			this.panel5.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(64)), ((System.Byte)(64)), ((System.Byte)(64)));
			this.panel5.Dock = System.Windows.Forms.DockStyle.Right;
			this.panel5.Location = new System.Drawing.Point(602, 0);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(3, 288);
			this.panel5.TabIndex = 37;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.userControlBottom1);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel2.Location = new System.Drawing.Point(0, 288);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(605, 96);
			this.panel2.TabIndex = 4;
			// 
			// userControlBottom1
			// 
			this.userControlBottom1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.userControlBottom1.Location = new System.Drawing.Point(0, 0);
			this.userControlBottom1.Name = "userControlBottom1";
			this.userControlBottom1.Size = new System.Drawing.Size(605, 96);
			this.userControlBottom1.TabIndex = 0;
			this.userControlBottom1.ClickVolume_Event += new OnLineLive.ClickVolumeEventHandler(this.userControlBottom1_ClickVolume_Event);
			this.userControlBottom1.ClickButton_Event += new OnLineLive.ClickButtonEventHandler(this.userControlBottom1_ClickButton_Event);
			// 
			// axWindowsMediaPlayer1
			// 
			this.axWindowsMediaPlayer1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.axWindowsMediaPlayer1.ContainingControl = this;
			this.axWindowsMediaPlayer1.Enabled = true;
			this.axWindowsMediaPlayer1.ImeMode = System.Windows.Forms.ImeMode.NoControl;
			this.axWindowsMediaPlayer1.Location = new System.Drawing.Point(0, 2);
			this.axWindowsMediaPlayer1.Name = "axWindowsMediaPlayer1";
			this.axWindowsMediaPlayer1.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("axWindowsMediaPlayer1.OcxState")));
			this.axWindowsMediaPlayer1.Size = new System.Drawing.Size(597, 280);
			this.axWindowsMediaPlayer1.TabIndex = 0;
			this.axWindowsMediaPlayer1.PlayStateChange += new AxWMPLib._WMPOCXEvents_PlayStateChangeEventHandler(this.axWindowsMediaPlayer1_PlayStateChange);
			this.axWindowsMediaPlayer1.StatusChange += new System.EventHandler(this.axWindowsMediaPlayer1_StatusChange);
			// 
			// timerPosition
			// 
			this.timerPosition.Enabled = true;
			this.timerPosition.Interval = 1000;
			this.timerPosition.Tick += new System.EventHandler(this.timerPosition_Tick);
			// 
			// splitter1
			// 
			this.splitter1.BackColor = System.Drawing.SystemColors.ActiveBorder;
			this.splitter1.Location = new System.Drawing.Point(0, 0);
			this.splitter1.Name = "splitter1";
			this.splitter1.Size = new System.Drawing.Size(3, 440);
			this.splitter1.TabIndex = 8;
			this.splitter1.TabStop = false;
			// 
			// FormMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(808, 440);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel4);
			this.Controls.Add(this.splitter1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "FormMain";
			this.Text = "OnLineLive Broadcast";
			this.Closing += new System.ComponentModel.CancelEventHandler(this.FormMain_Closing);
			this.Load += new System.EventHandler(this.FormMain_Load);
			this.panel4.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWebBrowser1)).EndInit();
			this.panel2.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.axWindowsMediaPlayer1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
		#region EVENTS PANEL TOOLS
		/// <summary>
		/// Handles a toolbar click by its tag string. The tests are separate ifs, not else-ifs, and
		/// only some branches return early. Any exception in any branch is shown in a message box
		/// instead of propagating.
		/// </summary>
		private void userControlTopMenu1_User_Event_ToolClickButtom(object sender, System.EventArgs e,string buttonTag)
		{
			try
			{
				if(buttonTag.Equals("OLL"))
				{
					string http ;
					// Free users get the free page. Registered users get the full page with their
					// key appended as a UserKey query value.
					http = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE_ABOUT;
					if(RadiosStructure.APP_USER_REGISTRED)
					{
						http = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FULL_ABOUT;
						http +="?UserKey="+RadiosStructure.APP_USER_KEY;
					}
					this.axWebBrowser1.Visible = true;
					this.axWebBrowser1.Navigate(http);
					return;
				}
				if(buttonTag.Equals("Home"))
				{
					// Home only reloads the guide when the browser is already showing; while the
					// player is in front it does nothing.
					if(this.axWebBrowser1.Visible)
					{
						string http ;
						http = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE;
						if(RadiosStructure.APP_USER_REGISTRED)
						{
							http = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FULL;
							http +="?UserKey="+RadiosStructure.APP_USER_KEY;
						}

						this.axWebBrowser1.Visible = true;
						this.axWebBrowser1.Navigate(http);
					}
					return;
				}
				if(buttonTag.Equals("Real"))
				{
					string http = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE;
					// Each "Real" click toggles between the browser and the player beneath it; the
					// page is loaded only on the first show.
					this.axWebBrowser1.Visible = !this.axWebBrowser1.Visible;
					if(fisrtTimeHome&&this.axWebBrowser1.Visible)
					{
						fisrtTimeHome = false;
						if(RadiosStructure.APP_USER_REGISTRED)
						{
							http = RadiosStructure.APP_ONLINE_MEDIAGUIDE_FULL;
							http +="?UserKey="+RadiosStructure.APP_USER_KEY;
						}
						this.axWebBrowser1.Navigate(http);
					}
					if(!RadiosStructure.APP_USER_REGISTRED)
					{
						if(intClickCount>5)
						{
							if(this.axWebBrowser1.Visible)
							{
								http = "http://www.mediaguide.example/videos/videosBuy.htm";
								this.axWebBrowser1.Navigate(http);
							}
							return;
						}
						intClickCount++;
					}
					return;
					
					
				}
				if(buttonTag.Equals("Min"))
				{
					this.WindowState =FormWindowState.Minimized;
				}
				if(buttonTag.Equals("Max"))
				{
					if(this.WindowState==FormWindowState.Normal)
					{
						this.WindowState =FormWindowState.Maximized;
					}
					else
					{
						this.WindowState =FormWindowState.Normal;
					}
				}
				if(buttonTag.Equals("Exit"))
				{
					Application.Exit();
				}
				if(buttonTag.Equals("Properties"))
				{
					// Only a node with a parent is edited. Its Tag holds the record string passed
					// to the edit dialog.
					TreeNode treeNodeSelected = this.userControlMenuLeft1.USER_GettreeNode();
					if(treeNodeSelected!=null)
					if(treeNodeSelected.Parent!=null)
					{					
					
						FormItem formItemEdit = new FormItem();
						formItemEdit.USER_DataToEdit = treeNodeSelected.Tag.ToString();
						if(formItemEdit.ShowDialog()==DialogResult.OK)
						{
							// A non-null new tag refreshes just this node's text and the bottom
							// bar's details from the parsed fields; otherwise the whole tree is
							// reloaded.
							if(formItemEdit.USER_newTag!=null)
							{
								treeNodeSelected.Tag = formItemEdit.USER_newTag;
								string itemName = LoadDataFromXML.parseXMLField(treeNodeSelected.Tag.ToString(),RadiosStructure.TABLE_COLUMNS_NAME);
								string itemAddress = LoadDataFromXML.parseXMLField(treeNodeSelected.Tag.ToString(),RadiosStructure.TABLE_COLUMNS_ADDRESS);
								string itemResume = LoadDataFromXML.parseXMLField(treeNodeSelected.Tag.ToString(),RadiosStructure.TABLE_COLUMNS_RESUME);
								string itemSchedule = LoadDataFromXML.parseXMLField(treeNodeSelected.Tag.ToString(),RadiosStructure.TABLE_COLUMNS_SCHEDULE);
								treeNodeSelected.Text = itemName;
								this.userControlBottom1.user_setOtherData(treeNodeSelected.Text,itemAddress,itemResume,itemSchedule);
							}
							else
								this.userControlMenuLeft1.USER_reloadData();
						}
						formItemEdit.Dispose();
					}
				}
				if(buttonTag.Equals("About"))
				{
					FormAbout formAbout = new FormAbout();
					formAbout.ShowDialog();
					formAbout.Dispose();
				}
				if(buttonTag.Equals("New"))
				{
					FormItem formNewItem = new FormItem();
					if(formNewItem.ShowDialog()==DialogResult.OK)
					{
						this.userControlMenuLeft1.USER_reloadData();
					}
					formNewItem.Dispose();
				}
				if(buttonTag.Equals("Web"))
				{
					FormUpdate formWeb = new FormUpdate();
					if(formWeb.ShowDialog()==DialogResult.OK)
					{
						this.userControlMenuLeft1.USER_reloadData();
					}
					formWeb.Dispose();
				}
				if(buttonTag.Equals("Remove"))
				{
					TreeNode treeNodeSelected = this.userControlMenuLeft1.USER_GettreeNode();
					if(treeNodeSelected!=null)
					{
						if(MessageBox.Show(this,"Sure ?","Remove Item",MessageBoxButtons.OKCancel)==DialogResult.OK)
						{
							string itemFile= "";
							string itemUrl = "";
							string dataChildTreeNode =treeNodeSelected.Tag.ToString();
							// The record's URL and source file are parsed from the tag, the entry
							// is removed from that file, and only then is the node dropped from
							// the tree.
							LoadDataFromXML.parseXMLString(dataChildTreeNode,out itemUrl,out itemFile);
							LoadDataFromXML.removeItem(itemFile,itemUrl);
							treeNodeSelected.Remove();
						}
					}
				}
				if(buttonTag.Equals("Options"))
				{
					FormOptions formOptions = new FormOptions();
					if(formOptions.ShowDialog()==DialogResult.OK)
					{
						this.userControlTopMenu1.User_repaint();
						this.userControlMenuLeft1.User_repaint();
						this.userControlBottom1.User_repaint();
					}
					formOptions.Dispose();
				}
				if(buttonTag.Equals("AddFavorites"))
				{
					TreeNode treeNodeSelected = this.userControlMenuLeft1.USER_GettreeNode();
					if(treeNodeSelected!=null)
					{
						string dataTreeNode = treeNodeSelected.Tag.ToString();
						string itemUrl = "";
						string itemAddress = "";
						string itemResume = "";
						string itemSchedule = "";
						string itemGenre = "";
						LoadDataFromXML.parseXMLString(dataTreeNode,out itemUrl,out itemAddress,out itemResume,out itemSchedule,out itemGenre );
						// Writes a copy of the selected item into the favorites table, passing an
						// empty string as the fourth argument. The tree is then reloaded so the
						// new entry shows.
						LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_FAVORITES_NAME,treeNodeSelected.Text,itemUrl,"",itemAddress,itemResume,itemGenre,itemSchedule);
						this.userControlMenuLeft1.USER_reloadData();
					}
					return;
				}//Add Favorites
			}
			catch(Exception ex)
			{
				MessageBox.Show(this,ex.Message,"Onlinelive");
			}
		}
		/// <summary>
		/// Runs a node click through ordered gates. In turn: too-short item, free-edition limits,
		/// the adult PIN, browser-hosted categories, expiry, external sites, RealPlayer streams,
		/// and finally the embedded player.
		/// </summary>
		private void userControlMenuLeft1_User_Event_TreeClickButtom(object sender, TreeViewEventArgs e)
		{
			
			string tag = e.Node.Tag.ToString();
			
			string item,table,address,resume,schedule;
			item =table=address=resume=schedule="";
			LoadDataFromXML.parseXMLString(tag,out item,out address,out resume,out schedule,out table);
			// An empty item, or one shorter than three characters, stops here; this also keeps the
			// suffix checks further down within range.
			if(item==null||item.Equals("")||item.Length<3)
				return;

			// A table field containing "Adult" or "Movies" is refused in the free edition before
			// any PIN prompt.
			if(table.IndexOf("Adult")>-1&&!RadiosStructure.APP_USER_REGISTRED)
			{
				MessageBox.Show(this,"Not Avaliable in FREE EDITION","Onlinelive");
				return;

			}
			if(table.IndexOf("Movies")>-1&&!RadiosStructure.APP_USER_REGISTRED)
			{
				MessageBox.Show(this,"Not Avaliable in FREE EDITION","Onlinelive");
				return;
			
			
			}

			if(Contants.APP_USER_BLOCK_ADULT && table.IndexOf("Adult")>-1)
			{
				using(FormPIN formPIN = new FormPIN())
				if(formPIN.ShowDialog()!=DialogResult.OK)
				{
					return;
				}
			}
			
			
			// Children of the GAMES or on-demand web categories open in the browser. This test
			// comes before the expiry check, so it still applies to expired users.
			if(e.Node.Parent!=null&&e.Node.Parent.Tag!=null)
				if(e.Node.Parent.Tag.ToString()=="GAMES"||e.Node.Parent.Tag.ToString()==RadiosStructure.TABLE_ONDEMAND_WEBS)
				{
					this.axWebBrowser1.Visible = true;
					this.axWebBrowser1.Navigate(item);
					return;
				}

			if(RadiosStructure.APP_USER_EXPIRED)
			{
				MessageBox.Show(RadiosStructure.APP_EXPIRED);
				return;
			}
			
			// A resume field starting with "IN SITE" opens the address in an external page. An
			// address that GetWebSiteUri rejects opens nothing, but the bottom bar still shows the
			// details.
			if(resume.Length>6 && resume.Substring(0,7).Equals("IN SITE"))
			{
				Uri siteUri = GetWebSiteUri(address);
				if(siteUri!=null)
				{
					ClassMain.openWebPage(siteUri.AbsoluteUri);
				}
				this.userControlBottom1.user_setOtherData(e.Node.Text,address,resume,schedule);
				return;
			}
			// Hiding the browser uncovers the player, which has the same location in the center
			// panel.
			this.axWebBrowser1.Stop();
			this.axWebBrowser1.Visible = false;
			
			
			// Items ending in "rm" (for example "a.rm") or "ram" (for example "live.ram") go to
			// the external RealPlayer program. A launch failure gives an install hint.
			if((item.Substring(item.Length-2,2)=="rm")||(item.Substring(item.Length-3,3)=="ram"))
			{
				try
				{
					System.Diagnostics.Process.Start("realplay.exe",item);
				}
				catch
				{
					MessageBox.Show("Make sure you have RealPlayer instaled in your system");
				}
				this.userControlBottom1.user_setOtherData(e.Node.Text,address,resume,schedule);
				return;

			}

			// Errors from loading the URL are ignored, so the details are still shown. With
			// autoStart on, the stop button is enabled because playback begins by itself.
			try
			{
				this.axWindowsMediaPlayer1.URL = item;
			}
			catch
			{}
			this.userControlBottom1.user_setOtherData(e.Node.Text,address,resume,schedule);
			if(this.axWindowsMediaPlayer1.settings.autoStart )
			{
				this.userControlBottom1.user_setBottonsStop(true);
			}
		}
		private static Uri GetWebSiteUri(string address)
		{
			if(address==null)
				return null;
			string text = address.Trim();
			Uri uri;
			if(!Uri.TryCreate(text, UriKind.Absolute, out uri) && !Uri.TryCreate("http://" + text, UriKind.Absolute, out uri))
				return null;
			if(uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
				return null;
			return uri;
		}
		private void userControlBottom1_ClickButton_Event(string buttonTag)
		{
			if(buttonTag.Equals("Favorites"))
			{
				// Reuses the toolbar handler with null sender and arguments, which that branch
				// does not read.
				userControlTopMenu1_User_Event_ToolClickButtom(null ,null, "AddFavorites");
			}
			
			if(buttonTag.Equals("Stop"))
			{
				this.axWindowsMediaPlayer1.Ctlcontrols.stop();
			}
			if(buttonTag.Equals("Play"))
			{
				this.axWindowsMediaPlayer1.Ctlcontrols.play();
			}
			if(buttonTag.Equals("Property"))
			{
				this.axWindowsMediaPlayer1.ShowPropertyPages();
			}
			if(buttonTag.Equals("Mute"))
			{
				this.axWindowsMediaPlayer1.settings.mute = !this.axWindowsMediaPlayer1.settings.mute;
			}
			// Leaving full screen always works; entering it happens only while media is playing.
			if(buttonTag.Equals("Full"))
			{
				if(this.axWindowsMediaPlayer1.fullScreen)
				{
					this.axWindowsMediaPlayer1.fullScreen = false;
					return;
				}
				if(axWindowsMediaPlayer1.playState == WMPPlayState.wmppsPlaying)
				{
					this.axWindowsMediaPlayer1.fullScreen = true;
				}
				
			}
		}
		
		private void axWindowsMediaPlayer1_StatusChange(object sender, System.EventArgs e)
		{
			this.userControlBottom1.user_setStatus(this.axWindowsMediaPlayer1.status);
		}

		private void axWindowsMediaPlayer1_PlayStateChange(object sender, AxWMPLib._WMPOCXEvents_PlayStateChangeEvent e)
		{
			// Stopped, paused, ready and ended states enable Play, and Playing disables it; any
			// other state, such as buffering, leaves the buttons unchanged.
			if(e.newState== (int)WMPLib.WMPPlayState.wmppsStopped
				|| e.newState == (int)WMPLib.WMPPlayState.wmppsPaused
				|| e.newState == (int)WMPLib.WMPPlayState.wmppsReady
				|| e.newState == (int)WMPLib.WMPPlayState.wmppsMediaEnded )
			{
				this.userControlBottom1.user_setBottonsPlay(true);
			}
			if(e.newState == (int)WMPLib.WMPPlayState.wmppsPlaying)
			{
				this.userControlBottom1.user_setBottonsPlay(false);
			}
		}
		#endregion

		#region UserControl Evetns
		private void userControlMenuLeft1_User_Event_IsUrl(bool isUrl,bool isFavorite)
		{
			// Favorites is offered only for a URL item that is not already a favorite; Remove is
			// offered for any URL item.
			this.userControlTopMenu1.User_Tool_Favorites_State		= (isUrl&&!isFavorite);
			this.userControlTopMenu1.User_Tool_Remove_State			= isUrl;
			this.userControlBottom1.user_setBottonFavorite(isUrl&&!isFavorite);
			if(isUrl)
			{
				// With autoStart on, media starts by itself, so Play stays disabled; a non-URL
				// node always disables it.
				if(!this.axWindowsMediaPlayer1.settings.autoStart )
				{
					this.userControlBottom1.user_setBottonsPlay(true);
				}
				else
				{
					this.userControlBottom1.user_setBottonsPlay(false);
				}
			}
			else
			{
				this.userControlBottom1.user_setBottonsPlay(false);
			}
		}
		#endregion


		private void FormMain_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Stops playback so the player does not keep streaming while the window closes.
			this.axWindowsMediaPlayer1.Ctlcontrols.stop();
		}

		private void FormMain_Load(object sender, System.EventArgs e)
		{
			// A simulated "Real" click. Because fisrtTimeHome is true and the browser starts
			// hidden, it shows the browser and loads the guide at startup.
			userControlTopMenu1_User_Event_ToolClickButtom(null ,null, "Real");
			this.userControlTopMenu1.User_repaint();
			this.userControlMenuLeft1.User_repaint();
			this.userControlBottom1.User_repaint();
			// Starts the bottom volume control at the player's current volume; later changes flow
			// back through the volume event.
			this.userControlBottom1.user_setVolume(this.axWindowsMediaPlayer1.settings.volume);
		}

		private void userControlBottom1_ClickVolume_Event(int vol)
		{
			this.axWindowsMediaPlayer1.settings.volume = vol;
		}

		/// <summary>
		/// Every 1000 ms during playback, sets the progress bar to the truncated duration and
		/// position. For example, 245.7 and 12.3 become a maximum of 245 and a value of 12. Media
		/// whose duration does not exceed the position, such as a zero-duration stream, leaves the
		/// bar as it is. When not playing, the bar is filled (10 of 10). Exceptions are ignored so
		/// the timer keeps running.
		/// </summary>
		private void timerPosition_Tick(object sender, System.EventArgs e)
		{
			try
			{	
				if(this.axWindowsMediaPlayer1.playState== WMPLib.WMPPlayState.wmppsPlaying)
				{
					double duration = this.axWindowsMediaPlayer1.currentMedia.duration;
					double actualPosition = this.axWindowsMediaPlayer1.Ctlcontrols.currentPosition;
					if(duration>actualPosition)
					{
						this.userControlBottom1.user_setProgressBar((int)duration,0,(int)actualPosition);
					}
				}
				else
				{
					this.userControlBottom1.user_setProgressBar(10,0,10);
				}
			}
			catch
			{
			}
		}

		private void axWebBrowser1_BeforeNavigate2(object sender, AxSHDocVw.DWebBrowserEvents2_BeforeNavigate2Event e)
		{
			
			string myURL = e.uRL.ToString();
			string extension = e.uRL.ToString();
			// Takes the last four characters in lowercase, so ".../clip.WMV" gives ".wmv".
			extension = extension.Substring(extension.Length-4,4);
			extension = extension.ToLower();
			// When blocking is off, the original request is cancelled and the adult guide is
			// opened instead. A media link still goes to the player below.
			if(myURL.IndexOf("Adult")>-1)
			{
				if(Contants.APP_USER_BLOCK_ADULT)
				{
					e.cancel = true;
					MessageBox.Show("Adult Content Is Block");
					return;

				}
				e.cancel=true;
				this.axWebBrowser1.Navigate(RadiosStructure.APP_ONLINE_MEDIAGUIDE_ADULTFULL);
			}
			string scheme = "";
			if(myURL.Length>3)
			{
				scheme = myURL.Substring(0,4);
			}
			// videos.php?id= must appear after position 0. Matching links and the listed
			// extensions or schemes are taken from the browser and played in the player.
			if(myURL.IndexOf("videos.php?id=",0)>0||extension==".wmv"||extension==".mp3"||extension==".asf"||extension==".asx"||extension==".mpg"||scheme=="mms:"||scheme=="ppp:") 
			{

				if(scheme=="ppp:")
				{
					myURL = myURL.Replace("ppp:","");
				}
				e.cancel = true;
				this.axWebBrowser1.Visible = false;
				this.axWindowsMediaPlayer1.URL = myURL;
				if(this.axWindowsMediaPlayer1.settings.autoStart )
				{
					this.userControlBottom1.user_setBottonsStop(true);
				}
				// Clears the bottom bar's details because a link from a page carries no item
				// record.
				this.userControlBottom1.user_setOtherData("","","","");
			}

		}

	}
}
