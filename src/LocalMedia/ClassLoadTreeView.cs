/*
 * Builds the local media tree from a catalog kept in an XML file and from folders on disk.
 * LoadRootFolders creates the root node and fills it with the catalog rows whose parentID is 0.
 * getCatalogList can be called again with any node and id to add that entry's children, and
 * loadAllFolderForPath adds the subfolders of a path. Every node tag has the form id#path, and
 * getNodeTagData splits such a tag back into its id and its path.
 */
using System;

using OnLineLive.XML;
using System.Data;

using System.Windows.Forms;

using OnLineLive.DBF;

namespace OnLineLive.LocalMedia
{
    public class ClassLoadTreeView
    {
        /// <summary>
        /// Only the member names are used. ToString turns each one into the table or column name
        /// looked up in the data set, so the names must match the XML element names exactly, case
        /// included.
        /// </summary>
        public enum tableCatalogList:
        int { CATALOGLIST = 0, id = 1, 	parentID = 2, name = 3, folder = 4, Type = 5 }; 
        public ClassLoadTreeView()
        {
            
        }

        public static TreeNode LoadRootFolders()
        {
            try
            {
                TreeNode root = new TreeNode();
                root.Text = "Local Media";
                // There is nothing after the '#', so getNodeTagData returns an empty path and the
                // id 0 for the root.
                root.Tag = "0#";
                root.ImageIndex = 5;
                root.SelectedImageIndex = 5;

                getCatalogList(root, "0");
                return root;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        /// <summary>
        /// Adds one child node under fillNode for each catalog row whose parentID equals parent, in
        /// the order Select returns them.
        /// </summary>
        public static void getCatalogList(TreeNode fillNode, string parent)
        {
            string nameFile = Contants.APP_FILE_NAME_CATALOGLIST;
            // Any failure is swallowed, such as a missing file, a missing CATALOGLIST table or a
            // bad filter. The node then keeps whatever children were added before the failure,
            // which may be none.
            try
            {

                DataSet myDataset = new DataSet();
                // The whole file is read again on every call, so changes to it show up the next
                // time this runs.
                myDataset.ReadXml(nameFile);
                
                // parent is pasted into the filter expression as-is, so it must be valid as a
                // number literal, such as 0. Text that is not valid in a DataTable filter throws,
                // and the catch below swallows it.
                DataRow[] drParent = myDataset.Tables[tableCatalogList.CATALOGLIST.ToString()].Select(tableCatalogList.parentID.ToString() + "=" + parent);
                foreach (DataRow drow in drParent)
                {
                    TreeNode root = new TreeNode();
                    root.Text = drow[tableCatalogList.name.ToString()].ToString();
                    // The tag is id#folder. For example, row id 7 with folder D:\Clips gives
                    // 7#D:\Clips, which getNodeTagData splits back into 7 and D:\Clips.
                    root.Tag = drow[tableCatalogList.id.ToString()].ToString() + "#" + drow[tableCatalogList.folder.ToString()].ToString();
                    root.SelectedImageIndex = 0;
                    string type = drow[tableCatalogList.Type.ToString()].ToString();
                    // Types 1 and 3 get their own icons. Any other value, including an empty one,
                    // gets the last pair.
                    if (type.Equals("1"))
                    {
                        root.ImageIndex = 0;
                        root.SelectedImageIndex = 1;
                    }
                    else if (type.Equals("3"))
                    {
                        root.ImageIndex = 4;
                        root.SelectedImageIndex = 4;
                    }
                    else
                    {
                        root.ImageIndex = 2;
                        root.SelectedImageIndex = 3;
                    }
                    fillNode.Nodes.Add(root);
                }
            }
            catch
            {
                
            }
        }
        /// <summary>
        /// Adds only the direct subfolders of path, not deeper levels. A path that does not exist
        /// adds nothing, and errors from GetDirectories reach the caller.
        /// </summary>
        public static void loadAllFolderForPath(TreeNode fillNode, string path)
        {
            if (System.IO.Directory.Exists(path))
            {
                System.IO.DirectoryInfo di = new System.IO.DirectoryInfo(path);
                System.IO.DirectoryInfo[] dirsInfo = di.GetDirectories("*.*");



                foreach (System.IO.DirectoryInfo dirInfo in dirsInfo)
                {

                    TreeNode root = new TreeNode();
                    root.Text = dirInfo.Name;
                    // The id -1 sets folders read from disk apart from catalog rows, and the full
                    // path follows the '#'.
                    root.Tag = "-1#" + dirInfo.FullName;
                    root.ImageIndex = 6;
                    root.SelectedImageIndex = 7;
                    fillNode.Nodes.Add(root);

                }
            }
            
        }
        /// <summary>
        /// Splits at the first '#': "12#C:\Media" gives id "12" and path "C:\Media". Text with no
        /// '#' is returned whole, with an empty id. A null text throws inside the try and returns
        /// "0", with the id left empty.
        /// </summary>
        public static string getNodeTagData(string text, out string id)
        {
            id = "";
            try
            {
                string path = "";
                int pos = text.IndexOf("#");
                if (pos > -1)
                {

                    id = text.Substring(0, pos);
                    // Any later '#' stays in the path, because only the first one splits.
                    path = text.Substring(pos + 1, text.Length - (pos + 1));
                }
                else
                {
                    path = text;
                }
                return path;
            }
            catch {
                return "0";
            }
        
        }
        
    }
}
