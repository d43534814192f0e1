/*
 * Fills tree nodes for the games view. LoadFromXML_Local reads the games XML file into a DataSet
 * and makes sure the expected columns exist via UpdateDataFromWeb.checkColunms. It then adds one
 * child node per row, sorted by name, with an XML description string as the node's Tag.
 * LoadFolder_Local adds one node per file in a directory instead. Both return a count to the
 * caller.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;

namespace OnLineLive.XML
{
	public class GameDataFromXML
	{
		public GameDataFromXML()
		{
		}

		public static int LoadFromXML_Local(TreeNode fillNode)
		{
			int retCode = 0;
			try 
			{
				string gamesFile = RadiosStructure.APP_FILE_NAME_GAMES;
				DataSet gamesDataset = new DataSet();
				gamesDataset.ReadXml(gamesFile);
				string tableName = RadiosStructure.TABLE_ONDEMAND_GAMES;
				UpdateDataFromWeb.checkColunms(tableName, gamesDataset);
				// An empty filter selects every row; the second argument sorts them by the name
				// column.
				DataRow[] rows = gamesDataset.Tables[tableName].Select("", RadiosStructure.TABLE_COLUMNS_NAME);
				retCode = rows.Length;
				foreach(DataRow aRow in rows)
				{
					TreeNode node = new TreeNode();
					string name = aRow[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
					string url = aRow[RadiosStructure.TABLE_COLUMNS_URL].ToString();
					string address = aRow[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();					
					string resume = aRow[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();		
					string country = aRow[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();		
					string genre = aRow[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();		
					string ver = aRow[RadiosStructure.TABLE_COLUMNS_VER].ToString();
					string schedule = aRow[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();
					
					
					node.Text = name;
					// The games file path goes into the Tag as the entry's source file, alongside
					// the row's fields.
					node.Tag = LoadDataFromXML.generateXMLString(name, url, address, resume, country, genre, ver, gamesFile, schedule);
					// Image index 8 marks game entries, while LoadFolder_Local uses index 1 for
					// plain files.
					node.ImageIndex = 8;
					node.SelectedImageIndex = 8;
					fillNode.Nodes.Add(node);
				}
				return rows.Length;
			}

			catch
			{
				// Returns 0 if the file or table couldn't be read. Once Select has succeeded, it
				// returns the full row count even when the loop failed partway, say after 3 of 10
				// nodes.
				return retCode;
			}
		}

		/// <summary>
		/// Has no try/catch, so a missing or unreadable directory throws to the caller. Only the
		/// directory's top-level files are listed, not subfolders.
		/// </summary>
		public static int LoadFolder_Local(TreeNode fillNode, string path)
		{
			DirectoryInfo dir = new DirectoryInfo(path);

			FileInfo[] files = dir.GetFiles("*.*");
			foreach(FileInfo f in files)
			{
				TreeNode node = new TreeNode();
				string fileName = f.Name;
				string fileNameFull = f.FullName;
				
				node.Text = fileName;
				node.Tag = LoadDataFromXML.generate_Local_XMLString(fileName, fileNameFull);
				node.ImageIndex = 1;
				node.SelectedImageIndex = 1;
				fillNode.Nodes.Add(node);
			}
			return files.Length;
		}
	}
}
