/*
 * Exercises file jobs with no screen: local media tree nodes built from catalogue and folder
 * listings, ASX playlists, registry counters and file-type registration, HTML and text listing
 * importers, and channel exports. Input files are written into the working folder, and several
 * Contants paths are pointed into folder before the call that uses them. Most tree nodes carry a
 * tag; some tags are plain URLs, others are XML fragments read back with
 * LoadDataFromXML.parseXMLField. The registry test removes the keys it creates in a finally block,
 * even when an assertion fails.
 */
using System.Data;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using OnLineLive.Basura;
using OnLineLive.LocalMedia;
using OnLineLive.Objects;
using OnLineLive.XML;
using Xunit;

namespace OnLineLive.Tests
{
    /// <summary>
    /// The public calls that no screen reaches: local lists, playlists, the registry, listing
    /// imports and exports.
    /// </summary>
    public class FileJobsTests : Workspace
    {
        /// <summary>
        /// This builds a single-table DataSet whose columns are all strings and writes it without a
        /// schema. Each string[] passes to Rows.Add as its object[] argument, so { "1", "0",
        /// "Music", … } fills one row, one value per column in order.
        /// </summary>
        private static void WriteTable(string file, string table, string[] columns, params string[][] rows)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(table);
            foreach (string column in columns)
                ds.Tables[0].Columns.Add(column);
            foreach (string[] row in rows)
                ds.Tables[0].Rows.Add(row);
            ds.WriteXml(file);
        }

        [Fact]
        public void LocalMediaListsBuildCatalogueFolderStationAndGameNodes()
        {
            // The catalogue path is redirected into folder before anything reads it.
            Contants.APP_FILE_NAME_CATALOGLIST = Path.Combine(folder, "CatalogList.xml");
            // Two rows have parentID 0 and so are roots; Jazz is a child of id 1 and has an empty
            // Type.
            WriteTable(Contants.APP_FILE_NAME_CATALOGLIST, "CATALOGLIST", new[] { "id", "parentID", "name", "folder", "Type" },
                new[] { "1", "0", "Music", "/media/music", "1" }, new[] { "2", "0", "Videos", "/media/videos", "3" },
                new[] { "3", "1", "Jazz", "/media/music/jazz", "" });
            TreeNode root = ClassLoadTreeView.LoadRootFolders();
            // Only the parentID 0 rows become top nodes, in file order.
            Assert.Equal(new[] { "Music", "Videos" }, new[] { root.Nodes[0].Text, root.Nodes[1].Text });
            // A catalogue node's tag is "id#folder", here "1#/media/music".
            Assert.Equal("1#/media/music", root.Nodes[0].Tag);
            // Type 1 is expected to show image 0 and Type 3 image 4.
            Assert.Equal(new[] { 0, 4 }, new[] { root.Nodes[0].ImageIndex, root.Nodes[1].ImageIndex });
            // This adds the children of catalogue id 1 under the Music node; Jazz, with its empty
            // Type, is expected to get image 2.
            ClassLoadTreeView.getCatalogList(root.Nodes[0], "1");
            Assert.Equal(2, root.Nodes[0].Nodes[0].ImageIndex);
            string id;
            // getNodeTagData splits at '#': it returns the folder and gives the id through the out
            // parameter.
            Assert.Equal("/media/music/jazz", ClassLoadTreeView.getNodeTagData("3#/media/music/jazz", out id));
            Assert.Equal("3", id);

            // Relative paths here rely on the working directory being folder, as the tag checked
            // below shows.
            Directory.CreateDirectory("clips");
            File.WriteAllText("clips/one.wmv", "");
            TreeNode disk = new TreeNode();
            ClassLoadTreeView.loadAllFolderForPath(disk, folder);
            // A disk folder node uses -1 in place of a catalogue id, followed by the folder's full
            // path.
            Assert.Equal("-1#" + Path.Combine(folder, "clips"), disk.Nodes[0].Tag);
            TreeNode files = new TreeNode();
            // The single .wmv file yields one node, whose tag is an XML fragment holding its file
            // name.
            Assert.Equal(1, DataLocalFromXML.LoadFolder_Local(files, "clips"));
            Assert.Equal("one.wmv", LoadDataFromXML.parseXMLField(files.Nodes[0].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_NAME));
            // The games loader adds to the same parent instead of clearing it, so two nodes
            // follow.
            Assert.Equal(1, GameDataFromXML.LoadFolder_Local(files, "clips"));
            Assert.Equal(2, files.Nodes.Count);

            WriteTable(RadiosStructure.APP_FILE_NAME_LOCAL, "LOCAL", new[] { "name", "url" }, new[] { "Home Radio", "http://home.example/live" });
            TreeNode stations = new TreeNode();
            Assert.Equal(1, DataLocalFromXML.LoadFromXML_Local(stations));
            // Unlike the XML-fragment tags, a local station's tag is its URL itself.
            Assert.Equal("http://home.example/live", stations.Nodes[0].Tag);
            // SaveToXML takes the table, name and URL followed by five more text fields, left
            // empty here.
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_GAMES, "Puzzle", "http://games.example/puzzle.htm", "", "", "", "", "");
            TreeNode games = new TreeNode();
            Assert.Equal(1, GameDataFromXML.LoadFromXML_Local(games));
            Assert.Equal("http://games.example/puzzle.htm", LoadDataFromXML.parseXMLField(games.Nodes[0].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_URL));
        }

        [Fact]
        public void AsxPlaylistsAreWritten()
        {
            Contants.APP_FILE_ASX = Path.Combine(folder, "play.asx");
            Contants.APP_FILE_PLAYLISTASX = Path.Combine(folder, "playList.asx");
            // Each call rewrites play.asx, so after the second call the first entry holds the
            // second URL.
            CreateASXFile.user_CreateASXFile("mms://tv.example/first");
            CreateASXFile.user_CreateASXFile("mms://tv.example/sky");
            CreateASXFile.user_CreateASXFileForPlayList(new[] { "mms://tv.example/old" });
            // The playlist file is also rewritten, so the earlier "old" entry is gone and exactly
            // two refs remain.
            CreateASXFile.user_CreateASXFileForPlayList(new[] { "mms://tv.example/a", "mms://tv.example/b" });
            XmlDocument play = new XmlDocument();
            play.Load(Contants.APP_FILE_ASX);
            Assert.Equal("mms://tv.example/sky", play.SelectSingleNode("/ASX/ENTRY/ref/@href").Value);
            XmlDocument playList = new XmlDocument();
            playList.Load(Contants.APP_FILE_PLAYLISTASX);
            XmlNodeList refs = playList.SelectNodes("/ASX/ENTRY/ref/@href");
            Assert.Equal(new[] { "mms://tv.example/a", "mms://tv.example/b" }, new[] { refs[0].Value, refs[1].Value });
            Assert.Equal(2, refs.Count);
        }

        [Fact]
        public void RegistryCountsLaunchesAndRegistersFileTypes()
        {
            // Each read of the launch counter adds one, so two reads in a row differ by 1.
            int launches = int.Parse(ClassRegistry.getRegistryKey());
            Assert.Equal((launches + 1).ToString(), ClassRegistry.getRegistryKey());
            // After a value that is not a number is stored, the next read is expected to give "1".
            ClassRegistry.setRegistryKey("none");
            Assert.Equal("1", ClassRegistry.getRegistryKey());

            // .olltaken is already owned by another program before registration runs.
            Registry.ClassesRoot.CreateSubKey(".olltaken").SetValue("", "Other.Player");
            try
            {
                // The extensions come as one comma-separated string.
                new ClassRegisterFilesType().checkAndRegistreFiles(".olltest,.olltaken");
                // A free extension is claimed for Onlinelive.Media, while the taken one keeps its
                // owner.
                Assert.Equal("Onlinelive.Media", Registry.ClassesRoot.OpenSubKey(".olltest").GetValue(""));
                Assert.Equal("Other.Player", Registry.ClassesRoot.OpenSubKey(".olltaken").GetValue(""));
                // The open command quotes both the executable path and "%1", so paths with spaces
                // are passed as one argument.
                Assert.Equal("\"" + Application.ExecutablePath + "\" \"%1\"",
                    Registry.ClassesRoot.OpenSubKey(@"Onlinelive.Media\shell\Open\command").GetValue(""));
            }
            finally
            {
                // A false second argument makes DeleteSubKeyTree skip missing keys, so cleanup
                // works even when registration never created them.
                Registry.ClassesRoot.DeleteSubKeyTree(".olltest", false);
                Registry.ClassesRoot.DeleteSubKeyTree(".olltaken", false);
                Registry.ClassesRoot.DeleteSubKeyTree("Onlinelive.Media", false);
            }
        }

        [Fact]
        public void ListingImportersSaveWhatTheyRead()
        {
            // getData reads Tec.xml from the working folder; no such file exists yet.
            Assert.NotNull(ClassHistory.getData(""));
            File.WriteAllText("Tec.xml", "<videos><video><title>Chip Talk</title><winSrc>http://od.example/chip.wmv</winSrc></video></videos>");
            // Once Tec.xml exists, the call returns null, and its video is expected under
            // #Technology in the on-demand list read below.
            Assert.Null(ClassHistory.getData(""));

            File.WriteAllText("papers.htm", "<ul>\n<li><a href=\"http://paper.example/\">Daily Paper</a></li>\n</ul>\n");
            // The paper link, Daily Paper, is expected in the webs list that is looked up under
            // #News below.
            new ClassLoadPaper().processData("papers.htm", "Spain");

            // A station spans fixed lines: the name cell, three filler lines, the player cell,
            // filler, the listen link, filler, and the description cell. The Jazz description's
            // "</td>" falls on the next line, and Radio Cut stops after one filler line, so it is
            // not imported.
            File.WriteAllText("radios.htm", "<td class=\"cell\"><a href=\"http://www.radio.example/\"><b>Radio One</b></a></td>\n"
                + "x\nx\nx\n<td>Windows Media</td>\nx\n<td><a href=\"mms://radio.example/live\">Listen</a></td>\nx\n<td class=\"d\">Hits all day</td>\n"
                + "<td class=\"cell\"><a href=\"http://www.jazz.example/\"><b>Radio Jazz</b></a></td>\n"
                + "x\nx\nx\n<td>Windows Media</td>\nx\n<td><a href=\"mms://radio.example/jazz\">Listen</a></td>\nx\n<td class=\"d\">Jazz all night\n</td>\n"
                + "<td class=\"cell\"><a href=\"http://www.cut.example/\"><b>Radio Cut</b></a></td>\nx\n");
            new ClassLoadRadios().processData("radios.htm", "Spain");

            // This existing entry has the same URL as "Sky News Two" below, which therefore must
            // not be added.
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Sky News", "mms://tv.example/sky", "Spain", "", "", "News", "");
            // Each block is a "#country" line, filler, the site line whose name follows
            // target="TV">, filler, the URL, filler and the genre. The trailing "#Italy" block is
            // cut short and adds nothing.
            File.WriteAllText("tv.txt", "#Spain\nx\nhttp://www.sky.example/ target=\"TV\"> Sky News Two\nx\nmms://tv.example/sky\nx\nNews\n"
                + "#France\nx\nhttp://www.tf.example/ target=\"TV\"> TF Un\nx\nmms://tv.example/tf\nx\nNews\n#Italy\nx\n");
            new ClassLoadTV().processData("tv.txt");
            File.WriteAllText("tv.txt", "#Italy\nx\nhttp://www.rai.example/ target=\"TV\"> Rai Uno\nx\nmms://tv.example/rai\nx\nNews");
            // Here Rai Uno arrives as a complete block with no final newline and is imported.
            new ClassLoadTV().processData("tv.txt");

            TreeNode found = new TreeNode();
            // All four lookups add to the same node; the last argument filters by genre or
            // country, and "" applies no filter.
            LoadDataFromXML.LoadFromXML_Radios(found, RadiosStructure.APP_FILE_NAME_ONDEMAND, RadiosStructure.TABLE_ONDEMAND_NAME, 1, "#Technology");
            LoadDataFromXML.LoadFromXML_Radios(found, RadiosStructure.APP_FILE_NAME_WEBS, RadiosStructure.TABLE_ONDEMAND_WEBS, 9, "#News");
            LoadDataFromXML.LoadFromXML_Radios(found, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1, "Spain");
            LoadDataFromXML.LoadFromXML_Radios(found, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, "");
            string[] names = new string[found.Nodes.Count];
            for (int i = 0; i < names.Length; i++)
                names[i] = found.Nodes[i].Text;
            // Radio Jazz comes before Radio One, so entries are expected sorted by name within
            // each list rather than in import order.
            Assert.Equal(new[] { "Chip Talk", "Daily Paper", "Radio Jazz", "Radio One", "Rai Uno", "Sky News", "TF Un" }, names);
            Assert.Contains("<url>mms://radio.example/live<", found.Nodes[3].Tag.ToString());
            Assert.Contains("<Resume>Hits all day<", found.Nodes[3].Tag.ToString());
            Assert.Contains("<Resume>Jazz all night<", found.Nodes[2].Tag.ToString());
            // The genre line of tv.txt is expected to land in the Resume field of the Rai Uno
            // entry.
            Assert.Equal("News", LoadDataFromXML.parseXMLField(found.Nodes[4].Tag.ToString(), RadiosStructure.TABLE_COLUMNS_RESUME));
        }

        [Fact]
        public void ExportsListTheChannelsAndLookUpUrls()
        {
            // The country carries a range in parentheses, "USA (A-G)".
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Sky News", "mms://tv.example/sky", "USA (A-G)", "", "", "News", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_WEBS, "Daily Paper", "http://paper.example/", "U. KINGDOM)", "www.paper.example", "", "News", "");
            // A match gives "country: name"; an unknown URL gives null.
            Assert.Equal("USA (A-G): Sky News", LoadDataFromXML.searchForChannel("mms://tv.example/sky", RadiosStructure.TABLE_TV_NAME));
            Assert.Null(LoadDataFromXML.searchForChannel("mms://tv.example/none", RadiosStructure.TABLE_TV_NAME));
            // The admin list is expected to show this country as "(USA)" before the channel name.
            Assert.Contains("(USA)-</b></font></b>Sky News", LoadDataFromXML.Admin_getAllChannelsList(RadiosStructure.APP_FILE_NAME_TV));

            LoadDataFromXML.jobs_getAllChannelsByCountry();
            LoadDataFromXML.jobs_getAllChannelsByCountry();
            string list = File.ReadAllText("tvbar3.txt");
            // Three pieces mean "United Kingdom ***" occurs exactly twice after the two runs; the
            // odd "U. KINGDOM)" country is expected to appear under that heading.
            Assert.Equal(3, list.Split(new[] { "United Kingdom ***" }, System.StringSplitOptions.None).Length);
            // Each web entry lists its site link, opening in a new window, followed by its play
            // link.
            Assert.Contains("Daily Paper<a href='www.paper.example' target='_blank' > web</a><a href='http://paper.example/' > Play</a>", list);

            LoadDataFromXML.jobs_newPapersByCountry("U. KINGDOM)");
            // The newspapers job places an XML listing on the clipboard, and it must include the
            // paper's URL.
            Assert.Contains("<url>http://paper.example/</url>", Clipboard.GetText());
        }
    }
}
