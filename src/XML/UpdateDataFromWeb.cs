/*
 * Keeps the local channel database in step with channel catalogues published as XML on the web,
 * and writes local XML copies from that database. UpdateFromWEB_TV picks the catalogue address for
 * a channel type and reads it into a DataSet. It then looks up each row by ID through
 * ClassWORKChannel, inserting channels it lacks and updating those whose version is higher, and
 * repaints a progress bar and three labels after each row. createFiles goes the other way, reading
 * TV and radio channels from the database into a DataSet and writing it to a file. Only urlPlay is
 * encrypted in files and decrypted on reading. checkColunms and checkColunmsSetup make sure a
 * DataSet has a named table with a fixed set of columns.
 */
using System;
using System.Data;
using System.IO;
using OnLineLive.Objects;
using OnLineLive.DBF;
using OnLineLive.XML;
using System.Windows.Forms;
using System.Xml;

namespace OnLineLive.XML
{
    /// <summary>
    /// We can load data from the web and save in a local file.
    /// </summary>
    public class UpdateDataFromWeb
    {
        //URL.+ name file to get news Channels!
        static string APP_ONLINE_FILE_NAME_RADIO = "http://www.channels.example/OnLineLiveRadio5.xml";
        /// <summary>
        /// Each ChannelType that UpdateFromWEB_TV handles has its own catalogue address on the web.
        /// </summary>
        static string APP_ONLINE_FILE_NAME_TV = "http://www.channels.example/OnLineLiveTV5.xml";
        static string APP_ONLINE_FILE_NAME_ONDEMAND = "http://www.channels.example/OnLineLiveOndemand5.xml";
        static string APP_ONLINE_FILE_NAME_GAMES = "http://www.channels.example/OnLineLiveGames5.xml";
        static string APP_ONLINE_FILE_NAME_WEBS = "http://www.channels.example/OnLineLiveWebs5.xml";

        //NAME of localfile for keep a actual backup
        static string APP_LOCAL_FILE_NAME_RADIO = Application.StartupPath + @"\OnLineLiveRadio5.xml";
        /// <summary>
        /// Local copies sit beside the executable, and the path is joined with a backslash.
        /// </summary>
        static string APP_LOCAL_FILE_NAME_TV = Application.StartupPath + @"\OnLineLiveTV5.xml";
        static string APP_LOCAL_FILE_NAME_ONDEMAND = Application.StartupPath + @"\OnLineLiveOndemand5.xml";
        static string APP_LOCAL_FILE_NAME_GAMES = Application.StartupPath + @"\OnLineLiveGames5.xml";
        static string APP_LOCAL_FILE_NAME_WEBS = Application.StartupPath + @"\OnLineLiveWebs5.xml";
        /// <summary>
        /// Makes sure ds holds the table with every catalogue column, so that a file without that
        /// table yet reads as an empty table that rows can be added to.
        /// </summary>
        public static void checkColunms(string table, DataSet ds)
        {
            // Columns are added by name only, so each one is a string column.
            _checkColunms(table, ds, new string[] { RadiosStructure.TABLE_COLUMNS_NAME, RadiosStructure.TABLE_COLUMNS_URL,
                RadiosStructure.TABLE_COLUMNS_COUNTRY, RadiosStructure.TABLE_COLUMNS_RESUME, RadiosStructure.TABLE_COLUMNS_ADDRESS,
                RadiosStructure.TABLE_COLUMNS_GENRE, RadiosStructure.TABLE_COLUMNS_VER, RadiosStructure.TABLE_COLUMNS_SCHEDULE });
        }
        /// <summary>
        /// The same for the setup table, which keeps a value under each name.
        /// </summary>
        public static void checkColunmsSetup(string table, DataSet ds)
        {
            _checkColunms(table, ds, new string[] { RadiosStructure.TABLE_COLUMNS_NAME, RadiosStructure.TABLE_COLUMNS_VER });
        }
        private static void _checkColunms(string table, DataSet ds, string[] columns)
        {
            // Existing tables and columns are left as they are, so calling this more than once
            // adds nothing new.
            if (!ds.Tables.Contains(table))
                ds.Tables.Add(table);
            foreach (string column in columns)
            {
                if (!ds.Tables[table].Columns.Contains(column))
                    ds.Tables[table].Columns.Add(column);
            }
        }
        /// <summary>
        /// Re-Create the 2 Files of the application with the Database of channels.
        /// </summary>
        public static void createFiles()
        {
            // Only the TV and radio catalogues are written, TV first. Each call rebuilds its file
            // from the local database.
            _createFiles(APP_LOCAL_FILE_NAME_TV, (int)ChannelType.tv);
            _createFiles(APP_LOCAL_FILE_NAME_RADIO, (int)ChannelType.radio);
        }
        /// <summary>
        /// Create a Local-Backup-File with values in a DATASET
        /// </summary>
        /// <param name="localFile"></param>
        private static void _createFiles(string localFile, int type)
        {
            DataSet dt = new DataSet();
            dt.Tables.Add("TV");

            // The columns use the DBF_Channel names that UpdateFromWEB_TV reads, so a written file
            // has the same shape as a web catalogue.
            dt.Tables[0].Columns.Add(DBF_Channel.FK_Country.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.FK_Genre.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.FK_State.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.FK_Type.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.ID.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.Name.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.resume.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.urlPlay.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.UrlSchedule.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.UrlWeb.ToString());
            dt.Tables[0].Columns.Add(DBF_Channel.Ver.ToString());

            DataTable dtAux = DBF.ClassWORKChannel.loadChannelsByType(type);

            ClassChannelEntity entity;
            DataRow newDataRow;
           
            foreach (DataRow row in dtAux.Rows)
            {
                // The listing only supplies IDs, so each channel is read again in full by ID to
                // fill every column.
                entity = DBF.ClassWORKChannel.getChannel(int.Parse(row["ID"].ToString()));

                newDataRow = dt.Tables[0].NewRow();
                newDataRow[DBF_Channel.FK_Country.ToString()] = entity.FK_Country;
                newDataRow[DBF_Channel.FK_Genre.ToString()] = entity.FK_Genre;
                newDataRow[DBF_Channel.FK_State.ToString()] = entity.FK_State;
                newDataRow[DBF_Channel.FK_Type.ToString()] = entity.FK_Type;
                newDataRow[DBF_Channel.ID.ToString()] = entity.id;
                newDataRow[DBF_Channel.Name.ToString()] = entity.Name;
                newDataRow[DBF_Channel.resume.ToString()] = entity.resume;
                // Only urlPlay is encrypted. This mirrors UpdateFromWEB_TV, which decrypts that
                // one field when reading a catalogue.
                newDataRow[DBF_Channel.urlPlay.ToString()] = Cryption.Encrypt(entity.urlPlay);
                newDataRow[DBF_Channel.UrlSchedule.ToString()] = entity.UrlSchedule;
                newDataRow[DBF_Channel.UrlWeb.ToString()] = entity.UrlWeb;
                newDataRow[DBF_Channel.Ver.ToString()] = entity.Ver;
                dt.Tables[0].Rows.Add(newDataRow);
            }
            // WriteXml replaces any existing file at that path with the new content.
            dt.WriteXml(localFile);
        }
        /// <summary>
        /// Read XML WEB file and load all News channels
        /// </summary>
        /// <param name="type"></param>
        /// <param name="lblCount"></param>
        /// <param name="lblNew"></param>
        /// <param name="lblUpdate"></param>
        /// <param name="pgb"></param>
        /// <param name="force"></param>
        /// <returns>All Internet Channels</returns>
        public static int UpdateFromWEB_TV(int type, Label lblCount, Label lblNew, Label lblUpdate,ProgressBar pgb, bool force)
        {
            // The result is the number of rows in the web catalogue, not the number of channels
            // inserted or updated.
            int allChannels = 0;
            try
            {
                string webURL = "";
                // The type chooses the catalogue address through separate checks, and each
                // ChannelType value matches exactly one of them.
                if (type == (int)ChannelType.tv)
                {
                    webURL = APP_ONLINE_FILE_NAME_TV;
                }
                if (type == (int)ChannelType.radio)
                {
                    webURL = APP_ONLINE_FILE_NAME_RADIO;
                }
                if (type == (int)ChannelType.onDeman)
                {
                    webURL = APP_ONLINE_FILE_NAME_ONDEMAND ;
                }
                if (type == (int)ChannelType.Web)
                {
                    webURL = APP_ONLINE_FILE_NAME_WEBS;
                }
                if (type == (int)ChannelType.Game)
                {
                    webURL = APP_ONLINE_FILE_NAME_GAMES;
                }

                
                //Create Dataset and load data Web
                DataSet dtWEB = new DataSet();
                XmlReaderSettings xmlSettings = new XmlReaderSettings();
                // With DTD processing prohibited, a catalogue that contains a DTD makes reading
                // throw, which ends the update through the catch below.
                xmlSettings.DtdProcessing = DtdProcessing.Prohibit;
                using (XmlReader xmlReader = XmlReader.Create(webURL, xmlSettings))
                {
                    // ReadXml infers the tables from the document, and the first table is taken as
                    // the channel list.
                    dtWEB.ReadXml(xmlReader);
                }

                //Get the channels
                DataRow[] rws = dtWEB.Tables[0].Select();

                //get lenght
                allChannels = rws.Length;

                int allReaded = 0;
                int newChannels=0;
                int updatedChannels = 0;

                pgb.Minimum =0;
                // The bar runs from 0 to the number of rows, so after the last row its value
                // equals the maximum. With no rows, the loop below does not run and 0 is returned.
                pgb.Maximum = allChannels;

                if (force)
                {//Delete all channels..
                    // With force, every local channel of this type is deleted first. Each web row
                    // then takes the insert path and is counted as new, rather than being skipped
                    // for an unchanged version.
                    string query = "DELETE FROM " + DBF_Channel.G_CHANNEL.ToString() + " WHERE " + DBF_Channel.FK_Type.ToString()+ "=" + type.ToString();
                    ClassOpenDBF.USER_RunDirectQuery(query);
                }

                //Search each one in Local Database
                foreach (DataRow infoRow in rws)
                {
                    bool mustUpdate = false;
                    bool mustInsert = false;
                    int newVer = 0; 
                    try
                    {
                        // A missing or non-numeric Ver leaves newVer at 0. Such a row can still be
                        // inserted, but it never counts as newer than a stored version of 0 or
                        // more.
                        newVer = int.Parse(infoRow[DBF_Channel.Ver.ToString()].ToString());
                    }
                    catch
                    { }
                    // ID is not guarded the way Ver is, so a row with a non-numeric ID throws and
                    // stops the whole update.
                    int newId = int.Parse(infoRow[DBF_Channel.ID.ToString()].ToString());

                    ClassChannelEntity entity = ClassWORKChannel.getChannel(newId);


                    // An entity whose id is 0 is treated as not found locally. It then takes the
                    // web ID so the insert stores it under that key.
                    if (entity.id == 0)
                    {
                        //I have not this Channel
                        mustInsert = true;
                        entity.id = newId;
                        newChannels++;
                    }
                    else if (newVer > entity.Ver)
                    {
                        //I should Update
                        mustUpdate = true;
                        // Only a strictly higher version updates. For example, stored Ver 3 with
                        // web Ver 4 updates, while web Ver 3 or lower leaves the channel untouched
                        // and uncounted.
                        updatedChannels++;
                    }
                    //Update if necesary
                    if(mustInsert || mustUpdate)
                    {
                        // Every field is overwritten from the web row, and each FK value must
                        // parse as an integer or the update stops with an exception.
                        entity.FK_Country = int.Parse(infoRow[DBF_Channel.FK_Country.ToString()].ToString());
                        entity.FK_Genre = int.Parse(infoRow[DBF_Channel.FK_Genre.ToString()].ToString());
                        entity.FK_State = int.Parse(infoRow[DBF_Channel.FK_State.ToString()].ToString());
                        entity.FK_Type = int.Parse(infoRow[DBF_Channel.FK_Type.ToString()].ToString());
                        entity.Ver = newVer;
                        entity.Name = infoRow[DBF_Channel.Name.ToString()].ToString();
                        // urlPlay is decrypted before saving, so the local database holds the
                        // decrypted address while catalogue files keep it encrypted.
                        entity.urlPlay = Cryption.Decrypt(infoRow[DBF_Channel.urlPlay.ToString()].ToString());
                        entity.UrlSchedule = infoRow[DBF_Channel.UrlSchedule.ToString()].ToString();
                        entity.UrlWeb = infoRow[DBF_Channel.UrlWeb.ToString()].ToString();
                        entity.resume = infoRow[DBF_Channel.resume.ToString()].ToString();
                        // The flag tells saveToDBF whether to insert a new channel or update the
                        // existing one.
                        ClassWORKChannel.saveToDBF(entity, mustInsert);
                    }

                    //Repaint Labels , counters and all!!
                    allReaded ++;
                    // The bar and labels update after every row, whether or not that row changed
                    // anything.
                    pgb.Value = allReaded;
                    lblCount.Text = allChannels.ToString()+ " : "+allReaded.ToString();
                    // Refresh repaints at once because the loop runs on the calling UI thread and
                    // does not return to the message loop between rows. lblCount shows the total,
                    // then the rows read, as in 120 : 7.
                    lblCount.Refresh ();//Force to repaint

                    lblNew.Text = newChannels.ToString();
                    lblNew.Refresh();
                    lblUpdate.Text = updatedChannels.ToString();
                    lblUpdate.Refresh();
                }
            }
            catch (Exception ex)
            {
                // Any failure, from download to save, leaves the method through this rethrow, so
                // the caller sees the exception and no count is returned. Channels saved before
                // the failure stay saved.
                throw ex;
            }
            //return all Channels
            return allChannels;
        }
    }
}
