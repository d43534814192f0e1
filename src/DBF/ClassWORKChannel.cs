using System;
using System.Data;
using OnLineLive.Objects;
using OnLineLive.XML;

namespace OnLineLive.DBF
{
    /// <summary>
    /// Reads and writes the channels of the table G_CHANNEL, whose columns are the DBF_Channel
    /// names after the two table names.
    /// </summary>
    public class ClassWORKChannel
    {
        public ClassWORKChannel()
        { }

        /// <summary>
        /// The channel with this ID, or a new entity (id 0) when there is none.
        /// </summary>
        public static ClassChannelEntity getChannel(int id)
        {
            ClassChannelEntity entity = new ClassChannelEntity();
            DataTable table = ClassOpenDBF.GetDataTable("SELECT * FROM " + DBF_Channel.G_CHANNEL + " WHERE " + DBF_Channel.ID + "=@ID",
                new string[] { DBF_Channel.ID.ToString() }, new object[] { id });
            if (table.Rows.Count > 0)
            {
                DataRow row = table.Rows[0];
                entity.id = Convert.ToInt32(row[DBF_Channel.ID.ToString()]);
                entity.FK_Country = Convert.ToInt32(row[DBF_Channel.FK_Country.ToString()]);
                entity.FK_Genre = Convert.ToInt32(row[DBF_Channel.FK_Genre.ToString()]);
                entity.FK_State = Convert.ToInt32(row[DBF_Channel.FK_State.ToString()]);
                entity.FK_Type = Convert.ToInt32(row[DBF_Channel.FK_Type.ToString()]);
                entity.Ver = Convert.ToInt32(row[DBF_Channel.Ver.ToString()]);
                entity.Name = row[DBF_Channel.Name.ToString()].ToString();
                entity.urlPlay = row[DBF_Channel.urlPlay.ToString()].ToString();
                entity.UrlWeb = row[DBF_Channel.UrlWeb.ToString()].ToString();
                entity.UrlSchedule = row[DBF_Channel.UrlSchedule.ToString()].ToString();
                entity.resume = row[DBF_Channel.resume.ToString()].ToString();
            }
            return entity;
        }

        /// <summary>
        /// Inserts the channel, or updates the row with its ID, in every column.
        /// </summary>
        public static void saveToDBF(ClassChannelEntity entity, bool isNew)
        {
            string[] names = Enum.GetNames(typeof(DBF_Channel));
            string[] columns = new string[names.Length - 2];
            Array.Copy(names, 2, columns, 0, columns.Length);
            object[] values = { entity.id, entity.FK_Country, entity.FK_Genre, entity.FK_State, entity.FK_Type, entity.Ver,
                entity.Name, entity.urlPlay, entity.UrlWeb, entity.UrlSchedule, entity.resume };

            string query;
            if (isNew)
            {
                query = "INSERT INTO " + DBF_Channel.G_CHANNEL + " (" + string.Join(", ", columns)
                    + ") VALUES (@" + string.Join(", @", columns) + ")";
            }
            else
            {
                string[] sets = new string[columns.Length - 1];
                for (int i = 1; i < columns.Length; i++)
                {
                    sets[i - 1] = columns[i] + "=@" + columns[i];
                }
                query = "UPDATE " + DBF_Channel.G_CHANNEL + " SET " + string.Join(", ", sets) + " WHERE " + DBF_Channel.ID + "=@" + DBF_Channel.ID;
            }
            ClassOpenDBF.RunQuery(query, columns, values);
        }

        /// <summary>
        /// The IDs of the channels of one type (a ChannelType value), filtered as setMasterQuery
        /// says for this edition.
        /// </summary>
        public static DataTable loadChannelsByType(int type)
        {
            string query = "SELECT " + DBF_Channel.ID + " FROM " + DBF_Channel.G_CHANNEL
                + " WHERE " + DBF_Channel.FK_Type + "=@" + DBF_Channel.FK_Type + Contants.setMasterQuery();
            return ClassOpenDBF.GetDataTable(query, new string[] { DBF_Channel.FK_Type.ToString() }, new object[] { type });
        }
    }
}
