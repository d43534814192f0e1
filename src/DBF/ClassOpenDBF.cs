using System;
using System.Data;
using System.IO;
using Mono.Data.Sqlite;
using OnLineLive.XML;

namespace OnLineLive.DBF
{
    /// <summary>
    /// Opens the channel database, Contants.APP_FILE_DBF, and creates it from the schema shipped in
    /// the program (schema.sql) when the file does not exist yet.
    /// </summary>
    public class ClassOpenDBF
    {
        public ClassOpenDBF()
        { }

        /// <summary>
        /// The rows of the query as Tables[0]. The query is kept in the dataset, so SaveDataset
        /// can write the table's changes back to where they were read from.
        /// </summary>
        public static DataSet GetDataSetFromMDB(string query)
        {
            DataSet ds = new DataSet();
            ds.Tables.Add(GetDataTable(query, new string[0], new object[0]));
            ds.ExtendedProperties["query"] = query;
            return ds;
        }

        /// <summary>
        /// Writes the rows added, changed or deleted in Tables[0]; they are accepted afterwards, so
        /// a second call writes only what changed since.
        /// </summary>
        public static void SaveDataset(DataSet ds)
        {
            using (SqliteConnection connection = openConnection())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(ds.ExtendedProperties["query"].ToString(), connection))
            using (SqliteCommandBuilder builder = new SqliteCommandBuilder(adapter))
            {
                adapter.Update(ds.Tables[0]);
            }
        }

        public static int USER_RunDirectQuery(string query)
        {
            return RunQuery(query, new string[0], new object[0]);
        }

        #region parameters
        /// <summary>
        /// Runs a query whose values are given as the parameters @name.
        /// </summary>
        internal static DataTable GetDataTable(string query, string[] names, object[] values)
        {
            DataTable table = new DataTable();
            using (SqliteConnection connection = openConnection())
            using (SqliteDataAdapter adapter = new SqliteDataAdapter(createCommand(connection, query, names, values)))
            {
                adapter.Fill(table);
            }
            return table;
        }

        internal static int RunQuery(string query, string[] names, object[] values)
        {
            using (SqliteConnection connection = openConnection())
            using (SqliteCommand command = createCommand(connection, query, names, values))
            {
                return command.ExecuteNonQuery();
            }
        }

        private static SqliteCommand createCommand(SqliteConnection connection, string query, string[] names, object[] values)
        {
            SqliteCommand command = new SqliteCommand(query, connection);
            for (int i = 0; i < names.Length; i++)
            {
                command.Parameters.AddWithValue("@" + names[i], values[i]);
            }
            return command;
        }
        #endregion

        #region Private methods
        private static SqliteConnection openConnection()
        {
            // Sqlite opens the file itself, so the backslash of the path is mapped here.
            string path = Contants.APP_FILE_DBF.Replace('\\', Path.DirectorySeparatorChar);
            bool isNew = !File.Exists(path);
            SqliteConnection connection = new SqliteConnection("Data Source=" + path);
            connection.Open();
            if (isNew)
            {
                using (Stream schema = typeof(ClassOpenDBF).Assembly.GetManifestResourceStream("OnLineLive.DBF.schema.sql"))
                using (SqliteCommand command = new SqliteCommand(new StreamReader(schema).ReadToEnd(), connection))
                {
                    command.ExecuteNonQuery();
                }
            }
            return connection;
        }
        #endregion
    }
}
