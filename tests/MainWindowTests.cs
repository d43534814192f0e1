using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using AxSHDocVw;
using AxWMPLib;
using OnLineLive.DBF;
using OnLineLive.XML;
using onlineliveControls;
using WMPLib;
using Xunit;

namespace OnLineLive.Tests
{
    /// <summary>
    /// The main window as a user drives it: its top menu, channel tree, bottom strip, player and
    /// guide browser, with one TV item in the catalogue.
    /// </summary>
    public class MainWindowTests : Workspace
    {
        /// <summary>
        /// These are the window and three of its private parts, reached by field name through
        /// Field.
        /// </summary>
        private readonly FormMain main;
        private readonly AxWindowsMediaPlayer player;
        private readonly AxWebBrowser browser;
        private readonly TreeView tree;
        /// <summary>
        /// AnswerMessage collects the text of each message box into this list.
        /// </summary>
        private readonly List<string> messages = new List<string>();

        public MainWindowTests()
        {
            // The item is saved before FormMain is constructed so that the tree includes it.
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Sky News", "mms://tv.example/sky", "Spain"
                , "www.sky.example", "News from Spain", "News", "www.sky.example/schedule");
            main = new FormMain();
            main.Show();
            player = Field<AxWindowsMediaPlayer>(main, "axWindowsMediaPlayer1");
            browser = Field<AxWebBrowser>(main, "axWebBrowser1");
            // The tree is a private field of the left menu control, which is itself a private
            // field of the window.
            tree = Field<TreeView>(Field<UserControlMenuLeft>(main, "userControlMenuLeft1"), "treeView1");
        }

        /// <summary>
        /// Selects each node of the path in turn, from the root, by the end of its text.
        /// </summary>
        private TreeNode Select(params string[] path)
        {
            // Paths start below the first root node, the "List" node.
            TreeNode node = tree.Nodes[0];
            foreach (string name in path)
            {
                TreeNode parent = node;
                node = null;
                // Matching by the end of the text allows for prefixes on node text; when several
                // children match, the last one is used.
                foreach (TreeNode child in parent.Nodes)
                    if (child.Text.EndsWith(name))
                        node = child;
                Assert.NotNull(node);
                // Setting SelectedNode raises the tree's selection handling, which is how the
                // window reacts, at every level of the path.
                tree.SelectedNode = node;
            }
            return node;
        }

        private void ClickOn(string name)
        {
            Click(Find<Control>(main, name));
        }

        private bool Disabled(string name)
        {
            return Find<UserControlBoton>(main, name).user_DisableControl;
        }

        /// <summary>
        /// What a stand-in in stubs/bin logged in the working folder.
        /// </summary>
        private static string Log(string file)
        {
            for (int i = 0; i < 100 && !File.Exists(file); i++)
                Thread.Sleep(50);
            Thread.Sleep(100);
            return File.ReadAllText(file);
        }

        [Fact]
        public void WindowLaysOutItsPartsAndGripExitAndClosingAct()
        {
            Assert.True(Find<UserControlTopMenu>(main, "userControlTopMenu1").Visible);
            Assert.True(Find<UserControlBottom>(main, "userControlBottom1").Visible);
            Assert.Equal("List", tree.Nodes[0].Text);
            Assert.True(browser.Visible);

            // The picture box acts as a resize grip.
            Control grip = Find<PictureBox>(main, "pictureBox1");
            Size size = main.Size;
            MethodInfo mouse = typeof(Control).GetMethod("OnMouseDown", BindingFlags.NonPublic | BindingFlags.Instance);
            // OnMouseDown and OnMouseMove are protected, so reflection calls them. Pressing at
            // (10,10) and moving to (30,25) must grow the window by 20 × 15.
            mouse.Invoke(grip, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 10, 10, 0) });
            mouse = typeof(Control).GetMethod("OnMouseMove", BindingFlags.NonPublic | BindingFlags.Instance);
            mouse.Invoke(grip, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 30, 25, 0) });
            Assert.Equal(new Size(size.Width + 20, size.Height + 15), main.Size);

            player.URL = "mms://tv.example/sky";
            // Closing the window must stop the player.
            main.Close();
            Assert.Equal(WMPPlayState.wmppsStopped, player.playState);

            // The handler clicks Exit on the new window; Application.Run returns only once that
            // window closes, so the test hangs if Exit fails.
            Answer("FormMain", form => Click(Find<Control>(form, "userControlBotonMenuExit")));
            Application.Run(new FormMain());
        }

        [Fact]
        public void SelectingAnItemPlaysItAndFillsTheBottomStrip()
        {
            // Selecting the item plays it and hides the guide browser.
            Select("All TV's", "Sky News");
            Assert.Equal("mms://tv.example/sky", player.URL);
            Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
            Assert.False(browser.Visible);
            Assert.Equal("Name: Sky News", Find<Control>(main, "userControlBotonName").Text);
            Assert.Equal("Description: News from Spain", Find<Control>(main, "userControlBotonDescription").Text);
            Assert.Equal("Status: Playing", Find<Control>(main, "userControlBotonStatus").Text);
            // While playing, Play is disabled and Stop is enabled.
            Assert.True(Disabled("userControlBotonToolsPlay"));
            Assert.False(Disabled("userControlBotonToolsStop"));
        }

        [Fact]
        public void ItemsGoToRealPlayerTheBrowserOrTheGuideByTheirKindAndAdultIsRefused()
        {
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Real One", "rtsp://real.example/one.rm", "", "", "", "General", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Site TV", "http://site.example/live", "", "www.site.example", "IN SITE only", "General", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Late Show", "mms://tv.example/late", "", "", "", "Adult", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_GAMES, "Puzzle", "http://games.example/puzzle.htm", "", "", "", "", "");
            // These items were saved after the window was built, so the tree must be reloaded to
            // show them.
            Field<UserControlMenuLeft>(main, "userControlMenuLeft1").USER_reloadData();

            Select("All TV's", "Real One");
            Assert.Contains("rtsp://real.example/one.rm", Log("realplay.log"));
            Select("All TV's", "Site TV");
            Assert.Contains("http://www.site.example/", Log("xdg-open.log"));
            AnswerMessage(messages);
            Select("All TV's", "Late Show");
            // An Adult item is refused with a single message.
            Assert.Equal(new[] { "Not Avaliable in FREE EDITION" }, messages);
            Select("GAMES", "Puzzle");
            Assert.True(browser.Visible);
            Assert.Equal("http://games.example/puzzle.htm", browser.LocationURL);
            // A game opens in the guide browser and leaves the player with no URL.
            Assert.Equal("", player.URL);
        }

        [Fact]
        public void BottomStripToolsActOnThePlayer()
        {
            TrackBar volume = Find<TrackBar>(main, "trackBar1");
            // The volume bar starts at 50, and moving it sets the player's volume.
            Assert.Equal(50, volume.Value);
            volume.Value = 30;
            Assert.Equal(30, player.settings.volume);

            Select("All TV's", "Sky News");
            ClickOn("userControlBotonToolsStop");
            Assert.Equal(WMPPlayState.wmppsStopped, player.playState);
            Assert.False(Disabled("userControlBotonToolsPlay"));
            ClickOn("userControlBotonToolsFull");
            // Full screen has no effect while the player is stopped.
            Assert.False(player.fullScreen);
            ClickOn("userControlBotonToolsPlay");
            Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
            Assert.True(Disabled("userControlBotonToolsPlay"));
            // A second Play while already playing keeps it playing.
            ClickOn("userControlBotonToolsPlay");
            Assert.Equal(WMPPlayState.wmppsPlaying, player.playState);
            ClickOn("userControlBotonToolsFull");
            Assert.True(player.fullScreen);
            ClickOn("userControlBotonToolsFull");
            Assert.False(player.fullScreen);
            ClickOn("userControlBotonToolsMute");
            Assert.True(player.settings.mute);
            AnswerMessage(messages);
            ClickOn("userControlBotonToolsTools");
            // The Tools button shows a message that contains the current URL.
            Assert.Contains("mms://tv.example/sky", messages[0]);
        }

        [Fact]
        public void WebLinkOpensTheBrowserAndScheduleAsksToBuy()
        {
            Select("All TV's", "Sky News");
            ClickOn("userControlBotonWeb");
            Assert.Contains("http://www.sky.example/", Log("xdg-open.log"));
            AnswerMessage(messages);
            ClickOn("userControlBotonSch");
            // The schedule button shows only the buy message.
            Assert.Equal(new[] { RadiosStructure.APP_BUY }, messages);
        }

        [Fact]
        public void GuideTogglesReloadsAndHandsMediaLinksToThePlayer()
        {
            // The guide starts on the free media guide page.
            Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE, browser.LocationURL);
            // Real toggles the browser's visibility; Home does not show a hidden browser.
            ClickOn("userControlBotonMenuReal");
            Assert.False(browser.Visible);
            ClickOn("userControlBotonMenuHome");
            Assert.False(browser.Visible);
            ClickOn("userControlBotonMenuReal");
            Assert.True(browser.Visible);
            browser.Navigate("http://www.mediaguide.example/videos/page2.htm");
            // With the browser visible, Home brings it back to the guide's start page.
            ClickOn("userControlBotonMenuHome");
            Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE, browser.LocationURL);
            ClickOn("userControlBotonMenuOLL");
            Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_FREE_ABOUT, browser.LocationURL);
            // Four more Real clicks leave visibility as it was, and they are expected to leave the
            // browser on the buy page.
            for (int call = 4; call <= 7; call++)
                ClickOn("userControlBotonMenuReal");
            Assert.Equal("http://www.mediaguide.example/videos/videosBuy.htm", browser.LocationURL);

            // A link with the "ppp:" prefix is not followed: the rest of the address goes to the
            // player, the browser hides, and its location stays where it was.
            browser.Navigate("ppp:http://www.mediaguide.example/clips/clip.asf");
            Assert.False(browser.Visible);
            Assert.Equal("http://www.mediaguide.example/clips/clip.asf", player.URL);
            Assert.Equal("http://www.mediaguide.example/videos/videosBuy.htm", browser.LocationURL);
        }

        [Fact]
        public void AdultGuideLinksAreBlockedOnlyWhileBlockingIsOn()
        {
            browser.Navigate("http://www.mediaguide.example/Adult/index.htm");
            // An Adult guide page is expected to end up on the full adult guide page while
            // blocking is off.
            Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_ADULTFULL, browser.LocationURL);
            browser.Navigate("http://www.mediaguide.example/Adult/clip.wmv");
            // An Adult media link, though, is handed to the player.
            Assert.Equal("http://www.mediaguide.example/Adult/clip.wmv", player.URL);

            ClassWORKSetting.saveSetting(setting_keys.BlokledkAdult.ToString(), "1");
            // The saved setting takes effect only once loadAllSetting reads it back into memory.
            ClassMain.loadAllSetting();
            AnswerMessage(messages);
            browser.Navigate("http://www.mediaguide.example/Adult/index2.htm");
            Assert.Equal(new[] { "Adult Content Is Block" }, messages);
            // With blocking on, a single message appears and the browser stays on the page it was
            // showing.
            Assert.Equal(RadiosStructure.APP_ONLINE_MEDIAGUIDE_ADULTFULL, browser.LocationURL);
        }

        [Fact]
        public void NewItemIsSavedIntoItsCategoryAndShownAfterTheReload()
        {
            bool saveWithoutName = true;
            Answer("FormItem", form =>
            {
                Find<TextBox>(form, "textBoxUrl").Text = "mms://tv.example/canal";
                // This records whether Save is enabled with a URL but no name yet; the test
                // expects it to be disabled.
                saveWithoutName = Find<Button>(form, "buttonSave").Enabled;
                Find<TextBox>(form, "textBoxName").Text = "Canal Uno";
                Find<ComboBox>(form, "comboBoxCountry").Text = "Mexico";
                Click(Find<Button>(form, "buttonSave"));
            });
            ClickOn("userControlBotonMenuNew");
            Assert.False(saveWithoutName);
            // The new item must appear under its country and TV, and selecting it plays it; Select
            // fails if any node is missing.
            Select("By Country", "Mexico", "TV", "Canal Uno");
            Assert.Equal("mms://tv.example/canal", player.URL);
            // It also appears in the All TV's list.
            Select("All TV's", "Canal Uno");
        }

        [Fact]
        public void PropertiesShowTheItemAndSaveItsChangesInItsFile()
        {
            Select("All TV's", "Sky News");
            string shownName = null;
            Answer("FormItem", form =>
            {
                // The dialog opens showing the selected item's current name.
                shownName = Find<TextBox>(form, "textBoxName").Text;
                Find<TextBox>(form, "textBoxName").Text = "Sky News 24";
                Find<TextBox>(form, "textBoxUrl").Text = "mms://tv.example/sky24";
                Click(Find<Button>(form, "buttonSave"));
            });
            ClickOn("userControlBotonMenuProperties");
            Assert.Equal("Sky News", shownName);
            // The tree node and the bottom strip take the new name at once.
            Assert.Equal("Sky News 24", tree.SelectedNode.Text);
            Assert.Equal("Name: Sky News 24", Find<Control>(main, "userControlBotonName").Text);
            string file = File.ReadAllText(RadiosStructure.APP_FILE_NAME_TV);
            Assert.Contains("Sky News 24", file);
            // The TV file holds the URL in its encrypted form, not as plain text.
            Assert.Contains(Cryption.Encrypt("mms://tv.example/sky24"), file);

            ClickOn("userControlBotonMenuAddFavorites");
            Select("FAVORITES", "Sky News 24");
            Answer("FormItem", form =>
            {
                Find<TextBox>(form, "textBoxName").Text = "My Sky";
                Click(Find<Button>(form, "buttonSave"));
            });
            // Editing a favourite saves into the favourites file, not the TV file.
            ClickOn("userControlBotonMenuProperties");
            Assert.Contains("My Sky", File.ReadAllText(RadiosStructure.APP_FILE_NAME_FAVORITES));
        }

        [Fact]
        public void RemoveIsOnlyForItemsAndRemovesAfterConfirming()
        {
            // Remove is disabled until an item is selected.
            Assert.True(Disabled("userControlBotonMenuRemove"));
            TreeNode item = Select("All TV's", "Sky News");
            Assert.False(Disabled("userControlBotonMenuRemove"));
            AnswerMessage(messages);
            ClickOn("userControlBotonMenuRemove");
            // Removing asks "Sure ?" once; once answered, the node is detached and the item leaves
            // the TV file.
            Assert.Equal(new[] { "Sure ?" }, messages);
            Assert.Null(item.Parent);
            Assert.DoesNotContain("Sky News", File.ReadAllText(RadiosStructure.APP_FILE_NAME_TV));
        }

        [Fact]
        public void FavoritesAreAddedListedRemovedAndAddedAgain()
        {
            // With nothing selected, the favourite tool is disabled, and clicking it must not
            // create the favourites file.
            Assert.True(Disabled("userControlBotonToolsFav"));
            ClickOn("userControlBotonToolsFav");
            Assert.False(File.Exists(RadiosStructure.APP_FILE_NAME_FAVORITES));

            Select("All TV's", "Sky News");
            ClickOn("userControlBotonToolsFav");
            Select("FAVORITES", "Sky News");
            // For an item already in favourites, both add-to-favourites buttons are disabled.
            Assert.True(Disabled("userControlBotonMenuAddFavorites"));
            Assert.True(Disabled("userControlBotonToolsFav"));
            Assert.Equal("mms://tv.example/sky", player.URL);

            AnswerMessage(messages);
            ClickOn("userControlBotonMenuRemove");
            // The first child of the root is expected to be the favourites node, now empty.
            Assert.Empty(tree.Nodes[0].Nodes[0].Nodes);
            Select("All TV's", "Sky News");
            // After removal, the item can be added again through the menu button.
            ClickOn("userControlBotonMenuAddFavorites");
            Select("FAVORITES", "Sky News");
        }

        [Fact]
        public void SearchRefillsTheSearchNodeWithTheMatches()
        {
            Answer("FormSearch", form =>
            {
                Find<TextBox>(form, "textBoxWord").Text = "Sky";
                Click(Find<Button>(form, "buttonSave"));
            });
            // The search node is refilled with the matches grouped by kind, starting with a "TV"
            // group.
            TreeNode search = Select("Search");
            Assert.Equal("TV", search.Nodes[0].Text);
            Select("Search", "TV", "Sky News");
            Assert.Equal("mms://tv.example/sky", player.URL);
        }

        [Fact]
        public void OptionsRepaintTheWindowAndComeBackAtTheNextStart()
        {
            Answer("FormOptions", form =>
            {
                Find<Button>(form, "buttonFrameColor").BackColor = Color.Navy;
                Find<Button>(form, "buttonBodyColor").BackColor = Color.Teal;
                Click(Find<Button>(form, "buttonSave"));
            });
            ClickOn("userControlBotonMenuOptions");
            // Colours are compared by ToArgb because Color equality also compares names, so a
            // colour built from the same ARGB value would not equal Color.Navy.
            Assert.Equal(Color.Navy.ToArgb(), Find<Panel>(Find<UserControlTopMenu>(main, "userControlTopMenu1"), "panelBox").BackColor.ToArgb());
            Assert.Equal(Color.Teal.ToArgb(), tree.BackColor.ToArgb());
            Assert.Equal(Color.Teal.ToArgb(), Find<Panel>(main, "panelFill").BackColor.ToArgb());

            Answer("FormOptions", form =>
            {
                Find<Button>(form, "buttonFrameColor").BackColor = Color.Red;
                // button1 closes the dialog without saving, so Red is never applied.
                Click(Find<Button>(form, "button1"));
            });
            ClickOn("userControlBotonMenuOptions");
            // After clearing the in-memory colours, reloading the settings brings back Navy and
            // Teal, which shows they were stored.
            RadiosStructure.APP_BACKCOLOR_FRAME = RadiosStructure.APP_BACKCOLOR_BODY = Color.Empty;
            ClassMain.loadAllSetting();
            Assert.Equal(Color.Navy.ToArgb(), RadiosStructure.APP_BACKCOLOR_FRAME.ToArgb());
            Assert.Equal(Color.Teal.ToArgb(), RadiosStructure.APP_BACKCOLOR_BODY.ToArgb());
        }

        [Fact]
        public void PinDialogAcceptsOnlyTheStoredPin()
        {
            FormPIN pin = new FormPIN();
            pin.Show();
            AnswerMessage(messages);
            // With no PIN stored and an empty box, Save does not accept.
            Click(Find<Button>(pin, "buttonSave"));
            Assert.NotEqual(DialogResult.OK, pin.DialogResult);

            // The PIN is stored while the dialog is open, and the next click still checks against
            // it.
            ClassWORKSetting.saveSetting(setting_keys.PIN.ToString(), "1234");
            Find<TextBox>(pin, "textBoxPIN").Text = "9999";
            AnswerMessage(messages);
            Click(Find<Button>(pin, "buttonSave"));
            // Each rejected click shows "Wrong PIN": one for the empty box and one for 9999.
            Assert.Equal(new[] { "Wrong PIN", "Wrong PIN" }, messages);
            Assert.NotEqual(DialogResult.OK, pin.DialogResult);
            Find<TextBox>(pin, "textBoxPIN").Text = "1234";
            Click(Find<Button>(pin, "buttonSave"));
            Assert.Equal(DialogResult.OK, pin.DialogResult);
        }
    }
}
