namespace OnLineLive
{
    using System;
    using System.Collections;
    using System.Drawing;
    using System.Windows.Forms;
    using OnLineLive.XML;

    /// <summary>
    /// The main window's channel tree. Each category fills its children from the catalogue files
    /// the first time it is selected or expanded.
    /// </summary>
    public class UserControlMenuLeft : System.Windows.Forms.UserControl
    {
        private System.Windows.Forms.Panel panelBox;
        private System.Windows.Forms.TreeView treeView1;
        #region declarations
        //propiedad delegado para usar el evento click del arbol
        private ClickTreeEventHandler m_User_Event_TreeClickButtom;

        //propiedad delegado para avisar si el nodo es una url y un favorito
        private ClickTreeEnableMenuEventHandler m_User_Event_IsUrl;
        #endregion
        //categorias ya llenadas desde la ultima carga
        private ArrayList loadedNodes = new ArrayList();

        public UserControlMenuLeft()
        {
            InitializeComponent();
            USER_reloadData();
        }

        #region events
        public event ClickTreeEventHandler User_Event_TreeClickButtom
        {
            add
            {
                m_User_Event_TreeClickButtom += value;
            }
            remove
            {
                m_User_Event_TreeClickButtom -= value;
            }
        }
        public event ClickTreeEnableMenuEventHandler User_Event_IsUrl
        {
            add
            {
                m_User_Event_IsUrl += value;
            }
            remove
            {
                m_User_Event_IsUrl -= value;
            }
        }
        #endregion

        #region user metodos
        /// <summary>
        /// Rebuilds the tree from the catalogue files, with the root shown expanded.
        /// </summary>
        public void USER_reloadData()
        {
            loadedNodes.Clear();
            treeView1.Nodes.Clear();
            TreeNode mainNode = LoadDataFromXML.LoadFromXML();
            treeView1.Nodes.Add(mainNode);
            mainNode.Expand();
        }

        public TreeNode USER_GettreeNode()
        {
            return treeView1.SelectedNode;
        }
        #endregion

        #region user repaint
        public void User_repaint()
        {
            this.panelBox.BackColor = XML.RadiosStructure.APP_BACKCOLOR_FRAME;
            this.treeView1.BackColor = XML.RadiosStructure.APP_BACKCOLOR_BODY;
        }
        #endregion

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.panelBox = new System.Windows.Forms.Panel();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.panelBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelBox
            // 
            this.panelBox.BackColor = System.Drawing.Color.White;
            this.panelBox.Controls.Add(this.treeView1);
            this.panelBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelBox.Name = "panelBox";
            this.panelBox.Padding = new System.Windows.Forms.Padding(3);
            this.panelBox.Size = new System.Drawing.Size(200, 384);
            this.panelBox.TabIndex = 0;
            // 
            // treeView1
            // 
            this.treeView1.BackColor = System.Drawing.Color.LightGray;
            this.treeView1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeView1.HideSelection = false;
            this.treeView1.Name = "treeView1";
            this.treeView1.TabIndex = 0;
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
            // 
            // UserControlMenuLeft
            // 
            this.Controls.Add(this.panelBox);
            this.Name = "UserControlMenuLeft";
            this.Size = new System.Drawing.Size(200, 384);
            this.panelBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion

        #region load categories
        /// <summary>
        /// Fills a category node by its Tag, once; item nodes and the category lists need nothing.
        /// </summary>
        private void user_loadNode(TreeNode node)
        {
            if (node.Tag == null || loadedNodes.Contains(node))
                return;
            switch (node.Tag.ToString())
            {
                case "COUNTRY":
                    LoadDataFromXML.loadCountryData(node, node.Text);
                    break;
                case "GENRE":
                    // "By Genre" has this tag too, but it holds the genres.
                    if (node.Parent == null || !"GENRE".Equals(node.Parent.Tag))
                        return;
                    LoadDataFromXML.loadGenreData(node, node.Text);
                    break;
                case "ONDEMAND":
                case "ONDEMANDMUSIC":
                    LoadDataFromXML.loadOnDemandGenreData(node, node.Text);
                    break;
                case "ALLRADIOS":
                    LoadDataFromXML.LoadFromXML_Radios(node, RadiosStructure.APP_FILE_NAME_RADIO, RadiosStructure.TABLE_RADIO_NAME, 1, "");
                    break;
                case "ALLTV":
                    LoadDataFromXML.LoadFromXML_Radios(node, RadiosStructure.APP_FILE_NAME_TV, RadiosStructure.TABLE_TV_NAME, 2, "");
                    break;
                case "MOVIES":
                    LoadDataFromXML.loadGenreData(node, "Movies");
                    break;
                case "SPORTS":
                    LoadDataFromXML.loadGenreData(node, "Sports");
                    break;
                case "GAMES":
                    GameDataFromXML.LoadFromXML_Local(node);
                    break;
                default:
                    return;
            }
            loadedNodes.Add(node);
        }

        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            user_loadNode(e.Node);
        }

        /// <summary>
        /// Search opens FormSearch, which refills that node itself. Then the host is told whether
        /// the node is an item and a favourite, and, for a node with a Tag, that it was selected.
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            if ("SEARCH".Equals(e.Node.Tag))
            {
                FormSearch formSearch = new FormSearch();
                formSearch.ShowDialog(this);
                formSearch.Dispose();
            }
            else
            {
                user_loadNode(e.Node);
            }
            string tag = e.Node.Tag == null ? "" : e.Node.Tag.ToString();
            if (m_User_Event_IsUrl != null)
            {
                m_User_Event_IsUrl(LoadDataFromXML.parseXMLField(tag, RadiosStructure.TABLE_COLUMNS_URL) != ""
                    , LoadDataFromXML.parseXMLField(tag, RadiosStructure.TABLE_COLUMNS_FILE) == RadiosStructure.APP_FILE_NAME_FAVORITES);
            }
            if (e.Node.Tag != null && m_User_Event_TreeClickButtom != null)
            {
                m_User_Event_TreeClickButtom(sender, e);
            }
        }
        #endregion
    }
}
