/*
 * Keeps named string settings in the G_Setting table, one row per name, read and written through
 * ClassOpenDBF. Both public methods reload the whole table into the static dsSetting before use,
 * so a read sees the last saved state and a save works on fresh rows.
 */
using System;
using System.Data;

namespace OnLineLive.DBF
{
    public class ClassWORKSetting
    {
        /// <summary>
        /// Table and column names for the queries; ToString on a member yields its name, such as
        /// G_Setting.
        /// </summary>
        enum DBF_Setting
        {
            G_Setting,
            ID,
            Name,
            SettingValue
        }
        private static DataSet dsSetting = new DataSet();
        public ClassWORKSetting()
        { }

        public static string getSetting(string name, string defaultValue)
        {
            CheckSettingFileExists();

            string result = defaultValue;
            // Any exception during the lookup returns defaultValue, as does a name with no row.
            try
            {
                // Quotes are doubled as in the genre lookups; a null name is searched as an empty
                // string.
                DataRow[] dr = dsSetting.Tables[0].Select(DBF_Setting.Name + "='" + (name ?? "").Replace("'", "''") + "'");
                if (dr.Length > 0)
                {
                    result = dr[0][DBF_Setting.SettingValue.ToString()].ToString();
                }
                return result;
            }
            catch
            {
                return result;
            }
        }
        public static void saveSetting(string name, string valueSetting)
        {
            CheckSettingFileExists();

            DataRow[] dr = dsSetting.Tables[0].Select(DBF_Setting.Name + "='" + (name ?? "").Replace("'", "''") + "'");

            DataRow drSetting = null;

            bool isNew = false;
            // An existing row with that name is updated in place. Otherwise a new row is built and
            // added only after its fields are set.
            if (dr.Length > 0)
            {
                drSetting = dr[0];
            }
            else
            {
                drSetting = dsSetting.Tables[0].NewRow();
                isNew = true;
            }

            drSetting[DBF_Setting.Name.ToString()] = name;
            drSetting[DBF_Setting.SettingValue.ToString()] = valueSetting;

            if (isNew)
            {
                dsSetting.Tables[0].Rows.Add(drSetting);
            }

            // Writes the whole dataset, not just the changed row.
            ClassOpenDBF.SaveDataset(dsSetting);

        }

        #region Private methods
        private static void CheckSettingFileExists()
        {
            string query = "SELECT * FROM " +
                            DBF_Setting.G_Setting.ToString();

            dsSetting = ClassOpenDBF.GetDataSetFromMDB(query);
        }
        #endregion
    }
}
