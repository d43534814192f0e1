/*
 * Builds the WinForms channel tree from XML files loaded into DataSets, and adds, edits, removes
 * and exports the rows in those files. LoadFromXML creates the fixed top-level categories and
 * keeps the Search node in a static field, so it must run before searchAllChannelList can refill
 * that node. Each channel leaf carries a Tag string built by generateXMLString from the row's
 * columns, with the stored encrypted URL decrypted and the source file path added. The parse
 * methods read fields back out of that string. removeItem, searchForChannel and
 * Admin_saveAllItemData take a plain URL and encrypt it again to match the stored column. Filters
 * are built as DataTable.Select strings: escapeFilterValue doubles single quotes and
 * escapeLikeValue brackets LIKE wildcards.
 */
using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace OnLineLive.XML
{
	public class LoadDataFromXML
	{
		/// <summary>
		/// Shared by RandomNumber for every character it draws; it is created once for the whole
		/// class.
		/// </summary>
		private static Random random = new Random();
		/// <summary>
		/// Holds the last node LoadFromXML assigns to it, the Search node. It stays null until
		/// LoadFromXML runs, and until then searchAllChannelList fails inside its empty catch and
		/// does nothing.
		/// </summary>
		private static TreeNode searchNode = null;
		public LoadDataFromXML()
		{
		}

		/// <summary>
		/// Returns a new root whose children come in a fixed order: Favorites, on-demand genres,
		/// countries, genres, then leaves known by Tag strings such as ALLRADIOS, MOVIES or SEARCH.
		/// Only Favorites is filled with channel rows here. Country and genre children carry only a
		/// name and a Tag, and loadCountryData and loadGenreData take such a node to fill it.
		/// </summary>
		static public TreeNode LoadFromXML() 
		{
			try 
			{
				TreeNode mainNode = new TreeNode();
				mainNode.Text = "List";
		
				TreeNode fillNode = new TreeNode(); 
				fillNode.Text = RadiosStructure.TABLE_FAVORITES_NAME; 
				fillNode.ImageIndex = 3;
				// With no favorites file the Favorites node is still added, just empty. With a
				// file, the empty filter lists every row, sorted by name, with image 3.
				if ( File.Exists( RadiosStructure.APP_FILE_NAME_FAVORITES ) ) 
				{
					LoadFromXML_Radios(fillNode, RadiosStructure.APP_FILE_NAME_FAVORITES, RadiosStructure.TABLE_FAVORITES_NAME, 3, "");
				}
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = RadiosStructure.TABLE_ONDEMAND_NAME; 
				fillNode.ImageIndex = 4;
				// Adds one child per on-demand genre, and music subgenres under "Free Music".
				loadOndemand(fillNode);
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "By Country";
				fillNode.ImageIndex = 4;
				loadCountries(fillNode);
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "By Genre";
				fillNode.Tag = "GENRE";
				fillNode.ImageIndex = 4;
				loadGenre(fillNode);
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "All Radios";
				fillNode.Tag = "ALLRADIOS";
				fillNode.ImageIndex = 1;
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "All TV's";
				fillNode.Tag = "ALLTV";
				fillNode.ImageIndex = 2;
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "Movies Channel";
				fillNode.Tag = "MOVIES";
				fillNode.ImageIndex = 2;
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "Sports Channel";
				fillNode.Tag = "SPORTS";
				fillNode.ImageIndex = 2;
				mainNode.Nodes.Add(fillNode);

				fillNode = new TreeNode(); 
				fillNode.Text = "GAMES"; 
				fillNode.Tag = "GAMES";
				fillNode.ImageIndex = 8;
				fillNode.SelectedImageIndex = 8;
				searchNode = fillNode;
				mainNode.Nodes.Add(fillNode);
 
				fillNode = new TreeNode(); 
				fillNode.Text = "Search";
				fillNode.Tag = "SEARCH";
				fillNode.ImageIndex = 7;
				fillNode.SelectedImageIndex = 7;
				// This assignment comes after the GAMES one, so searchNode ends up as the Search
				// node.
				searchNode = fillNode;
				mainNode.Nodes.Add(fillNode);
			
				return mainNode;

			}
			catch( Exception e ) 
			{
				throw e;
			}
			finally 
			{
			}
		}

		/// <summary>
		/// Appends one child to fillNode for each matching row of table in sfile and returns the
		/// number of rows Select matched. country selects the filter: empty lists every row, a
		/// leading "#" filters on genre, anything else filters on country. Rows are always sorted
		/// by name. Each child shows the name, uses imageIn for both states and carries the Tag
		/// string from generateXMLString. Any exception is swallowed and the current count is
		/// returned.
		/// </summary>
		static public int LoadFromXML_Radios(TreeNode fillNode, String sfile, String table, int imageIn, String country) 
		{
			int counter = 0;
			try 
			{
				DataSet ds = new DataSet();

				ds.ReadXml( sfile );
				UpdateDataFromWeb.checkColunms( table, ds );
				
				DataRow[] rows;
				// A null country throws here, and the catch returns 0.
				if ( country.Equals("") )
					rows = ds.Tables[table].Select("", RadiosStructure.TABLE_COLUMNS_NAME);
				else if ( country.Substring(0, 1) == "#" )
				{
					// Strips the marker: "#Jazz" filters on genre 'Jazz', and a lone "#" filters
					// on an empty genre.
					country = country.Substring(1, country.Length-1);
					rows = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_GENRE + " ='" + escapeFilterValue(country) +"'"
						, RadiosStructure.TABLE_COLUMNS_NAME);
				}
				else
					rows = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_COUNTRY + " ='" + escapeFilterValue(country) +"'"
						, RadiosStructure.TABLE_COLUMNS_NAME);
				
				// The count is taken before any nodes are built. If building a node throws, the
				// catch still returns the full match count, even though fewer children were added.
				counter = rows.Length;

				foreach(DataRow r in rows)
				{
					TreeNode item = new TreeNode();
					string name = r[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
					string url = r[RadiosStructure.TABLE_COLUMNS_URL].ToString();
					string add = r[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
					string details = r[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
					string coun = r[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
					string gen = r[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
					string ver = r[RadiosStructure.TABLE_COLUMNS_VER].ToString();
					string sch = r[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();

					item.Text = name;
					// The source file path goes into the Tag so that later edits or removals can
					// tell which file the item came from.
					item.Tag = generateXMLString(name, url, add, details, coun, gen, ver, sfile, sch);
					item.ImageIndex = imageIn;
					item.SelectedImageIndex = imageIn;
					fillNode.Nodes.Add(item);
				}
			}
			catch
			{
				return counter;
			}
			finally 
			{
			}
			return counter;
		}
		/// <summary>
		/// Adds three groups under fillNode: radio, TV and web entries whose country equals
		/// newItem. Each file is read only if it exists. The radio and TV counts are then prefixed
		/// to fillNode's text. Web entries are loaded but not counted.
		/// </summary>
		public static void loadCountryData(TreeNode fillNode, String newItem) 
		{
			TreeNode myFillNode = new TreeNode(); 
			myFillNode.Text = RadiosStructure.TABLE_RADIO_NAME;
			myFillNode.ImageIndex = 1;
			int counterRadios = 0;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_RADIO ) ) 
			{
				counterRadios = OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios( myFillNode
					, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1, newItem);
					
			}
			fillNode.Nodes.Add(myFillNode);

			myFillNode = new TreeNode(); 
			myFillNode.Text = RadiosStructure.TABLE_TV_NAME;
			myFillNode.ImageIndex = 2;
			int counterTvs = 0;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_TV ) ) 	
			{
				counterTvs = OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios( myFillNode, 
					RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, newItem);
			}
			fillNode.Nodes.Add(myFillNode);

			myFillNode = new TreeNode(); 
			myFillNode.Text = RadiosStructure.TABLE_ONDEMAND_WEBS;
			myFillNode.Tag = RadiosStructure.TABLE_ONDEMAND_WEBS;
			myFillNode.ImageIndex = 9;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_WEBS ) ) 
			{
				OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios(myFillNode, RadiosStructure.APP_FILE_NAME_WEBS
					, RadiosStructure.TABLE_ONDEMAND_WEBS, 9, newItem);
			}
			fillNode.Nodes.Add(myFillNode);

			// The prefix is always added, even with zero counts, and "00" pads to two digits. For
			// example, 5 radios and 12 TVs turn "France" into "(05/12) France". A count of 123
			// prints as "123".
			fillNode.Text = "(" + counterRadios.ToString("00") + "/" + counterTvs.ToString("00") + ") " + fillNode.Text;
		}
		/// <summary>
		/// Fills fillNode directly with on-demand rows whose genre equals newItem; the "#" marker
		/// makes LoadFromXML_Radios filter on genre. A count prefix such as "(07) " is added only
		/// when at least one row matched.
		/// </summary>
		public static void loadOnDemandGenreData(TreeNode fillNode, String newItem)
		{
			int counter = 0;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_ONDEMAND ) ) 
			{
				counter = OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios( fillNode, 
					RadiosStructure.APP_FILE_NAME_ONDEMAND, RadiosStructure.TABLE_ONDEMAND_NAME, 1
					, "#" + newItem);
			}

			if ( counter > 0 ) {
				fillNode.Text = "(" + counter.ToString("00") + ") " + fillNode.Text;
			}
		}
		/// <summary>
		/// Same layout as loadCountryData, but each call passes "#" + newItem so every group is
		/// filtered by genre instead of country.
		/// </summary>
		public static void loadGenreData(TreeNode fillNode, String newItem) 
		{
			TreeNode myFillNode = new TreeNode(); 
			myFillNode.Text = RadiosStructure.TABLE_RADIO_NAME;
			myFillNode.ImageIndex = 1;
			int counterRadios = 0;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_RADIO ) ) 
			{
				counterRadios = OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios( myFillNode
					, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1
					, "#" + newItem);
					
			}
			fillNode.Nodes.Add(myFillNode);

			myFillNode = new TreeNode(); 
			myFillNode.Text = RadiosStructure.TABLE_TV_NAME;
			myFillNode.ImageIndex = 2;
			int counterTvs = 0;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_TV ) ) 	
			{
				counterTvs = OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios( myFillNode, 
					RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2
					, "#" + newItem);
			}
			fillNode.Nodes.Add(myFillNode);

			myFillNode = new TreeNode(); 
			myFillNode.Text = RadiosStructure.TABLE_ONDEMAND_WEBS;
			myFillNode.Tag = RadiosStructure.TABLE_ONDEMAND_WEBS;
			myFillNode.ImageIndex = 9;
			if ( File.Exists( RadiosStructure.APP_FILE_NAME_WEBS ) ) 
			{
				OnLineLive.XML.LoadDataFromXML.LoadFromXML_Radios(myFillNode, RadiosStructure.APP_FILE_NAME_WEBS
					, RadiosStructure.TABLE_ONDEMAND_WEBS, 9
					, "#" + newItem);
			}
			fillNode.Nodes.Add(myFillNode);

			// Unlike loadCountryData, the text is left unchanged when neither radios nor TVs
			// matched.
			if ( counterTvs > 0 || counterRadios > 0)
				fillNode.Text = "(" + counterRadios.ToString("00") + "/" + counterTvs.ToString("00") + ") " + fillNode.Text;
		}

		/// <summary>
		/// Adds one child per entry from CountriesClass.loadArrayOnDemandGenre. Each child has
		/// trimmed text, Tag "ONDEMAND" and images 5 and 6 for the unselected and selected states.
		/// </summary>
		static private void loadOndemand(TreeNode fillNode)
		{
			ArrayList arr = CountriesClass.loadArrayOnDemandGenre();
			for ( int i = 0; i < arr.Count; i++ )
			{
				TreeNode item = new TreeNode();

				string tag = arr[i].ToString().Trim();
				item.Text = tag;
				item.Tag = "ONDEMAND";
				item.ImageIndex = 5;
				item.SelectedImageIndex = 6;
				// Compared after trimming and with exact case, so only that exact genre name gets
				// the music subgenre children.
				if ( tag.Equals("Free Music") )
				{
					loadOndemandMusicSubgenre(item);
				}
				fillNode.Nodes.Add(item);
			}
		}
		/// <summary>
		/// Adds one child per music genre with Tag "ONDEMANDMUSIC", beneath the Free Music node.
		/// </summary>
		static private void loadOndemandMusicSubgenre(TreeNode fillNode)
		{
			ArrayList arr = CountriesClass.loadArrayMusicGenre();
			for ( int i = 0; i < arr.Count; i++ )
			{
				TreeNode item = new TreeNode();
				item.Text = arr[i].ToString().Trim();
				item.Tag = "ONDEMANDMUSIC";
				item.ImageIndex = 5;
				item.SelectedImageIndex = 6;
				fillNode.Nodes.Add(item);
			}
		}
		/// <summary>
		/// Adds one trimmed child per country name with Tag "COUNTRY". These nodes carry no channel
		/// rows until loadCountryData is given one of them.
		/// </summary>
		static private void loadCountries(TreeNode fillNode)
		{
			ArrayList arr = CountriesClass.loadArray();
			for ( int i = 0; i < arr.Count; i++ )
			{
				TreeNode item = new TreeNode();
				item.Text = arr[i].ToString().Trim();
				item.Tag = "COUNTRY";
				item.ImageIndex = 5;
				item.SelectedImageIndex = 6;

				fillNode.Nodes.Add(item);
			}
		}
		/// <summary>
		/// Adds one trimmed child per genre name with Tag "GENRE", the same Tag as the parent By
		/// Genre node.
		/// </summary>
		static private void loadGenre(TreeNode fillNode)
		{
			ArrayList arr = CountriesClass.loadArrayGenre();
			for ( int i = 0; i < arr.Count; i++ )
			{
				TreeNode item = new TreeNode();
				item.Text = arr[i].ToString().Trim();
				item.Tag = "GENRE";
				item.ImageIndex = 5;
				item.SelectedImageIndex = 6;

				fillNode.Nodes.Add(item);
			}
		}

		/// <summary>
		/// Appends one row to the file mapped from categorie and rewrites the whole file. The URL
		/// is stored encrypted and the version starts at 1. A category with no mapped file leaves
		/// sfile empty; the final write then cannot succeed, and every exception is rethrown.
		/// </summary>
		static public void SaveToXML(String categorie
			, String name, String url, String country, String address, String resume, String genre, String sch)
		{
			try 
			{
				String sfile = "";
				if ( categorie == RadiosStructure.TABLE_RADIO_NAME ) sfile = RadiosStructure.APP_FILE_NAME_RADIO;
				if ( categorie == RadiosStructure.TABLE_TV_NAME ) sfile = RadiosStructure.APP_FILE_NAME_TV;
				if ( categorie == RadiosStructure.TABLE_ONDEMAND_NAME ) sfile = RadiosStructure.APP_FILE_NAME_ONDEMAND;
				if ( categorie == RadiosStructure.TABLE_FAVORITES_NAME ) sfile = RadiosStructure.APP_FILE_NAME_FAVORITES;
				if ( categorie == RadiosStructure.TABLE_ONDEMAND_GAMES ) sfile = RadiosStructure.APP_FILE_NAME_GAMES;
				if ( categorie == RadiosStructure.TABLE_ONDEMAND_WEBS ) sfile = RadiosStructure.APP_FILE_NAME_WEBS;

				DataSet ds = new DataSet();
				// A missing file starts a new DataSet holding one table named after the category.
				// That table goes through checkColunms before the column writes below.
				if ( File.Exists(sfile) ) 
					ds.ReadXml( sfile );
				else
					ds.Tables.Add(categorie);
				UpdateDataFromWeb.checkColunms( categorie, ds );

				DataRow newRow = ds.Tables[categorie].NewRow();
				newRow[RadiosStructure.TABLE_COLUMNS_NAME] = name;		
				newRow[RadiosStructure.TABLE_COLUMNS_COUNTRY] = country;
				newRow[RadiosStructure.TABLE_COLUMNS_ADDRESS] = address;
				newRow[RadiosStructure.TABLE_COLUMNS_RESUME] = resume;
				// Stored encrypted. Every lookup in this class encrypts the plain URL and compares
				// it with this column.
				newRow[RadiosStructure.TABLE_COLUMNS_URL] = Cryption.Encrypt(url);
				newRow[RadiosStructure.TABLE_COLUMNS_VER] = 1;
				newRow[RadiosStructure.TABLE_COLUMNS_GENRE] = genre;
				newRow[RadiosStructure.TABLE_COLUMNS_SCHEDULE] = sch;

				ds.Tables[categorie].Rows.Add(newRow);
				ds.AcceptChanges();
				
				ds.WriteXml( sfile );
			}
			catch( Exception e) 
			{
				throw e;
			}
			finally 
			{
			}
		}

		/// <summary>
		/// Deletes the first row of the mapped table whose stored URL equals the encryption of url,
		/// then rewrites the file. If nothing matches, the file is left untouched.
		/// </summary>
		public static void removeItem(String sfile, String url) 
		{
			try 
			{
				// An empty path is ignored. Any other failure, including an unknown file with no
				// table, reaches the caller.
				if ( sfile.Equals("") ) return;

				String table = "";
				if ( sfile == RadiosStructure.APP_FILE_NAME_RADIO ) table = RadiosStructure.TABLE_RADIO_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_TV ) table = RadiosStructure.TABLE_TV_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_ONDEMAND ) table = RadiosStructure.TABLE_ONDEMAND_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_FAVORITES ) table = RadiosStructure.TABLE_FAVORITES_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_GAMES ) table = RadiosStructure.TABLE_ONDEMAND_GAMES;
				if ( sfile == RadiosStructure.APP_FILE_NAME_WEBS ) table = RadiosStructure.TABLE_ONDEMAND_WEBS;

				DataSet ds = new DataSet();
				ds.ReadXml( sfile );
				// This matches only if encrypting the same URL gives exactly the text that was
				// stored. The URL is not passed through escapeFilterValue.
				DataRow[] row = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_URL+" ='" + Cryption.Encrypt(url) +"'");
				if ( row.Length > 0 ) {
					row[0].Delete();
					// AcceptChanges removes the row marked as deleted from the table before the
					// file is rewritten.
					ds.AcceptChanges();
					ds.WriteXml( sfile );
				}
			}
			catch
			{
				throw;
			}
		}

		/// <summary>
		/// Returns "country: name" for the first row whose encrypted URL matches. It returns null
		/// when the table has no mapped file, the file is missing, no row matches or any step
		/// throws. Favorites is not mapped here.
		/// </summary>
		static public String searchForChannel(String url, String table) 
		{
			String retValue = null;
			String sfile = "";
			
			try 
			{
				if(table == RadiosStructure.TABLE_RADIO_NAME) sfile = RadiosStructure.APP_FILE_NAME_RADIO;
				if(table == RadiosStructure.TABLE_TV_NAME) sfile = RadiosStructure.APP_FILE_NAME_TV;
				if(table == RadiosStructure.TABLE_ONDEMAND_NAME) sfile = RadiosStructure.APP_FILE_NAME_ONDEMAND;
				if(table == RadiosStructure.TABLE_ONDEMAND_GAMES) sfile = RadiosStructure.APP_FILE_NAME_GAMES;
				if(table == RadiosStructure.TABLE_ONDEMAND_WEBS) sfile = RadiosStructure.APP_FILE_NAME_WEBS;

				if ( File.Exists(sfile) ) 
				{
					DataSet ds = new DataSet();
					ds.ReadXml( sfile );
					UpdateDataFromWeb.checkColunms( table, ds );
					DataRow[] row = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_URL
						+" ='" + Cryption.Encrypt(url) + "'");
					if ( row.Length > 0 ) 
					{
						// The "" + ... concatenation turns the column objects into text; for
						// example a row with country "Spain" and name "News" gives "Spain: News".
						retValue = ""+row[0][RadiosStructure.TABLE_COLUMNS_COUNTRY] + ": " +row[0][RadiosStructure.TABLE_COLUMNS_NAME];
					}
				}
								
				return retValue;
			}
			catch
			{
				return retValue;
			}
		}

		/// <summary>
		/// Replaces the Search node's children with up to three groups, TV, on-demand and radio in
		/// that order, one for each flag that is true. It then expands the node and scrolls to it.
		/// A failure is swallowed, and any groups added before it stay in the tree.
		/// </summary>
		static public void searchAllChannelList(string word, bool od, bool tv, bool rd) 
		{
			try 
			{
				searchNode.Nodes.Clear();
				TreeNode item;

				if (tv) 
				{
					item = new TreeNode();
					item.Text = RadiosStructure.TABLE_TV_NAME;
					item.ImageIndex = 2;
					_searchAllChannelList(item, word, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2);
					searchNode.Nodes.Add(item);
				}
				if (od) 
				{
					item = new TreeNode();
					item.Text = RadiosStructure.TABLE_ONDEMAND_NAME;
					item.ImageIndex = 4;
					_searchAllChannelList(item, word, RadiosStructure.APP_FILE_NAME_ONDEMAND, RadiosStructure.TABLE_ONDEMAND_NAME, 4);
					searchNode.Nodes.Add(item);
				}
				if (rd) 
				{
					item = new TreeNode();
					item.Text = RadiosStructure.TABLE_RADIO_NAME;
					item.ImageIndex = 1;
					_searchAllChannelList(item, word, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1);
					searchNode.Nodes.Add(item);
				}
				searchNode.Expand();
				searchNode.EnsureVisible();
			}
			catch
			{
			}
		}

		/// <summary>
		/// Searches table in two passes: first the description (resume) column, then the name
		/// column, each with a LIKE test for the escaped word. Each hit is added as a child node
		/// with its Tag string. The return value is true only if the name pass found something. Any
		/// exception returns false, and nodes already added are kept.
		/// </summary>
		static public bool _searchAllChannelList( TreeNode fillNode, string word, String sfile, String table, int imgIndex) 
		{
			try 
			{
				DataSet ds = new DataSet();

				ds.ReadXml( sfile );
				UpdateDataFromWeb.checkColunms( table, ds );
				
				DataRow[] rows;
				// Example: the word 50% becomes 50[%], so the filter reads like '%50[%]%' and
				// matches a literal percent sign.
				string sgen = RadiosStructure.TABLE_COLUMNS_RESUME+" like '%" + escapeLikeValue(word) + "%'";
				rows = ds.Tables[table].Select(sgen);
				
				foreach(DataRow r in rows)
				{
					TreeNode item = new TreeNode();
					string name = r[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
					string url = r[RadiosStructure.TABLE_COLUMNS_URL].ToString();
					string add = r[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
					string details = r[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
					string coun = r[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
					string gen = r[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
					string ver = r[RadiosStructure.TABLE_COLUMNS_VER].ToString();
					string sch = r[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();

					item.Text = name;
					item.Tag = generateXMLString(name, url, add, details, coun, gen, ver, sfile, sch);
					item.ImageIndex = imgIndex;
					item.SelectedImageIndex = imgIndex;
					fillNode.Nodes.Add(item);
				}

				// A row that matches in both passes is added twice, once from each loop.
				sgen = RadiosStructure.TABLE_COLUMNS_NAME+" like '%" + escapeLikeValue(word) + "%'";
				rows = ds.Tables[table].Select(sgen);
				
				foreach(DataRow r in rows)
				{
					TreeNode item = new TreeNode();
					string name = r[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
					string url = r[RadiosStructure.TABLE_COLUMNS_URL].ToString();
					string add = r[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
					string details = r[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
					string coun = r[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
					string gen = r[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
					string ver = r[RadiosStructure.TABLE_COLUMNS_VER].ToString();
					string sch = r[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();

					item.Text = name;
					item.Tag = generateXMLString(name, url, add, details, coun, gen, ver, sfile, sch);
					item.ImageIndex = imgIndex;
					item.SelectedImageIndex = imgIndex;
					fillNode.Nodes.Add(item);
				}
				// rows now holds only the name-pass matches, so a description-only hit still
				// returns false.
				return rows.Length > 0;
			}
			catch
			{
				return false;
			}

		}
		/// <summary>
		/// Splits a Tag string from generateXMLString into its fields. The URL comes back decrypted
		/// because that is how generateXMLString embedded it. A missing field gives "".
		/// </summary>
		public static void Admin_getAllItemData(string txtString, out string file, out string url, out string name
			, out string country, out string address, out string genre, out string ver, out string resume, out string sch) 
		{
			// The out parameters are set before the try because the empty catch could otherwise
			// leave them unassigned.
			url=""; file=""; name=""; country=""; address=""; resume=""; genre=""; ver=""; sch="";
			try
			{

				url = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_URL);
				name = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_NAME);
				country = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_COUNTRY);
				address = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_ADDRESS);
				resume = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_RESUME);
				genre = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_GENRE);
				ver = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_VER);
				file = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_FILE);
				sch = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_SCHEDULE);

			}
			catch
			{
			}
		}
		/// <summary>
		/// Finds the row in sfile whose URL encrypts to match url and overwrites its fields,
		/// storing newUrl encrypted. It increases the version and rewrites the file. It returns
		/// null in every case, and failures are swallowed.
		/// </summary>
		public static string Admin_saveAllItemData(string url, string newUrl, string sfile
			, string name, string address, string genre, string resume, string country, string sch) 
		{
			if ( sfile.Equals("") ) return null;

			try
			{
				DataSet ds = new DataSet();
				ds.ReadXml( sfile );
				DataRow[] row;
				
				// Any file that matches none of the checks below is treated as the on-demand
				// table.
				String table = RadiosStructure.TABLE_ONDEMAND_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_RADIO ) table = RadiosStructure.TABLE_RADIO_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_TV ) table = RadiosStructure.TABLE_TV_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_FAVORITES ) table = RadiosStructure.TABLE_FAVORITES_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_GAMES ) table = RadiosStructure.TABLE_ONDEMAND_GAMES;
				if ( sfile == RadiosStructure.APP_FILE_NAME_WEBS ) table = RadiosStructure.TABLE_ONDEMAND_WEBS;
				if ( table.Equals("") ) return null;

				UpdateDataFromWeb.checkColunms( table, ds );
				String crypted = Cryption.Encrypt(url);
				row = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_URL+" ='" + crypted +"'");
				if ( row.Length > 0 ) 
				{
					row[0][RadiosStructure.TABLE_COLUMNS_NAME] = name;
					row[0][RadiosStructure.TABLE_COLUMNS_COUNTRY] = country;
					row[0][RadiosStructure.TABLE_COLUMNS_URL] = Cryption.Encrypt(newUrl);
					row[0][RadiosStructure.TABLE_COLUMNS_ADDRESS] = address;
					row[0][RadiosStructure.TABLE_COLUMNS_RESUME] = resume;
					row[0][RadiosStructure.TABLE_COLUMNS_GENRE] = genre;
					row[0][RadiosStructure.TABLE_COLUMNS_SCHEDULE] = sch;

					// An unreadable version falls back to 1 and is saved as "2"; a stored "3"
					// becomes "4".
					int counter = 1;
					try 
					{	counter = int.Parse(row[0][RadiosStructure.TABLE_COLUMNS_VER].ToString()); } 
					catch {	}
					counter ++;
					row[0][RadiosStructure.TABLE_COLUMNS_VER] = counter.ToString();

					ds.AcceptChanges();
					ds.WriteXml( sfile );
				}
				return null;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Builds one NEWPAPERS block for each web entry whose country equals the argument, with
		/// the URL decrypted. The text is put on the clipboard and not returned. There is no try
		/// block, so read errors reach the caller.
		/// </summary>
		static public void jobs_newPapersByCountry(string country) 
		{
			String sfile = RadiosStructure.APP_FILE_NAME_WEBS;
			String table = RadiosStructure.TABLE_ONDEMAND_WEBS;
			string retval = "";

			DataSet ds = new DataSet();
			ds.ReadXml( sfile );
			
			DataRow[] rows;
			rows = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_COUNTRY + "='"+escapeFilterValue(country)+"'");

			foreach(DataRow r in rows)
			{
				string name = r[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
				string url = r[RadiosStructure.TABLE_COLUMNS_URL].ToString();
				retval += "  <NEWPAPERS>" + Environment.NewLine;
				retval += "    <country>"+country+"</country>" + Environment.NewLine;
				retval += "    <name>"+name+"</name>" + Environment.NewLine;
				retval += "    <url>" + Cryption.Decrypt(url) + "</url>" + Environment.NewLine;
				retval += "  </NEWPAPERS>" + Environment.NewLine;
			}

			// Passing true keeps the text on the clipboard after the application exits.
			System.Windows.Forms.Clipboard.SetDataObject(retval, true);
		}

		/// <summary>
		/// Builds, for every country from CountriesClass.loadArray, an HTML table: a heading row
		/// followed by that country's web entries from jobs_getList. All the tables are appended to
		/// one text file.
		/// </summary>
		static public void jobs_getAllChannelsByCountry() 
		{
			ArrayList arr = CountriesClass.loadArray();

			string retval = "", list = "";
			String sfile;
			for ( int i = 0; i < arr.Count; i++ )
			{
				string country = arr[i].ToString();
				
				sfile = RadiosStructure.APP_FILE_NAME_WEBS;
				// The query uses the raw country name. The renaming below changes only the
				// heading, so the three USA lists each keep their own rows under a shared "USA"
				// heading.
				list = jobs_getList(sfile, country);

				if ( country == "USA (A-G)" || country == "USA (H-P)" || country == "USA (Q-Z)" ) 
					country = "USA";
				if ( country == "U. KINGDOM)" ) 
					country = "United Kingdom";

				retval += "<table>" + Environment.NewLine;
				retval += "<tr>" + Environment.NewLine;
				retval += "<td width='5%'>&nbsp;</td>";
				retval += "<td width='95%'><b><font color='#000080'>"+country+" *********************** </font></b></td>" + Environment.NewLine;
				retval += "</tr>" + Environment.NewLine;
				retval += list+Environment.NewLine;
				retval += "</table>" + Environment.NewLine;

			}

			String sf = "tvbar3.txt";
			// OpenOrCreate followed by a seek to the end means each run appends to tvbar3.txt in
			// the working directory instead of replacing it.
			System.IO.FileStream cFile = new System.IO.FileStream(sf, System.IO.FileMode.OpenOrCreate, System.IO.FileAccess.Write); 
			System.IO.StreamWriter sWriter = new System.IO.StreamWriter(cFile);
			sWriter.BaseStream.Seek(0, System.IO.SeekOrigin.End);
			sWriter.Write(retval);
			sWriter.Flush();
			sWriter.Close();
		}
		/// <summary>
		/// Returns HTML rows for one country's entries in the radio, TV or web file. Each row gives
		/// the name, a "web" link to the address and a "Play" link to the decrypted URL. A file
		/// outside those three leaves table empty.
		/// </summary>
		static private string jobs_getList(String sfile, string country) 
		{
			string retval="";
			DataSet ds = new DataSet();
			ds.ReadXml( sfile );

			string table = "";
			if ( sfile == RadiosStructure.APP_FILE_NAME_RADIO ) 
				table = RadiosStructure.TABLE_RADIO_NAME;
			if ( sfile == RadiosStructure.APP_FILE_NAME_TV ) 
				table = RadiosStructure.TABLE_TV_NAME;
			if ( sfile == RadiosStructure.APP_FILE_NAME_WEBS ) 
				table = RadiosStructure.TABLE_ONDEMAND_WEBS;

			DataRow[] rows;
			rows = ds.Tables[table].Select(RadiosStructure.TABLE_COLUMNS_COUNTRY + "='"+escapeFilterValue(country)+"'");

			foreach(DataRow row in rows)
			{
				string tag = row[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
				string url = Cryption.Decrypt( row[RadiosStructure.TABLE_COLUMNS_URL].ToString() );
				string addr = row[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();

				retval += "<tr>" + Environment.NewLine;
				retval += "<td width='5%'>&nbsp;</td>" + Environment.NewLine;
				retval += "<td width='95%'>" + Environment.NewLine;
				retval += tag+"<a href='"+addr+"' target='_blank' > web</a>";
				retval += "<a href='"+url+"' > Play</a>";
				retval += "</td>" + Environment.NewLine;
				retval += "</tr>" + Environment.NewLine;
			}

			return retval;
		}


		/// <summary>
		/// Lists every row of the mapped table, sorted by country, as HTML rows that show the
		/// country label before the name. The text is copied to the clipboard and returned. It
		/// returns null for an empty path or any failure. Files other than radio and TV are read as
		/// the on-demand table.
		/// </summary>
		public static string Admin_getAllChannelsList(string sfile) 
		{
			if ( sfile.Equals("") ) return null;

			string str="";
			try
			{
				DataSet ds = new DataSet();
				ds.ReadXml( sfile );
				
				String table = RadiosStructure.TABLE_ONDEMAND_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_RADIO ) table = RadiosStructure.TABLE_RADIO_NAME;
				if ( sfile == RadiosStructure.APP_FILE_NAME_TV ) table = RadiosStructure.TABLE_TV_NAME;
				if ( table.Equals("") ) return null;

				DataRow[] rows;
				rows = ds.Tables[table].Select("", RadiosStructure.TABLE_COLUMNS_COUNTRY);
				
				foreach(DataRow r in rows)
				{
					string name = r[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
					string coun = r[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
					string url = r[RadiosStructure.TABLE_COLUMNS_URL].ToString();

					if ( coun == "USA (A-G)" || coun == "USA (H-P)" || coun == "USA (Q-Z)" ) coun = "USA";
					if ( coun == "U. KINGDOM)" ) coun = "United Kingdom";

					str += "<tr><td><font color='#00FF00'><b>("+coun+")-</b></font></b>"+name+"<b></td></tr>";
				}
				System.Windows.Forms.Clipboard.SetDataObject(str, true);
				return str;
			}
			catch
			{
				return null;
			}
		}

		/// <summary>
		/// Concatenates the nine fields in a fixed order into the Tag string format. Only the URL
		/// is transformed: it is decrypted so the Tag holds the plain address. sfile records where
		/// the row lives.
		/// </summary>
		public static string generateXMLString(string name, string url, string add, string des, string cou
			, string gen, string ver, string sfile, string schedule) 
		{
			string retval = "";
			retval += _generateXMLString(name, RadiosStructure.TABLE_COLUMNS_NAME);
			retval += _generateXMLString(Cryption.Decrypt(url), RadiosStructure.TABLE_COLUMNS_URL);
			retval += _generateXMLString(add, RadiosStructure.TABLE_COLUMNS_ADDRESS);
			retval += _generateXMLString(des, RadiosStructure.TABLE_COLUMNS_RESUME);
			retval += _generateXMLString(cou, RadiosStructure.TABLE_COLUMNS_COUNTRY);
			retval += _generateXMLString(gen, RadiosStructure.TABLE_COLUMNS_GENRE);
			retval += _generateXMLString(ver, RadiosStructure.TABLE_COLUMNS_VER);
			retval += _generateXMLString(sfile, RadiosStructure.TABLE_COLUMNS_FILE);
			retval += _generateXMLString(schedule, RadiosStructure.TABLE_COLUMNS_SCHEDULE);
			return retval;
		}
		/// <summary>
		/// Builds a two-field Tag in which the URL is kept exactly as given, with no decryption.
		/// </summary>
		public static string generate_Local_XMLString(string name, string url) 
		{
			string retval = "";
			retval += _generateXMLString(name, RadiosStructure.TABLE_COLUMNS_NAME);
			retval += _generateXMLString(url, RadiosStructure.TABLE_COLUMNS_URL);
			return retval;
		}
		/// <summary>
		/// Wraps the trimmed value in "&lt;field&gt;" and "&lt;\field&gt;". The closing mark uses a
		/// backslash, and _parseXMLString searches for the same form, so the two must change
		/// together. For example, value " x " in field F gives "&lt;F&gt;x&lt;\F&gt;".
		/// </summary>
		private static string _generateXMLString(string txtstring, string field) 
		{
			string tb = "<" + field.Trim() + ">";
			string te = "<\\" + field.Trim() + ">";
			string retval = tb + txtstring.Trim() + te;

			return retval;
		}
		
		public static string parseXMLField(string txtstring, string field) 
		{
			return _parseXMLString(txtstring, field);
		}
		/// <summary>
		/// Returns the text between the first opening mark for field and the first closing mark for
		/// it. Example: "&lt;A&gt;xy&lt;\A&gt;" with field "A" opens at 0, so the value starts at
		/// 3; the close is at 5, giving length 2 and "xy". A missing mark or an empty value gives
		/// "".
		/// </summary>
		private static string _parseXMLString(string txtstring, string field) 
		{
			string tb = "<" + field + ">";
			string te = "<\\" + field + ">";
			int pos=0, pos2=0, length=0;
			string retval="";

			pos = txtstring.IndexOf( tb );
			if (pos<0) return "";
			pos = pos + tb.Length;
			// The closing mark is searched from the start of the string, not from pos. A missing
			// close gives -1, a negative length and "".
			pos2 = txtstring.IndexOf( te );
			length = pos2 - pos;
			if (length>0) 
				retval = txtstring.Substring( pos, length);
			return retval;
		}

		/// <summary>
		/// Reads the URL, address, description, schedule and genre fields from a Tag string; any
		/// missing field gives "".
		/// </summary>
		public static void parseXMLString(string txtString, out string url, out string add
			, out string des, out string sch, out string gen) 
		{
			url = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_URL);
			add = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_ADDRESS);
			des = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_RESUME);
			sch = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_SCHEDULE);
			gen = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_GENRE);

		}
		/// <summary>
		/// Reads the URL and the source file path, the two values removeItem takes.
		/// </summary>
		public static void parseXMLString(string txtString, out string url, out string file) 
		{
			url = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_URL);
			file = _parseXMLString(txtString, RadiosStructure.TABLE_COLUMNS_FILE);
		}

		/// <summary>
		/// Doubles single quotes so the value stays inside a quoted Select literal: O'Hara becomes
		/// O''Hara. null is returned as is.
		/// </summary>
		private static string escapeFilterValue(string value)
		{
			if (value == null) return value;
			return value.Replace("'", "''");
		}
		/// <summary>
		/// Escapes a value for use inside a LIKE pattern. [, ], * and % are each wrapped in
		/// brackets so they match literally, and single quotes are doubled. For example, a*b
		/// becomes a[*]b.
		/// </summary>
		private static string escapeLikeValue(string value)
		{
			if (value == null) return value;
			System.Text.StringBuilder escaped = new System.Text.StringBuilder();
			foreach (char c in value)
			{
				if (c == '[' || c == ']' || c == '*' || c == '%')
					escaped.Append('[').Append(c).Append(']');
				else if (c == '\'')
					escaped.Append("''");
				else
					escaped.Append(c);
			}
			return escaped.ToString();
		}

		/// <summary>
		/// Lowercases the input and puts three random characters from RandomNumber before each
		/// character, so the result is four times the input length: "ab" becomes ???a???b.
		/// </summary>
		private static string reload(string data) 
		{
			string retval = "";
			string data2 = data.ToLower();
			for (int i = 0; i < data2.Length; i++) 
			{
				retval += RandomNumber() + data2.Substring(i,1);
			}

			return retval;
		}
		/// <summary>
		/// Each character code is 65 ('A') plus 26 times a random double, rounded by
		/// Convert.ToInt32. The three characters are lowercased together at the end.
		/// </summary>
		private static string RandomNumber()
		{
			
			int length = 3;
			System.Text.StringBuilder newRandom = new System.Text.StringBuilder();
			for (int i = 0; i < length; i++)
			{
				char ch = Convert.ToChar(Convert.ToInt32(26 * random.NextDouble() + 65));
				newRandom.Append(ch);
			}
			return newRandom.ToString().ToLower();
		}
	}
}
