/*
 * Reads, pages, checks and writes content strategies, with Read as the one shared row mapper. The
 * list method runs two queries on the same WHERE text with the same first two parameters, a count
 * and then a page, so the total and the page agree on what matches. The two forms of hasName let a
 * caller test a new name or the name of an edited strategy.
 */
using System.Collections.Generic;
using System.Linq;
using Common;
using Model;

namespace Dao
{
    public class GwStrategyDao : DaoBase
    {
        private static GwStrategy Read(DataRowReader reader)
        {
            return new GwStrategy { StrategyId = reader.GetInt("StrategyId"), StrategyName = reader.GetString("StrategyName"), WordList = reader.GetString("WordList"), PatternList = reader.GetString("PatternList") };
        }

        /// <summary>
        /// One page of the strategies whose name and word list contain the filters given (an empty
        /// filter matches all); count is the number of all that match.
        /// </summary>
        public List<GwStrategy> LoadInfoList(string strategyName, string word, out int count, int pageSize, int pageIndex)
        {
            // Both filters go through LIKE, so a % or _ in them acts as a wildcard; IFNULL lets a
            // strategy with no word list still match an empty word filter.
            const string where = " FROM GwStrategy WHERE StrategyName LIKE CONCAT('%', @p0, '%') AND IFNULL(WordList, '') LIKE CONCAT('%', @p1, '%')";
            // COUNT(*) always yields one row, so Rows[0] exists even when nothing matches.
            count = new DataRowReader(Query("SELECT COUNT(*) AS total" + where, strategyName ?? "", word ?? "").Rows[0]).GetInt("total");
            // OFFSET is (pageIndex - 1) * pageSize, so page 3 with 20 per page skips 40 rows.
            return QueryList(Read, "SELECT StrategyId, StrategyName, WordList, PatternList" + where + " ORDER BY StrategyId LIMIT @p2 OFFSET @p3", strategyName ?? "", word ?? "", pageSize, (pageIndex - 1) * pageSize);
        }

        /// <summary>The strategy with that id, or an empty one when there is none.</summary>
        public GwStrategy getObjById(string strategyId)
        {
            // An id that matches nothing yields a new GwStrategy with StrategyId 0 and null texts,
            // never null.
            return QueryList(Read, "SELECT StrategyId, StrategyName, WordList, PatternList FROM GwStrategy WHERE StrategyId = @p0", strategyId).FirstOrDefault() ?? new GwStrategy();
        }

        public bool delById(string strategyId)
        {
            return Execute("DELETE FROM GwStrategy WHERE StrategyId = @p0", strategyId) > 0;
        }

        public bool hasName(string strategyName)
        {
            return Query("SELECT 1 FROM GwStrategy WHERE StrategyName = @p0", strategyName).Rows.Count > 0;
        }

        /// <summary>Whether a strategy other than ownId holds the name.</summary>
        public bool hasName(string strategyName, string ownId)
        {
            // Leaving out ownId lets an edit keep its own name without that name counting as
            // taken.
            return Query("SELECT 1 FROM GwStrategy WHERE StrategyName = @p0 AND StrategyId <> @p1", strategyName, ownId).Rows.Count > 0;
        }

        public bool InsertInfo(GwStrategy strategy)
        {
            // strategy.StrategyId is not written here; only the three text columns are inserted.
            return Execute("INSERT INTO GwStrategy (StrategyName, WordList, PatternList) VALUES (@p0, @p1, @p2)", strategy.StrategyName, strategy.WordList, strategy.PatternList) > 0;
        }

        public bool UpdateInfo(GwStrategy strategy)
        {
            return Execute("UPDATE GwStrategy SET StrategyName = @p0, WordList = @p1, PatternList = @p2 WHERE StrategyId = @p3", strategy.StrategyName, strategy.WordList, strategy.PatternList, strategy.StrategyId) > 0;
        }
    }
}
