using System.Data;

namespace Dao
{
    public class GwUtilityDao : DaoBase
    {
        /// <summary>
        /// The storage MariaDB reports for each schema: allocated (data, index and free space),
        /// used (data and index) and the used share in percent.
        /// </summary>
        public DataTable GetTableSpaceStatis()
        {
            return Query("SELECT TABLE_SCHEMA AS tablespace_name, ROUND(SUM(DATA_LENGTH + INDEX_LENGTH + DATA_FREE) / 1048576) AS total_mb,"
                + " ROUND(SUM(DATA_LENGTH + INDEX_LENGTH) / 1048576, 2) AS used_mb,"
                + " ROUND(SUM(DATA_LENGTH + INDEX_LENGTH) * 100 / SUM(DATA_LENGTH + INDEX_LENGTH + DATA_FREE), 2) AS used_pct"
                + " FROM information_schema.TABLES GROUP BY TABLE_SCHEMA ORDER BY TABLE_SCHEMA");
        }
    }
}
