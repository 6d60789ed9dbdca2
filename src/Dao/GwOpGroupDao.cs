using System.Collections.Generic;
using System.Data;
using System.Linq;
using Common;
using Model;

namespace Dao
{
    public class GwOpGroupDao : DaoBase
    {
        private const string Select = "SELECT GroupID, GroupName, GroupData FROM GwOpGroup";

        private List<GwOpGroup> Load(string sql, params object[] args)
        {
            List<GwOpGroup> list = new List<GwOpGroup>();
            foreach (DataRow row in Query(sql, args).Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                list.Add(new GwOpGroup { GroupID = reader.GetInt("GroupID"), GroupName = reader.GetString("GroupName"), GroupData = reader.GetString("GroupData") });
            }
            return list;
        }

        public List<GwOpGroup> GetGroupList()
        {
            return Load(Select + " ORDER BY GroupID");
        }

        /// <summary>The group, or null when there is none with that ID.</summary>
        public GwOpGroup GetGroup(int groupID)
        {
            return Load(Select + " WHERE GroupID = @p0", groupID).FirstOrDefault();
        }

        public bool DeleteGroup(int groupID)
        {
            return Execute("DELETE FROM GwOpGroup WHERE GroupID = @p0", groupID) > 0;
        }
    }
}
