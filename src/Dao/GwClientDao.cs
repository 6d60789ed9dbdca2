/*
 * Searches clients by exact ID and phone and by partial name and contact; each filter is bound
 * once, and the SQL compares it with '' to skip it when empty.
 */
using System.Collections.Generic;
using Model;

namespace Dao
{
    public class GwClientDao : DaoBase
    {
        /// <summary>The clients that match every filter given; an empty filter matches all.</summary>
        public List<GwClient> LoadInfoList(string clientID, string clientName, string contact, string phone)
        {
            // Null filters become empty strings, because a NULL parameter would make the '' test
            // unknown and match nothing.
            return QueryList(reader => new GwClient { ClientID = reader.GetString("ClientID"), ClientName = reader.GetString("ClientName") },
                "SELECT ClientID, ClientName FROM GwClient WHERE (@p0 = '' OR ClientID = @p0) AND (@p1 = '' OR ClientName LIKE CONCAT('%', @p1, '%'))"
                + " AND (@p2 = '' OR Contact LIKE CONCAT('%', @p2, '%')) AND (@p3 = '' OR Phone = @p3) ORDER BY ClientID", clientID ?? "", clientName ?? "", contact ?? "", phone ?? "");
        }
    }
}
