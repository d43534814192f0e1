/*
 * Fills a WinForms tree node with child nodes for radio stations, taken either from the rows of
 * the LOCAL table in a local XML file or from the files in a folder. Each child gets image index
 * 1, and both methods return the number of entries they found.
 */
using System;
using System.IO;
using System.Data;
using System.Windows.Forms;
using AxWMPLib;

namespace OnLineLive.XML
{
    public class DataLocalFromXML
    {
        public DataLocalFromXML()
        { }

        public static int LoadFromXML_Local(TreeNode fillNode)
        {
            // The count is set before any node is added, so a failure partway through still
            // returns the full row count even though only some children were attached.
            int returnValue = 0;
            try
            {
                string localFile = RadiosStructure.APP_FILE_NAME_LOCAL;
                DataSet radioDataSet = new DataSet();
                radioDataSet.ReadXml(localFile);
                string radioDataSetTableName = "LOCAL";
                UpdateDataFromWeb.checkColunms(radioDataSetTableName, radioDataSet);
                // An empty filter selects every row, and sorting by the name column gives the
                // children alphabetical order.
                DataRow[] drArray = radioDataSet.Tables[radioDataSetTableName].Select("", RadiosStructure.TABLE_COLUMNS_NAME);
                returnValue = drArray.Length;
                foreach (DataRow dr in drArray)
                {
                    TreeNode radioNode = new TreeNode();
                    string name = dr[RadiosStructure.TABLE_COLUMNS_NAME].ToString();
                    string url = dr[RadiosStructure.TABLE_COLUMNS_URL].ToString();
                    string address = dr[RadiosStructure.TABLE_COLUMNS_ADDRESS].ToString();
                    string resume = dr[RadiosStructure.TABLE_COLUMNS_RESUME].ToString();
                    string country = dr[RadiosStructure.TABLE_COLUMNS_COUNTRY].ToString();
                    string genre = dr[RadiosStructure.TABLE_COLUMNS_GENRE].ToString();
                    string ver = dr[RadiosStructure.TABLE_COLUMNS_VER].ToString();
                    string schedule = dr[RadiosStructure.TABLE_COLUMNS_SCHEDULE].ToString();
                    radioNode.Text = name;
                    // The Tag holds the stream URL, not the whole row.
                    radioNode.Tag = url;
                    radioNode.ImageIndex = 1;
                    radioNode.SelectedImageIndex = 1;

                    fillNode.Nodes.Add(radioNode);
                }
                
                return returnValue;
            }
            catch
            {
                // Any exception, such as a missing file or table, is swallowed here. The result is
                // 0 if the failure comes before the rows are counted.
                return returnValue;
            }
        }

        public static int LoadFolder_Local(TreeNode fillNode, string path)
        {
            DirectoryInfo dir = new DirectoryInfo(path);
            // This lists files only, not subdirectories. There is no try block, so a missing path
            // throws to the caller.
            FileInfo[] files = dir.GetFiles("*.*");
            foreach (FileInfo file in files)
            {
                TreeNode folderNode = new TreeNode();
                string name = file.Name;
                string url = file.FullName;


                folderNode.Text = name;
                folderNode.Tag = LoadDataFromXML.generate_Local_XMLString(name, url);
                folderNode.ImageIndex = 1;
                folderNode.SelectedImageIndex = 1;

                fillNode.Nodes.Add(folderNode);
            }
            return files.Length;
        }
    }
}
