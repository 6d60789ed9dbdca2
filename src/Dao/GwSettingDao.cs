/*
 * Fetches the newest stored setting row, or null when the table holds none.
 */
using System;
using System.Data;
using Common;
using Model;

namespace Dao
{
    public class GwSettingDao : DaoBase
    {
        /// <summary>The setting stored last, or null when none is stored.</summary>
        public GwSetting GetCurrentSetting()
        {
            // Ties on UpdateTime go to the higher SettingID, so the same row is picked each time.
            DataTable table = Query("SELECT SettingID, SettingData, UpdateTime FROM GwSetting ORDER BY UpdateTime DESC, SettingID DESC LIMIT 1");
            if (table.Rows.Count == 0)
            {
                return null;
            }
            DataRowReader reader = new DataRowReader(table.Rows[0]);
            // UpdateTime is read with Convert because DataRowReader has no DateTime getter.
            return new GwSetting { SettingID = reader.GetInt("SettingID"), SettingData = reader.GetString("SettingData"), UpdateTime = Convert.ToDateTime(table.Rows[0]["UpdateTime"]) };
        }
    }
}
