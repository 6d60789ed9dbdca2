/*
 * Lists every channel's OpID and name ordered by OpID; OpDao reuses this list.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwOpDao : DaoBase
    {
        public List<GwOp> LoadInfoList()
        {
            return QueryList(reader => new GwOp { OpID = reader.GetInt("OpID"), OpName = reader.GetString("OpName") }, "SELECT OpID, OpName FROM GwOp ORDER BY OpID");
        }
    }
}
