using System.Collections.Generic;
using System.Data;
using Common;
using Model;

namespace Dao
{
    public class GwApDao : DaoBase
    {
        public List<GwAp> LoadInfoList()
        {
            List<GwAp> list = new List<GwAp>();
            foreach (DataRow row in Query("SELECT ApID, ApName, ApPort, AccessCode, AlarmData FROM GwAp ORDER BY ApID").Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                list.Add(new GwAp { ApID = reader.GetInt("ApID"), ApName = reader.GetString("ApName"), ApPort = reader.GetInt("ApPort"), AccessCode = reader.GetString("AccessCode"), AlarmData = reader.GetString("AlarmData") });
            }
            return list;
        }
    }
}
