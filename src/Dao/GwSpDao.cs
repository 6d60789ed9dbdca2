/*
 * Searches accounts by exact SpID and ClientID and by partial SpName, returning only SpID and
 * ClientID for each, ordered by SpID.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwSpDao : DaoBase
    {
        /// <summary>The accounts that match every filter given; an empty filter matches all.</summary>
        public List<GwSp> LoadInfoList(string spID, string clientID, string spName)
        {
            // Null filters are passed as empty strings so the '' test skips them.
            return QueryList(reader => new GwSp { SpID = reader.GetString("SpID"), ClientID = reader.GetString("ClientID") },
                "SELECT SpID, ClientID FROM GwSp WHERE (@p0 = '' OR SpID = @p0) AND (@p1 = '' OR ClientID = @p1)"
                + " AND (@p2 = '' OR SpName LIKE CONCAT('%', @p2, '%')) ORDER BY SpID", spID ?? "", clientID ?? "", spName ?? "");
        }
    }
}
