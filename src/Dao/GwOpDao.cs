using System.Collections.Generic;
using System.Data;
using Common;
using Model;

namespace Dao
{
    public class GwOpDao : DaoBase
    {
        public List<GwOp> LoadInfoList()
        {
            List<GwOp> list = new List<GwOp>();
            foreach (DataRow row in Query("SELECT OpID, OpName FROM GwOp ORDER BY OpID").Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                list.Add(new GwOp { OpID = reader.GetInt("OpID"), OpName = reader.GetString("OpName") });
            }
            return list;
        }
    }
}
