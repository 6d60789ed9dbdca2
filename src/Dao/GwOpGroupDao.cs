using System.Collections.Generic;
using System.Linq;
using Model;

namespace Dao
{
    public class GwOpGroupDao : DaoBase
    {
        private const string Select = "SELECT GroupID, GroupName, GroupData FROM GwOpGroup";

        private List<GwOpGroup> Load(string sql, params object[] args)
        {
            return QueryList(reader => new GwOpGroup { GroupID = reader.GetInt("GroupID"), GroupName = reader.GetString("GroupName"), GroupData = reader.GetString("GroupData") }, sql, args);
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

        /// <summary>Writes the group's name and data; false when there is no group with that ID.</summary>
        public bool UpdateGroup(int groupID, string groupName, string groupData)
        {
            return Execute("UPDATE GwOpGroup SET GroupName = @p1, GroupData = @p2 WHERE GroupID = @p0", groupID, groupName, groupData) > 0;
        }

        public bool DeleteGroup(int groupID)
        {
            return Execute("DELETE FROM GwOpGroup WHERE GroupID = @p0", groupID) > 0;
        }
    }
}
