using System.Collections.Generic;
using System.Data;
using Common;
using Model;

namespace Dao
{
    public class GwBlackPoolDao : DaoBase
    {
        public List<GwBlackPool> LoadInfoList()
        {
            List<GwBlackPool> list = new List<GwBlackPool>();
            foreach (DataRow row in Query("SELECT PoolID, PoolName FROM GwBlackPool ORDER BY PoolID").Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                list.Add(new GwBlackPool { PoolID = reader.GetInt("PoolID"), PoolName = reader.GetString("PoolName") });
            }
            return list;
        }
    }
}
