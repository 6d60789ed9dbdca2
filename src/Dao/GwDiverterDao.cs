using System.Collections.Generic;
using System.Data;
using Common;
using Model;

namespace Dao
{
    public class GwDiverterDao : DaoBase
    {
        public List<GwDiverter> LoadList()
        {
            List<GwDiverter> list = new List<GwDiverter>();
            foreach (DataRow row in Query("SELECT DiverterID, DiverterName FROM GwDiverter ORDER BY DiverterID").Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                list.Add(new GwDiverter { DiverterID = reader.GetInt("DiverterID"), DiverterName = reader.GetString("DiverterName") });
            }
            return list;
        }
    }
}
