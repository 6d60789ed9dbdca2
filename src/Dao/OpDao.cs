/*
 * Turns GwOpDao's channel list into GateWay objects, copying OpID and OpName, in the same OpID
 * order.
 */
using System.Collections.Generic;
using System.Linq;
using Model;

namespace Dao
{
    /// <summary>The channels of GwOpDao, as GateWay.</summary>
    public class OpDao : DaoBase
    {
        public List<GateWay> LoadInfoList()
        {
            return new GwOpDao().LoadInfoList().Select(op => new GateWay { OpID = op.OpID, OpName = op.OpName }).ToList();
        }
    }
}
