/*
 * Runs one grouped SQL query that sums the counters for each calendar day and each chosen split
 * column. It then folds those daily rows in C# into the periods named by the statisType pattern,
 * because the title that FormatTitle makes is part of the folding key. Filters and channel ids
 * become positional parameters numbered from the running argument count, so the order of the
 * appends has to match the order of args. FormatTitle and Starts keep no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Common;
using Model;

namespace Dao
{
    /// <summary>The statistics report, from the counters that the gateway writes into GwStatis.</summary>
    public class GwStatisDao : DaoBase
    {
        /// <summary>
        /// These are the counter columns summed in SQL; the fold below adds the same seven fields
        /// by name, so both lists have to change together.
        /// </summary>
        private static readonly string[] Counters = { "CntTOTAL", "CntAPFAILED", "CntREJECTED", "CntSUBMITED", "CntDELIVRD", "CntOPFAILED", "CntUnknown" };

        /// <summary>
        /// The counters from beginTime up to, not including, endTime, summed for each period of
        /// statisType and for each access point, channel, account and client that options split by.
        /// An empty filter matches all; opids are the channels to count.
        /// </summary>
        public List<GwStatisItem> Query(DateTime beginTime, DateTime endTime, string clientID, string spID, string apID, string[] opids, string statisType, StatisOption options)
        {
            // The two times are @p0 and @p1; each later parameter takes its number from args.Count
            // at the moment it is added.
            List<object> args = new List<object> { beginTime, endTime };
            StringBuilder where = new StringBuilder("StatTime >= @p0 AND StatTime < @p1");
            AddFilter(where, args, "ClientID", clientID);
            AddFilter(where, args, "SpID", spID);
            AddFilter(where, args, "APID", apID);
            // With no opids the WHERE gets 1 = 0 and the report comes back empty, since an empty
            // IN list is not valid SQL.
            List<string> names = new List<string>();
            foreach (string opid in opids)
            {
                // Each opid takes the next free number; for example, with only clientID set and
                // two opids, args already holds the two times and the client, so the opids become
                // @p3 and @p4.
                names.Add("@p" + args.Count);
                args.Add(opid);
            }
            where.Append(names.Count == 0 ? " AND 1 = 0" : " AND OPID IN (" + string.Join(", ", names) + ")");

            // Each split column carries a leading comma and is reused in SELECT, GROUP BY and
            // ORDER BY, so the three stay aligned; ByDate adds nothing because every row is
            // already grouped by day.
            StringBuilder group = new StringBuilder();
            group.Append((options & StatisOption.ByAP) == StatisOption.ByAP ? ", APID" : "");
            group.Append((options & StatisOption.ByOP) == StatisOption.ByOP ? ", OPID" : "");
            group.Append((options & StatisOption.BySP) == StatisOption.BySP ? ", SpID" : "");
            group.Append((options & StatisOption.ByClient) == StatisOption.ByClient ? ", ClientID" : "");
            StringBuilder sums = new StringBuilder();
            foreach (string counter in Counters)
            {
                // Each sum keeps its counter's own column name, so the fold reads it back by that
                // name.
                sums.AppendFormat(", SUM({0}) AS {0}", counter);
            }
            // SQL groups by day only; weekly, monthly or yearly periods are merged in the loop
            // below.
            DataTable table = Query("SELECT DATE(StatTime) AS StatDate" + group + sums + " FROM GwStatis WHERE " + where
                + " GROUP BY StatDate" + group + " ORDER BY StatDate" + group, args.ToArray());

            // Days of one period fold into one row for each split.
            List<GwStatisItem> items = new List<GwStatisItem>();
            // byKey finds the running sum for a period and split, and items keeps first-seen
            // order, which follows the SQL ORDER BY.
            Dictionary<string, GwStatisItem> byKey = new Dictionary<string, GwStatisItem>();
            foreach (DataRow row in table.Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                // A split column that options left out is missing from the result, so it defaults
                // to 0 or null and adds the same part to every key.
                GwStatisItem item = new GwStatisItem
                {
                    Title = FormatTitle(Convert.ToDateTime(row["StatDate"]), statisType),
                    APID = table.Columns.Contains("APID") ? reader.GetInt("APID") : 0,
                    OPID = table.Columns.Contains("OPID") ? reader.GetInt("OPID") : 0,
                    SpID = table.Columns.Contains("SpID") ? reader.GetString("SpID") : null,
                    ClientID = table.Columns.Contains("ClientID") ? reader.GetString("ClientID") : null
                };
                // Newlines separate the key parts; with pattern YYYY-MM, for example, every day of
                // one month gets the same title, so rows with the same splits share a key and sum
                // into one item.
                string key = string.Join("\n", item.Title, item.APID, item.OPID, item.SpID, item.ClientID);
                GwStatisItem sum;
                // The first row of a key becomes its sum, and its counters start at zero before
                // the additions below.
                if (!byKey.TryGetValue(key, out sum))
                {
                    sum = item;
                    byKey.Add(key, sum);
                    items.Add(sum);
                }
                // MySQL returns SUM as a decimal, which GetInt converts (a NULL sum reads as 0); a
                // sum beyond int range makes Convert throw.
                sum.CntTOTAL += reader.GetInt("CntTOTAL");
                sum.CntAPFAILED += reader.GetInt("CntAPFAILED");
                sum.CntREJECTED += reader.GetInt("CntREJECTED");
                sum.CntSUBMITED += reader.GetInt("CntSUBMITED");
                sum.CntDELIVRD += reader.GetInt("CntDELIVRD");
                sum.CntOPFAILED += reader.GetInt("CntOPFAILED");
                sum.CntUnknown += reader.GetInt("CntUnknown");
            }
            return items;
        }

        private static void AddFilter(StringBuilder where, List<object> args, string column, string value)
        {
            // A null or empty value adds no condition and uses no parameter number.
            if (!string.IsNullOrEmpty(value))
            {
                where.AppendFormat(" AND {0} = @p{1}", column, args.Count);
                args.Add(value);
            }
        }

        /// <summary>
        /// Writes the date as Oracle's TO_CHAR does with the pattern: YYYY, MM, DD, and WW the week
        /// of the year in which 1 to 7 January is week 01; text in double quotes stays as it is.
        /// </summary>
        private static string FormatTitle(DateTime date, string pattern)
        {
            StringBuilder sb = new StringBuilder();
            int i = 0;
            while (i < pattern.Length)
            {
                if (pattern[i] == '"')
                {
                    // An unclosed quote runs to the end of the pattern; for example, YYYY"wk gives
                    // the four-digit year followed by wk.
                    int close = pattern.IndexOf('"', i + 1);
                    close = close < 0 ? pattern.Length : close;
                    sb.Append(pattern, i + 1, close - i - 1);
                    i = close + 1;
                }
                else if (Starts(pattern, i, "YYYY"))
                {
                    // Starts ignores case, so yyyy matches as well.
                    sb.Append(date.Year.ToString("0000"));
                    i += 4;
                }
                else if (Starts(pattern, i, "MM") || Starts(pattern, i, "DD") || Starts(pattern, i, "WW"))
                {
                    // The matched letter is upper-cased, so lower-case mm, dd and ww take the same
                    // branch.
                    char c = char.ToUpperInvariant(pattern[i]);
                    // Week is (day of year - 1) / 7 + 1, so days 1 to 7 are week 01; day 15, for
                    // example, gives 14 / 7 + 1 = 3, written 03.
                    sb.Append((c == 'M' ? date.Month : c == 'D' ? date.Day : (date.DayOfYear - 1) / 7 + 1).ToString("00"));
                    i += 2;
                }
                else
                {
                    // Any other character is copied as it is, including a lone M, D or W and a run
                    // of fewer than four Ys.
                    sb.Append(pattern[i++]);
                }
            }
            return sb.ToString();
        }

        private static bool Starts(string pattern, int index, string element)
        {
            // Compares up to element.Length characters from index, ignoring case; near the end of
            // the pattern fewer characters remain, so a partial element never matches.
            return string.Compare(pattern, index, element, 0, element.Length, StringComparison.OrdinalIgnoreCase) == 0;
        }
    }
}
