/*
 * Tests the database layer: settings, genres, the XML backups of the channel table, and channel
 * updates downloaded from a local HTTP server. DatabaseTests calls the ClassWORK helpers directly
 * and checks what they stored by counting rows through ClassOpenDBF queries. ChannelUpdateTests
 * copies the stub channel files into the test folder and starts ChannelServer on a free loopback
 * port. It then routes every WebRequest through that server as a proxy, so UpdateDataFromWeb
 * downloads those copies. Tests edit the copies between update runs to drive inserts, version
 * updates and forced refills, and Dispose stops the server before the base cleanup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using OnLineLive.DBF;
using OnLineLive.Objects;
using OnLineLive.XML;
using Xunit;

namespace OnLineLive.Tests
{
    /// <summary>
    /// Each test starts from the Workspace base and uses its folder.
    /// </summary>
    public class DatabaseTests : Workspace
    {
        [Fact]
        public void SettingsAreSavedOnceUnderTheirNameAndReadBack()
        {
            // Nothing has been saved yet, so getSetting returns the default it was given.
            Assert.Equal("none", ClassWORKSetting.getSetting(setting_keys.PIN.ToString(), "none"));
            ClassWORKSetting.saveSetting(setting_keys.PIN.ToString(), "1");
            // A second save of the same key must overwrite the first, so PIN reads back as "2".
            ClassWORKSetting.saveSetting(setting_keys.PIN.ToString(), "2");
            ClassWORKSetting.saveSetting(setting_keys.mute.ToString(), "1");
            Assert.Equal("2", ClassWORKSetting.getSetting(setting_keys.PIN.ToString(), "none"));
            Assert.Equal("1", ClassWORKSetting.getSetting(setting_keys.mute.ToString(), "0"));
            // Two keys give exactly two rows, even though PIN was saved twice: a repeated save
            // updates its row rather than adding one.
            Assert.Equal(2, ClassOpenDBF.GetDataSetFromMDB("SELECT * FROM G_Setting").Tables[0].Rows.Count);
        }

        [Fact]
        public void GenresAreFilledOnceAndReadByTypeIdAndName()
        {
            // The row count below equals the sum of the three CountriesClass lists, so every list
            // entry becomes exactly one F_Genre row.
            ClassWORKGenre.loadAllGenres();
            int all = CountriesClass.loadArrayGenre().Count + CountriesClass.loadArrayOnDemandGenre().Count + CountriesClass.loadArrayMusicGenre().Count;
            Assert.Equal(all, ClassOpenDBF.GetDataSetFromMDB("SELECT * FROM F_Genre").Tables[0].Rows.Count);
            // Type 2 holds exactly the TV-and-radio list, and "Adult" is expected as its first
            // row.
            DataTable tvAndRadio = ClassWORKGenre.getGenreByType(2);
            Assert.Equal(CountriesClass.loadArrayGenre().Count, tvAndRadio.Rows.Count);
            Assert.Equal("Adult", tvAndRadio.Rows[0]["NAME"]);
            // "Music-General" is expected to give the same id as "Music".
            int music = ClassWORKGenre.getGenreID("Music-General", 2);
            Assert.Equal(ClassWORKGenre.getGenreID("Music", 2), music);
            Assert.Equal("Music", ClassWORKGenre.getGenreName(music));
            // An empty name resolves to the genre named "General".
            Assert.Equal("General", ClassWORKGenre.getGenreName(ClassWORKGenre.getGenreID("", 2)));
            // A name that is in no list gives 0 rather than throwing.
            Assert.Equal(0, ClassWORKGenre.getGenreID("Jazz", 2));
        }

        [Fact]
        public void CreateFilesWritesTheTvAndRadioBackupsOfTheFreeChannels()
        {
            // One entity object is reused for all three saves, so each later save keeps the fields
            // set before it unless they are changed.
            ClassChannelEntity channel = new ClassChannelEntity();
            channel.id = 1;
            channel.Name = "Sky News";
            channel.urlPlay = "mms://tv.example/sky";
            ClassWORKChannel.saveToDBF(channel, true);
            channel.id = 2;
            // This second TV channel gets FK_State 1, and it is the row left out of TV.xml below.
            channel.FK_State = 1;
            ClassWORKChannel.saveToDBF(channel, true);
            channel.id = 11;
            channel.FK_State = 0;
            // Channel 11 resets FK_State to 0 and becomes a radio channel, so it belongs in the
            // radio backup.
            channel.FK_Type = (int)ChannelType.radio;
            ClassWORKChannel.saveToDBF(channel, true);

            // The backups go beside the program; here, into the test's folder.
            foreach (string name in new[] { "TV", "RADIO" })
                typeof(UpdateDataFromWeb).GetField("APP_LOCAL_FILE_NAME_" + name, BindingFlags.NonPublic | BindingFlags.Static)
                    .SetValue(null, Path.Combine(folder, name + ".xml"));
            // createFiles writes to whatever paths the two private fields hold, so they are
            // redirected just before this call.
            UpdateDataFromWeb.createFiles();
            DataSet tv = new DataSet();
            // Reading back by relative name relies on the working directory being folder.
            tv.ReadXml("TV.xml");
            // Of the two TV channels, only the one with FK_State 0 is written.
            Assert.Single(tv.Tables[0].Rows);
            // urlPlay is stored encrypted in the backup, and Decrypt gives back the saved address.
            Assert.Equal("mms://tv.example/sky", Cryption.Decrypt(tv.Tables[0].Rows[0]["urlPlay"].ToString()));
            DataSet radio = new DataSet();
            radio.ReadXml("RADIO.xml");
            // ReadXml without a schema infers every column as a string, so the ID compares as
            // "11".
            Assert.Equal("11", radio.Tables[0].Rows[0]["ID"]);
        }
    }

    /// <summary>
    /// Channel updates from the channel-list server of stubs/, serving a copy of its files, which
    /// the program reaches as its web proxy.
    /// </summary>
    public class ChannelUpdateTests : Workspace
    {
        /// <summary>
        /// This is a private copy of the stub channel lists, so a test can rewrite a file without
        /// touching stubs/.
        /// </summary>
        private readonly string channels;
        private readonly ChannelServer.ChannelServer server;
        /// <summary>
        /// UpdateFromWEB_TV writes its counters into these labels and the bar, and the tests read
        /// the labels' text.
        /// </summary>
        private readonly Label count = new Label(), added = new Label(), updated = new Label();
        private readonly ProgressBar bar = new ProgressBar();

        public ChannelUpdateTests()
        {
            channels = Path.Combine(folder, "channels");
            Directory.CreateDirectory(channels);
            // This copies the files flat; subfolders of the stub folder are not copied.
            foreach (string file in Directory.GetFiles(StubsFolder("channels")))
                File.Copy(file, Path.Combine(channels, Path.GetFileName(file)));
            // Binding to port 0 lets the system pick a free port; the listener is stopped at once
            // so ChannelServer can bind that port.
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            server = new ChannelServer.ChannelServer(port, channels);
            server.Start();
            // Every WebRequest now goes through the local server whatever host it names, so no
            // real network is reached.
            WebRequest.DefaultWebProxy = new WebProxy("http://127.0.0.1:" + port);
        }

        /// <summary>
        /// The server must stop before the base cleanup so its copied files are no longer being
        /// served.
        /// </summary>
        public override void Dispose()
        {
            server.Stop();
            base.Dispose();
        }

        /// <summary>
        /// This returns the channel count of the TV run; the labels receive the count, added and
        /// updated figures.
        /// </summary>
        private int UpdateTv(bool force)
        {
            return UpdateDataFromWeb.UpdateFromWEB_TV((int)ChannelType.tv, count, added, updated, bar, force);
        }

        [Fact]
        public void UpdateReadsEveryChannelTypeIntoTheDatabase()
        {
            FormUpdate form = new FormUpdate();
            form.Show();
            // Save on the update dialog runs the update and is expected to close the dialog with
            // OK.
            Click(Find<Button>(form, "buttonSave"));
            Assert.Equal(DialogResult.OK, form.DialogResult);
            // The index is the channel type, so types 0 to 4 should end with 3, 2, 2, 1 and 1
            // rows.
            int[] expected = { 3, 2, 2, 1, 1 };
            for (int type = 0; type < expected.Length; type++)
                Assert.Equal(expected[type], ClassWORKChannel.loadChannelsByType(type).Rows.Count);
            Assert.Equal("mms://tv.example/news1", ClassWORKChannel.getChannel(1).urlPlay);
        }

        [Fact]
        public void UpdateInsertsNewChannelsUpdatesHigherVersionsAndForceEmptiesTheType()
        {
            // On a first run into an empty table, all 3 TV channels are inserted and none are
            // updated; the count label shows "3 : 3".
            Assert.Equal(3, UpdateTv(false));
            Assert.Equal(new[] { "3 : 3", "3", "0" }, new[] { count.Text, added.Text, updated.Text });
            // A second run over the same list finds every channel present at the same version, so
            // nothing is added or updated.
            UpdateTv(false);
            Assert.Equal(new[] { "0", "0" }, new[] { added.Text, updated.Text });

            DataSet list = new DataSet();
            string tvFile = Path.Combine(channels, "OnLineLiveTV5.xml");
            list.ReadXml(tvFile);
            // The second row is channel 2; raising its Ver to 2 is what makes the next run count
            // exactly one update and take the new name.
            list.Tables[0].Rows[1]["Ver"] = "2";
            list.Tables[0].Rows[1]["Name"] = "Sports Live 2";
            list.WriteXml(tvFile);
            UpdateTv(false);
            Assert.Equal(new[] { "0", "1" }, new[] { added.Text, updated.Text });
            Assert.Equal("Sports Live 2", ClassWORKChannel.getChannel(2).Name);
            Assert.Equal(2, ClassWORKChannel.getChannel(2).Ver);

            // Channel 99 is not in the server's list, so it can only disappear if the table is
            // emptied.
            ClassChannelEntity gone = new ClassChannelEntity();
            gone.id = 99;
            ClassWORKChannel.saveToDBF(gone, true);
            // force empties the TV type before reading. Channel 99 is then gone, with getChannel
            // returning an entity whose id is 0, and all 3 listed channels count as added again.
            UpdateTv(true);
            Assert.Equal(0, ClassWORKChannel.getChannel(99).id);
            Assert.Equal("3", added.Text);
        }

        [Fact]
        public void AnUnreachableServerIsReportedAndTheDialogStays()
        {
            // With the server stopped, the proxy cannot be reached and the download fails.
            server.Stop();
            List<string> messages = new List<string>();
            FormUpdate form = new FormUpdate();
            form.Show();
            AnswerMessage(messages);
            Click(Find<Button>(form, "buttonSave"));
            // Exactly one message is shown, and the dialog stays open without OK.
            Assert.Single(messages);
            Assert.NotEqual(DialogResult.OK, form.DialogResult);
        }
    }
}
