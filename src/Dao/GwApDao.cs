/*
 * Reads every access point with its port, access code and alarm text, ordered by ApID; NULL
 * columns become empty strings or zero.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwApDao : DaoBase
    {
        public List<GwAp> LoadInfoList()
        {
            return QueryList(reader => new GwAp { ApID = reader.GetInt("ApID"), ApName = reader.GetString("ApName"), ApPort = reader.GetInt("ApPort"), AccessCode = reader.GetString("AccessCode"), AlarmData = reader.GetString("AlarmData") }, "SELECT ApID, ApName, ApPort, AccessCode, AlarmData FROM GwAp ORDER BY ApID");
        }
    }
}
