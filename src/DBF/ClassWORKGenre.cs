/*
 * Reads and fills a genre table through ClassOpenDBF, keyed by a numeric genre type. Every public
 * method first runs a query into the shared static dsCateg, replacing whatever it held, and then
 * reads Tables[0] of that result, so the field only ever reflects the most recent query.
 * loadAllGenres appends three name lists, each tagged with its own GenreType code, and saves after
 * each list. The lookups then find rows by type, by type and name, or by ID.
 */
using System;
using System.Collections;
using System.Data;
using OnLineLive.XML;

namespace OnLineLive.DBF
{
    public class ClassWORKGenre
    {
        /// <summary>
        /// Replaced wholesale by _CheckFileExists on each call, and every public method reloads it
        /// before reading.
        /// </summary>
        private static DataSet dsCateg = new DataSet();
        public ClassWORKGenre()
        { }

        public static DataTable getGenreByType(int type)
        {
            // For type 3 the filter reads FK_Type=3, sorted by Name; type is an int, so it needs
            // no quoting.
            string query = "SELECT * FROM " +
                           DBF_Genre.F_Genre.ToString() +
                            " WHERE " + DBF_Genre.FK_Type.ToString() + "=" + type.ToString() +
                            " ORDER BY " + DBF_Genre.Name.ToString();

            CheckFileExists(query);
            // The returned copy keeps only ID and Name, both stored as strings, in the query's
            // Name order.
            DataTable tableG = new DataTable();
            tableG.Columns.Add("ID");
            tableG.Columns.Add("NAME");
            foreach (DataRow rowCateg in dsCateg.Tables[0].Rows)
            {
                DataRow drG = tableG.NewRow();
                drG["ID"] = rowCateg[DBF_Genre.ID.ToString()].ToString();
                drG["NAME"] = rowCateg[DBF_Genre.Name.ToString()].ToString();
                tableG.Rows.Add(drG);
            }
            return tableG;
        }
        public static void loadAllGenres()
        {
            // Loads the full table so the new rows get its columns; rows already present are kept
            // and the new ones are appended after them.
            CheckFileExists();

            ArrayList al = CountriesClass.loadArrayGenre();
            for (int i = 0; i < al.Count; i++)
            {
                string text = al[i].ToString().Trim();
                DataRow drGenre = dsCateg.Tables[0].NewRow();
                drGenre[DBF_Genre.Name.ToString()] = text;
                // The first list is the TV and radio genres; getGenreByType and getGenreID filter
                // on the same GenreType codes.
                drGenre[DBF_Genre.FK_Type.ToString()] = (int)GenreType.TvAndRadio;
                dsCateg.Tables[0].Rows.Add(drGenre);
            }
            // Saved once per list, each time passing the whole dataset, including the rows added
            // from earlier lists.
            ClassOpenDBF.SaveDataset(dsCateg);
            al = CountriesClass.loadArrayOnDemandGenre();
            for (int i = 0; i < al.Count; i++)
            {
                string text = al[i].ToString().Trim();
                DataRow drGenre = dsCateg.Tables[0].NewRow();
                drGenre[DBF_Genre.Name.ToString()] = text;
                drGenre[DBF_Genre.FK_Type.ToString()] = (int)GenreType.OnDemand;
                dsCateg.Tables[0].Rows.Add(drGenre);
            }
            ClassOpenDBF.SaveDataset(dsCateg);

            al = CountriesClass.loadArrayMusicGenre();
            for (int i = 0; i < al.Count; i++)
            {
                string text = al[i].ToString().Trim();
                DataRow drGenre = dsCateg.Tables[0].NewRow();
                drGenre[DBF_Genre.Name.ToString()] = text;
                drGenre[DBF_Genre.FK_Type.ToString()] = (int)GenreType.MusicSubgenre;
                dsCateg.Tables[0].Rows.Add(drGenre);
            }
            ClassOpenDBF.SaveDataset(dsCateg);
        }
        public static int getGenreID(string name, int type)
        {
            // Two names are aliased before lookup: "Music-General" is looked up as "Music", and an
            // empty name as "General". A null name matches neither check and is searched as an
            // empty string.
            if (name == "Music-General")
                name = "Music";

            if (name == "")
                name = "General";

            // Single quotes are doubled, so a name like Rock 'n' Roll becomes 'Rock ''n'' Roll'
            // inside the SQL literal.
            string query = "SELECT * FROM " +
                           DBF_Genre.F_Genre.ToString() +
                            " WHERE " + DBF_Genre.FK_Type.ToString() + "=" + type.ToString() +
                            " AND " + DBF_Genre.Name.ToString() + "='" + (name ?? "").Replace("'", "''") + "'" +
                            " ORDER BY " + DBF_Genre.Name.ToString();

            CheckFileExists(query);

            int result = 0;

            // With several matches the first row in Name order wins, and no match returns 0.
            if (dsCateg.Tables[0].Rows.Count > 0)
            {
                result = int.Parse(dsCateg.Tables[0].Rows[0][DBF_Genre.ID.ToString()].ToString());
            }
            else
            {
                result = 0;
            }
            return result;
        }
        public static string getGenreName(int id)
        {
            // Loads the whole table and filters it in memory with DataTable.Select; an unknown id
            // returns an empty string.
            CheckFileExists();
            string result = "";

            DataRow[] dr = dsCateg.Tables[0].Select(DBF_Genre.ID.ToString() + "=" + id.ToString());
            if (dr.Length > 0)
            {
                result = dr[0][DBF_Genre.Name.ToString()].ToString();
            }
            return result;
        }
        #region Private methods
        /// <summary>
        /// These only run a query: the no-argument form loads the whole genre table, and the other
        /// runs the caller's query. Both go through _CheckFileExists.
        /// </summary>
        private static void CheckFileExists()
        {
            string query = "SELECT * FROM " +
                            DBF_Genre.F_Genre;
            _CheckFileExists(query);
        }
        private static void CheckFileExists(string query)
        {
            _CheckFileExists(query);
        }
        private static void _CheckFileExists(string query)
        {
            dsCateg = ClassOpenDBF.GetDataSetFromMDB(query);
        }
        #endregion
    }
}
