/*
 * Lists every black pool's ID and name, ordered by PoolID, with NULLs read as empty values.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwBlackPoolDao : DaoBase
    {
        public List<GwBlackPool> LoadInfoList()
        {
            return QueryList(reader => new GwBlackPool { PoolID = reader.GetInt("PoolID"), PoolName = reader.GetString("PoolName") }, "SELECT PoolID, PoolName FROM GwBlackPool ORDER BY PoolID");
        }
    }
}
