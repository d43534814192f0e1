/*
 * Seeds the catalogue through SaveToXML, hosts the left menu in a shown form, then selects tree
 * nodes one by one. Each selection fills that node from the catalogue, and the assertions check
 * both its children and the counts in its label. Because filling happens on selection, every check
 * follows a SelectedNode assignment.
 */
using System.Windows.Forms;
using OnLineLive.XML;
using Xunit;

namespace OnLineLive.Tests
{
    public class TreeTests : Workspace
    {
        /// <summary>
        /// Matches by suffix, since filled nodes gain a count prefix such as "(01/02) " before
        /// their name; returns the first match or null.
        /// </summary>
        private static TreeNode Child(TreeNode parent, string name)
        {
            foreach (TreeNode child in parent.Nodes)
                if (child.Text.EndsWith(name))
                    return child;
            return null;
        }

        [Fact]
        public void EachCategoryFillsOnceFromTheCatalogueWithItsCounts()
        {
            // Eight records across TV, radio, on-demand, web and game tables; Spain has four of
            // them.
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Sky News", "mms://tv.example/sky", "Spain", "", "", "News", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_TV_NAME, "Match TV", "mms://tv.example/match", "Spain", "", "", "Sports", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_RADIO_NAME, "Radio Uno", "http://radio.example/uno.mp3", "Spain", "", "", "News", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_RADIO_NAME, "Radio Paris", "http://radio.example/paris.mp3", "France", "", "", "Music", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_NAME, "Chip Talk", "http://od.example/chip.wmv", "", "", "", "Technology", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_NAME, "Jazz Set", "http://od.example/jazz.wmv", "", "", "", "Jazz", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_WEBS, "Diario", "http://diario.example/", "Spain", "", "", "News", "");
            LoadDataFromXML.SaveToXML(RadiosStructure.TABLE_ONDEMAND_GAMES, "Puzzle", "http://games.example/puzzle.htm", "", "", "", "", "");
            UserControlMenuLeft menu = new UserControlMenuLeft();
            Form host = new Form();
            host.Controls.Add(menu);
            host.Show();
            TreeView tree = Field<TreeView>(menu, "treeView1");
            TreeNode root = tree.Nodes[0];
            // The root is expected to be expanded as soon as the host form shows.
            Assert.True(root.IsExpanded);

            TreeNode spain = Child(Child(root, "By Country"), "Spain");
            // Selecting Spain, then the root, then Spain again checks that a node fills only once:
            // Spain still has three children afterwards, not six.
            tree.SelectedNode = spain;
            tree.SelectedNode = root;
            tree.SelectedNode = spain;
            // "(01/02)" counts Spain's one radio (Radio Uno) and two TV channels; the middle child
            // holds both channels, with Match TV ahead of Sky News although Sky News was saved
            // first.
            Assert.Equal("(01/02) Spain", spain.Text);
            Assert.Equal(3, spain.Nodes.Count);
            Assert.Equal(new[] { 1, 2, 1 }, new[] { spain.Nodes[0].Nodes.Count, spain.Nodes[1].Nodes.Count, spain.Nodes[2].Nodes.Count });
            Assert.Equal("Match TV", spain.Nodes[1].Nodes[0].Text);

            TreeNode byGenre = Child(root, "By Genre");
            tree.SelectedNode = byGenre;
            Assert.Equal(CountriesClass.loadArrayGenre().Count, byGenre.Nodes.Count);
            TreeNode news = Child(byGenre, "News");
            tree.SelectedNode = news;
            // News counts one radio and one TV; the web entry Diario is not in the label.
            Assert.Equal("(01/01) News", news.Text);

            tree.SelectedNode = Child(root, "Movies Channel");
            // Movies Channel has no seeded entries, so its label stays bare, while Sports Channel
            // shows "(00/01)" for Match TV alone.
            Assert.Equal("Movies Channel", Child(root, "Movies Channel").Text);
            tree.SelectedNode = Child(root, "Sports Channel");
            Assert.Equal("(00/01) Sports Channel", Child(root, "Sports Channel").Text);
            tree.SelectedNode = Child(root, "All Radios");
            // Both radios are listed regardless of country.
            Assert.Equal(2, Child(root, "All Radios").Nodes.Count);
            tree.SelectedNode = Child(root, "All TV's");
            Assert.Equal(2, Child(root, "All TV's").Nodes.Count);
            tree.SelectedNode = Child(root, "GAMES");
            // Game children show just the name, with no count prefix.
            Assert.Equal("Puzzle", Child(root, "GAMES").Nodes[0].Text);

            TreeNode onDemand = Child(root, "ONDEMAND");
            tree.SelectedNode = Child(onDemand, "Technology");
            // On-demand labels carry a single count, "(01)"; Jazz sits one level deeper, under
            // Free Music.
            Assert.Equal("(01) Technology", Child(onDemand, "Technology").Text);
            TreeNode jazz = Child(Child(onDemand, "Free Music"), "Jazz");
            tree.SelectedNode = jazz;
            Assert.Equal("(01) Jazz", jazz.Text);
        }
    }
}
