/*
 * Builds the channel tree: a root named List with seven fixed category nodes, filled from
 * ClassWORKFavorites, ClassWORKChannel, ClassWORKGenre and ClassWORKCountries. Node tags encode
 * what each node is. Category nodes carry LOAD: plus a key, playable channels carry PLAY: plus the
 * channel ID, and favorites carry PLAYFAVORITE: plus their ID. Genre and country nodes carry only
 * their ID. LoadInitialData must run before reloadFavorites, because it stores the favorites node
 * in the static field that reloadFavorites refills.
 */
using System;
using System.Collections.Generic;

using System.Data;

using System.Windows.Forms;

using OnLineLive.DBF;
using OnLineLive.XML;

namespace OnLineLive.Objects
{
    public class ClassLoadTreeView
    {
        /// <summary>
        /// Only LoadInitialData sets this field. If LoadInitialData runs twice, the field points at
        /// the favorites node of the latest tree.
        /// </summary>
        private static TreeNode favoritesNode;

        public ClassLoadTreeView()
        { }

        /// <summary>
        /// Does nothing until LoadInitialData has run. After that, it clears and rebuilds the
        /// favorites children in place, so the node keeps its position, text and tag in the tree.
        /// </summary>
        public static void reloadFavorites()
        {
            if (favoritesNode != null)
            {

                favoritesNode.Nodes.Clear();
                loadFavorites(favoritesNode);
            }

        }
        
        /// <summary>
        /// The seven category nodes appear under the root in the order they are added here.
        /// Favorites, on-demand genres, countries and genres are filled now, while Movies, Sports
        /// and Games are added with no children.
        /// </summary>
        public static TreeNode LoadInitialData()
        {

        
            try
            {
                TreeNode root = new TreeNode();
                root.Text = "List";

                TreeNode favorites_Node = new TreeNode();
                favorites_Node.Text = "FAVORITES";
                favorites_Node.Tag = "LOAD:" + Contants.TABLE_FAVORITES_NAME;
                favorites_Node.ImageIndex = 3;

                loadFavorites(favorites_Node);
                // The node is stored only after loadFavorites succeeds. If that call throws,
                // reloadFavorites keeps working on the previous node.
                favoritesNode = favorites_Node;
                root.Nodes.Add(favorites_Node);


                TreeNode ondemand_Node = new TreeNode();
                ondemand_Node.Text = "ONDEMAND";
                ondemand_Node.Tag = "LOAD:" + Contants.TABLE_ONDEMAND_NAME;
                ondemand_Node.ImageIndex = 19;
                // Passing the OnDemand type means an on-demand genre named Free Music also gets
                // the music subgenres nested under it by loadGenre.
                loadGenre(ondemand_Node, (int)GenreType.OnDemand);//todas los genreros del tipo ondemand
                root.Nodes.Add(ondemand_Node);

                //CREO EL NODO DEL CATALOGADO POR PAIS
                TreeNode country_Node = new TreeNode();
                country_Node.Text = "By Country";
                country_Node.Tag = "LOAD:" + Contants.TABLE_TV_NAME;
                country_Node.ImageIndex = 4;
                // Each country becomes a child tagged with its bare ID and has no children of its
                // own yet.
                loadCountries(country_Node);
                root.Nodes.Add(country_Node);


                //CREO EL NODO DEL CATALOGADO POR Genero
                TreeNode Genre_Node = new TreeNode();
                Genre_Node.Text = "By Genre";
                Genre_Node.Tag = "GENRE";
                // This second assignment replaces the first, so the node's tag ends up as
                // LOAD:GENRE.
                Genre_Node.Tag = "LOAD:GENRE";
                Genre_Node.ImageIndex = 4;

                loadGenre(Genre_Node, (int)GenreType.TvAndRadio);

                root.Nodes.Add(Genre_Node);



                

                TreeNode Movies_Node = new TreeNode();
                Movies_Node.Text = "Movies Channel";
                // No children are loaded here, so the node is known by its tag alone.
                Movies_Node.Tag = "LOAD:GENRE:MOVIES";
                Movies_Node.ImageIndex = 18;
                root.Nodes.Add(Movies_Node);


                TreeNode Sport_Node = new TreeNode();
                Sport_Node.Text = "Sports Channel";
                Sport_Node.ImageIndex = 17;
                Sport_Node.Tag = "LOAD:GENRE:SPORTS";
                root.Nodes.Add(Sport_Node);


                TreeNode games_Node = new TreeNode();
                games_Node.Text = "GAMES";
                // Built empty. loadGames adds the type 4 entries to whatever node it is given.
                games_Node.Tag = "LOAD:GAMES";

                games_Node.ImageIndex = 8;
                // Unlike the other category nodes, this one also sets a selected icon, matching
                // its normal icon.
                games_Node.SelectedImageIndex = 8;

                root.Nodes.Add(games_Node);



                return root;


            }
            catch (Exception e)
            {
                throw e;
            }
        }


        /// <summary>
        /// Adds one node per favorites row. The icon starts at 3, becomes 2 for TYPE 0 and 1 for
        /// TYPE 1, and stays at 3 for any other value. The selected icon is 3 in every case.
        /// </summary>
        public static void loadFavorites(TreeNode fillNode)
        {
            DataTable tbFavorites = ClassWORKFavorites.loadFavorites();
            foreach (DataRow drow in tbFavorites.Rows)
            {
                TreeNode node = new TreeNode();
                string name = drow["NAME"].ToString();
                string type = drow["TYPE"].ToString();
                node.Text = name;
                // The PLAYFAVORITE: prefix keeps favorite IDs distinct from channel nodes tagged
                // PLAY:.
                node.Tag = "PLAYFAVORITE:" + drow["ID"].ToString();
                node.ImageIndex = 3;
                

                if (type == "0")
                {
                    node.ImageIndex = 2;
                }

                if (type == "1")
                {
                    node.ImageIndex = 1;
                }

                node.SelectedImageIndex = 3;
                fillNode.Nodes.Add(node);

            }

        }
        /// <summary>
        /// Lists the channels of one genre from category 2 of ClassWORKChannel.loadChannelsByGenre.
        /// Each channel becomes a PLAY: node added directly under fillNode, with no TV, Radio or
        /// Web groups.
        /// </summary>
        public static void loadOnDemandChannelsToGenre(TreeNode fillNode, int genreID)
        {
            System.Data.DataTable tbChannels = ClassWORKChannel.loadChannelsByGenre(genreID, 2);
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                //0 directamente a la red , 1 caido, 2 redirect
                if (drow["STATE"].ToString() == "1")
                {
                    // A STATE of 1 gives icon 11, whatever IS_REAL holds. Otherwise an IS_REAL of
                    // 1 gives 14, and any other value, empty included, gives 15. Every channel
                    // loader below uses this same rule.
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                // The selected icon copies the chosen icon, so selecting a channel does not change
                // its picture.
                root.SelectedImageIndex = root.ImageIndex;

                // Only a channel named exactly Free Music, with the same case and spacing, gets
                // the music subgenre nodes as its children.
                if (name.Equals("Free Music"))
                {
                    loadGenre(root, (int)GenreType.MusicSubgenre);

                }
                fillNode.Nodes.Add(root);
            }
        }

        /// <summary>
        /// Builds three group nodes, TV, Radio and Web, from categories 0, 1 and 3 of
        /// loadChannelsFromCountry. All three groups are added even when a query returns no rows.
        /// For example, a country with two TV channels and nothing else gets a TV group with two
        /// children and empty Radio and Web groups.
        /// </summary>
        public static void loadChannelsFromCountry(TreeNode fillNode, int country)
        {
            System.Data.DataTable tbChannels = ClassWORKChannel.loadChannelsFromCountry(country, 0);
            TreeNode forTV = new TreeNode();
            forTV.Text = "TV";
            // Group tags are plain words, without the LOAD: or PLAY: prefix.
            forTV.Tag = "TV";
            forTV.ImageIndex = 2;
            forTV.SelectedImageIndex = 2;
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                //0 directamente a la red , 1 caido, 2 redirect
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                if (drow["STATE"].ToString() == "1")
                {
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                root.SelectedImageIndex = root.ImageIndex;
                forTV.Nodes.Add(root);
            }

            fillNode.Nodes.Add(forTV);

            // The table variable is reused for the second query, since every TV row already has
            // its node.
            tbChannels = ClassWORKChannel.loadChannelsFromCountry(country, 1);
            TreeNode forR = new TreeNode();
            forR.Text = "Radio";
            forR.Tag = "Radio";
            forR.ImageIndex = 1;
            forR.SelectedImageIndex = 1;
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                //0 directamente a la red , 1 caido, 2 redirect
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                if (drow["STATE"].ToString() == "1")
                {
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                root.SelectedImageIndex = root.ImageIndex;
                forR.Nodes.Add(root);
            }

            fillNode.Nodes.Add(forR);

            tbChannels = ClassWORKChannel.loadChannelsFromCountry(country, 3);
            TreeNode forW = new TreeNode();
            forW.Text = "Web";
            forW.Tag = "Web";
            forW.ImageIndex = 0;
            forW.SelectedImageIndex = 0;
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                if (drow["STATE"].ToString() == "1")
                {
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                root.SelectedImageIndex = root.ImageIndex;
                forW.Nodes.Add(root);
            }
            fillNode.Nodes.Add(forW);

        }




        /// <summary>
        /// Uses the same three-group layout as loadChannelsFromCountry, filled from
        /// loadChannelsByGenre with categories 0, 1 and 3. Category 2 is read only by
        /// loadOnDemandChannelsToGenre. Unlike that method, this one adds no subgenres under Free
        /// Music channels.
        /// </summary>
        public static void loadChannelsByGenre(TreeNode fillNode, int genreID)
        {
            System.Data.DataTable tbChannels = ClassWORKChannel.loadChannelsByGenre(genreID, 0);
            TreeNode forTV = new TreeNode();
            forTV.Text = "TV";
            forTV.Tag = "TV"; 
            forTV.ImageIndex = 2;
            forTV.SelectedImageIndex = 2; 
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                //0 directamente a la red , 1 caido, 2 redirect
                if (drow["STATE"].ToString() == "1")
                {
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                root.SelectedImageIndex = root.ImageIndex;
                forTV.Nodes.Add(root);
            }

            fillNode.Nodes.Add(forTV);

            tbChannels = ClassWORKChannel.loadChannelsByGenre(genreID, 1);
            TreeNode forR = new TreeNode();
            forR.Text = "Radio";
            forR.Tag = "Radio";
            forR.ImageIndex = 1;
            forR.SelectedImageIndex = 1;
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Tag = "PLAY:" + drow["ID"].ToString();
                //0 directamente a la red , 1 caido, 2 redirect
                root.Text = name;
                if (drow["STATE"].ToString() == "1")
                {
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                root.SelectedImageIndex = root.ImageIndex;
                forR.Nodes.Add(root);
            }

            fillNode.Nodes.Add(forR);

            tbChannels = ClassWORKChannel.loadChannelsByGenre(genreID, 3);
            TreeNode forW = new TreeNode();
            forW.Text = "Web";
            forW.Tag = "Web";
            forW.ImageIndex = 0;
            forW.SelectedImageIndex = 0;
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                //0 directamente a la red , 1 caido, 2 redirect
                if (drow["STATE"].ToString() == "1")
                {
                    root.ImageIndex = 11;

                }
                else
                {
                    if (drow["IS_REAL"].ToString() == "1")
                    {

                        root.ImageIndex = 14;
                    }
                    else
                    {
                        root.ImageIndex = 15;
                    }
                }
                root.SelectedImageIndex = root.ImageIndex;
                forW.Nodes.Add(root);
            }
            fillNode.Nodes.Add(forW);

        }

        /// <summary>
        /// Every row from loadChannelsByType(4) becomes a playable node with icon 16. STATE and
        /// IS_REAL are not read here, so a row with STATE 1 looks the same as the rest.
        /// </summary>
        public static void loadGames(TreeNode fillNode)
        {
            System.Data.DataTable tbChannels = ClassWORKChannel.loadChannelsByType(4);
            foreach (System.Data.DataRow drow in tbChannels.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = "PLAY:" + drow["ID"].ToString();
                root.ImageIndex=16;
                root.SelectedImageIndex = root.ImageIndex ;

                fillNode.Nodes.Add(root);
            }
        }

        /// <summary>
        /// Genre nodes carry their bare ID as tag. A genre named exactly "Free Music" of another type
        /// gets the music subgenres nested below it.
        /// </summary>
        private static void loadGenre(TreeNode fillNode, int type)
        {

            System.Data.DataTable tbGenre = ClassWORKGenre.getGenreByType(type);
            foreach (System.Data.DataRow drow in tbGenre.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = drow["ID"].ToString();
                root.ImageIndex = 5;
                root.SelectedImageIndex = 6;

                // For example, loading OnDemand genres with a row named Free Music calls this
                // method once more with MusicSubgenre, and the rows of that inner call get no
                // children.
                if (type != (int)GenreType.MusicSubgenre && name.Equals("Free Music"))
                {
                    // The nesting ends after one level.
                    loadGenre(root, (int)GenreType.MusicSubgenre);

                }
                fillNode.Nodes.Add(root);
            }
        }


        /// <summary>
        /// Adds one node for each entry of CountriesClass.loadArrayMusicGenre, labelled with the
        /// trimmed text. All of these nodes share the tag ONDEMANDMUSIC, so only their labels tell
        /// them apart.
        /// </summary>
        private static void loadOndemandMusicSubgenre(TreeNode fillNode)
        {
           

            System.Collections.ArrayList tbGenre = CountriesClass.loadArrayMusicGenre();
            for (int i = 0; i < tbGenre.Count; i++)
            {
                TreeNode root = new TreeNode();

                string name = tbGenre[i].ToString().Trim() ;
                root.Text = name;
                root.Tag = "ONDEMANDMUSIC";
                root.ImageIndex = 5;
                root.SelectedImageIndex = 6;
                fillNode.Nodes.Add(root);
            }
        }
        /// <summary>
        /// Adds every country row under fillNode in table order, each tagged with its bare ID and
        /// added with no children.
        /// </summary>
        private static void loadCountries(TreeNode fillNode)
        {
            System.Data.DataTable tbCountry = ClassWORKCountries.getAllCountries();
            foreach (System.Data.DataRow drow in tbCountry.Rows)
            {
                TreeNode root = new TreeNode();
                string name = drow["NAME"].ToString();
                root.Text = name;
                root.Tag = drow["ID"].ToString();
                root.ImageIndex = 5;
                root.SelectedImageIndex = 6;
                fillNode.Nodes.Add(root);
            }
        }
    }
}
