/*
 * Checks the statistics report and several date query forms. xUnit builds a new instance per test,
 * so the constructor rebuilds the source tables before each one with five counter rows over two
 * months. Report loads the form to lift its __VIEWSTATE, posts it back over a fixed range with at
 * most one filter or dimension option, and cuts the result table from the page. Tests compare its
 * rows with sums worked by hand from those five rows. Form-default tests compute their expected
 * dates from the test machine's clock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using Xunit;

namespace ConsoleTests
{
    public class StatisticsTests
    {
        public StatisticsTests()
        {
            // The last row's 1000 would stand out in any sum it entered, which makes its exclusion
            // visible; the fourth row submits nothing, for the rate edge case.
            Site.Sql("DELETE FROM GwStatis; DELETE FROM GwClient; DELETE FROM GwSp; DELETE FROM GwAp; DELETE FROM GwOp;"
                + " INSERT INTO GwAp (ApID, ApName, ApPort) VALUES (101, 'Main', 7890);"
                + " INSERT INTO GwOp VALUES (11, '移动'), (12, '联通');"
                + " INSERT INTO GwClient (ClientID, ClientName) VALUES ('C1', '客户一'), ('C2', '客户二');"
                + " INSERT INTO GwSp (SpID, ClientID) VALUES ('S1', 'C1'), ('S2', 'C2');"
                // time, AP, channel, account, client, then total, AP failed, rejected, submitted, delivered, OP failed, unknown
                + " INSERT INTO GwStatis VALUES"
                + " ('2026-01-07 08:00:00', 101, 11, 'S1', 'C1', 10, 1, 1, 8, 6, 1, 1),"
                + " ('2026-01-07 20:00:00', 101, 12, 'S2', 'C2', 20, 2, 2, 16, 12, 2, 2),"
                + " ('2026-01-08 09:00:00', 101, 11, 'S1', 'C1', 30, 0, 0, 30, 30, 0, 0),"
                + " ('2026-02-02 09:00:00', 101, 12, 'S1', 'C1', 4, 0, 0, 0, 0, 0, 0),"
                + " ('2026-02-10 00:00:00', 101, 11, 'S1', 'C1', 1000, 0, 0, 0, 0, 0, 0)");
        }

        /// <summary>Submits the GwStatis form from 2026-01-01 up to 2026-02-10 with the one field given.</summary>
        private static string Report(HttpClient client, string statisType, string field = null, string value = null)
        {
            // The form is fetched first and its view state posted back; group 1 captures the value
            // between the quotes.
            string viewState = Regex.Match(Site.Get(client, "GwStatis.aspx"), "id=\"__VIEWSTATE\" value=\"([^\"]*)\"").Groups[1].Value;
            var form = new List<string> { "__VIEWSTATE", viewState, "StatisType", statisType, "begintime", "2026-01-01", "endtime", "2026-02-10" };
            foreach (string filter in new[] { "clientid", "apid", "opid", "spid" })
            {
                // All four filters are always posted, blank unless one is the chosen field.
                form.AddRange(new[] { filter, filter == field ? value : "" });
            }
            // StatisOption is sent only when asked for, leaving every dimension unchecked
            // otherwise.
            form.AddRange(field == "StatisOption" ? new[] { field, value } : new string[0]);
            string page = Site.Post(client, "GwStatis.aspx", form.ToArray()).Body();
            // Singleline lets . cross line breaks; an empty string comes back when no result table
            // was written.
            return Regex.Match(page, "<tr class=\"header\">.*?</table>", RegexOptions.Singleline).Value;
        }

        private const string Daily = "YYYY\"年\"MM\"月\"DD\"日\"";

        [Fact]
        public void GwStatisFirstLoadShowsItsFormWithDefaults()
        {
            string page = Site.Get(Site.SignIn(), "GwStatis.aspx");
            Assert.Contains("name=\"begintime\" value=\"" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd") + "\"", page);
            Assert.Contains("name=\"endtime\" value=\"" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "\"", page);
            // First load ticks no dimension and, as checked below, writes no result table.
            Assert.DoesNotContain("checked", page);
            Assert.Contains("<option value=\"C1\" >C1-客户一</option><option value=\"C2\" >C2-客户二</option>", page);
            Assert.Contains("<option value=\"101\" >101-Main</option>", page);
            Assert.Contains("<option value=\"11\" >11-移动</option><option value=\"12\" >12-联通</option>", page);
            Assert.Contains("<option value=\"S1\" >C1-S1</option><option value=\"S2\" >C2-S2</option>", page);
            Assert.DoesNotContain("<tr class=\"header\">", page);
        }

        // Each period sums its counters; the row at endtime is left out.
        [Theory]
        [InlineData(Daily, "2026年01月07日:30:3:3:24:18:3:3:75:87.5|2026年01月08日:30:0:0:30:30:0:0:100:100|2026年02月02日:4:0:0:0:0:0:0:0:100")]
        [InlineData("YYYY\"年\"MM\"月\"", "2026年01月:60:3:3:54:48:3:3:88.89:94.44|2026年02月:4:0:0:0:0:0:0:0:100")]
        [InlineData("YYYY\"年第\"WW\"周\"", "2026年第01周:30:3:3:24:18:3:3:75:87.5|2026年第02周:30:0:0:30:30:0:0:100:100|2026年第05周:4:0:0:0:0:0:0:0:100")]
        public void GwStatisSumsEachPeriodWithItsTitle(string statisType, string expected)
        {
            string table = Report(Site.SignIn(), statisType);
            // Each row becomes its cells joined by ':' with percent signs dropped, rows joined by
            // '|'. In the daily case the first day's rows of 10 and 20 add to 30, 3, 3, 24
            // submitted, 18 delivered, 3, 3; the rates are 18/24 = 75 and (18 + 3 unknown)/24 =
            // 87.5.
            string rows = string.Join("|", Regex.Matches(table, "<tr class=\"row-\\d\">(.*?)</tr>").Select(m => Regex.Replace(m.Groups[1].Value.Replace("%", ""), "</td><td>", ":").Replace("<td>", "").Replace("</td>", "")));
            Assert.Equal(expected, rows);
        }

        [Theory]
        [InlineData("1", "接入点", "<td>2026年01月07日</td><td>101-Main</td><td>30</td>")]
        [InlineData("2", "通道", "<td>2026年01月07日</td><td>11-移动</td><td>10</td>")]
        [InlineData("4", "账户", "<td>2026年01月07日</td><td>S2</td><td>20</td>")]
        [InlineData("8", "客户", "<td>2026年01月07日</td><td>C2-客户二</td><td>20</td>")]
        public void GwStatisSplitsRowsAndAddsAColumnForEachCheckedDimension(string option, string header, string row)
        {
            // Options 1, 2, 4 and 8 each split the day by one dimension and add its column after
            // the time. With one access point the first day stays at 30; split by channel, 11 gets
            // 10; by account or client, the 20-message row stands alone.
            string table = Report(Site.SignIn(), Daily, "StatisOption", option);
            Assert.Contains("<th nowrap=\"nowrap\">时间</th><th nowrap=\"nowrap\">" + header + "</th><th nowrap=\"nowrap\">AP总量</th>", table);
            Assert.Contains(row, table);
        }

        [Theory]
        [InlineData("clientid", "C2")]
        [InlineData("spid", "S2")]
        [InlineData("opid", "12")]
        public void GwStatisCountsOnlyTheFilteredRows(string field, string value)
        {
            // Each filter matches only the 20-message row of the first day; the second day held
            // only C1, S1 and channel 11, so it drops out.
            string table = Report(Site.SignIn(), Daily, field, value);
            Assert.Contains("<td>2026年01月07日</td><td>20</td>", table);
            Assert.DoesNotContain("2026年01月08日", table);
        }

        [Fact]
        public void GwStatisKeepsToTheChannelsOfARightWithTargetIds()
        {
            // A user given right 502 with the target list '12'.
            Site.Sql("INSERT IGNORE INTO SysUser (UserName, PassWord) VALUES ('channel12', MD5('channel12'));"
                + " REPLACE INTO SysUserRight SELECT UserID, 502, '12' FROM SysUser WHERE UserName = 'channel12'");
            var client = Site.SignIn("channel12", "channel12");
            string page = Site.Get(client, "GwStatis.aspx");
            Assert.Matches("<option value=\"\">所有通道信息</option><option value=\"12\" >12-联通</option>\\s*</select>", page);
            string table = Report(client, Daily);
            // With no filter the report already counts only channel 12, leaving 20 on the first
            // day.
            Assert.Contains("<td>2026年01月07日</td><td>20</td>", table);
            Assert.DoesNotContain("2026年01月08日", table);
            // Asking for channel 11 outright still returns nothing for that day.
            Assert.DoesNotContain("2026年01月07日", Report(client, Daily, "opid", "11"));
        }

        [Fact]
        public void GwStatisRatesAreZeroAndFullWhenNothingWasSubmitted()
        {
            string table = Report(Site.SignIn(), Daily);
            // With 0 submitted the first rate is written as 0% and the second as 100%, not a
            // division by zero.
            Assert.Contains("<td>2026年02月02日</td><td>4</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0</td><td>0%</td><td>100%</td>", table);
        }

        [Fact]
        public void StatisticsQueryFormsShowTheirPickersAndDefaults()
        {
            Site.Sql("INSERT INTO GwClient (ClientID, ClientName) VALUES ('C3', '<VIP>客户'); UPDATE GwAp SET ApName = 'Main<1>'");
            var client = Site.SignIn();
            string v3 = Site.Get(client, "GwStatisV3.aspx");
            Assert.Contains("<option value=\"C1\" >C1-客户一</option>", v3);
            Assert.Contains("<option value=\"C3\" >C3-&lt;VIP&gt;客户</option>", v3);
            Assert.Contains("<option value=\"101\" >101-Main&lt;1&gt;</option>", v3);
            Assert.Contains("<option value=\"12\" >12-联通</option>", v3);
            Assert.Contains("<option value=\"S2\" >C2-S2</option>", v3);
            Assert.Contains("name=\"StartTime\" value=\"" + DateTime.Now.AddDays(-7).ToString("yyyy-MM-dd") + "\"", v3);
            Assert.Contains("name=\"EndTime\" value=\"" + DateTime.Now.AddDays(1).ToString("yyyy-MM-dd") + "\"", v3);
            string refund = Site.Get(client, "GwStatisRefund.aspx");
            DateTime first = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
            Assert.Contains("<option value=\"S1\" >C1-S1</option><option value=\"S2\" >C2-S2</option>", refund);
            Assert.Contains("name=\"StartTime\" value=\"" + first.ToString("yyyy-MM-dd") + "\"", refund);
            // The refund form defaults to the first and last day of the current month; adding a
            // month then taking a day gives the last day.
            Assert.Contains("name=\"EndTime\" value=\"" + first.AddMonths(1).AddDays(-1).ToString("yyyy-MM-dd") + "\"", refund);
        }

        [Fact]
        public void DateFormsShowTheirDefaultsOrTheQueryStringValues()
        {
            var client = Site.SignIn();
            string charge = Site.Get(client, "GwSpChargeLog.aspx");
            // The charge log defaults to yesterday through today, and an sDate in the query string
            // replaces the start.
            Assert.Contains("name=\"sDate\" value=\"" + DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd") + "\"", charge);
            Assert.Contains("name=\"eDate\" value=\"" + DateTime.Now.ToString("yyyy-MM-dd") + "\"", charge);
            Assert.Contains("name=\"sDate\" value=\"2026-01-01\"", Site.Get(client, "GwSpChargeLog.aspx?sDate=2026-01-01"));
            foreach (string page in new[] { "GwRm.aspx", "_GwSm.aspx" })
            {
                string form = Site.Get(client, page);
                Assert.Contains("name=\"QueryDate\" value=\"" + DateTime.Today.ToString("yyyy-MM-dd") + "\"", form);
                // BeginTime depends on when the page was built, so only its hh:mm:ss shape is
                // matched; EndTime defaults to the end of the day.
                Assert.Matches("name=\"BeginTime\" value=\"\\d\\d:\\d\\d:\\d\\d\"", form);
                Assert.Contains("name=\"EndTime\" value=\"23:59:59\"", form);
                string given = Site.Get(client, page + "?QueryDate=2026-01-02&BeginTime=08:00:00&EndTime=09:30:00");
                Assert.Contains("name=\"QueryDate\" value=\"2026-01-02\"", given);
                Assert.Contains("name=\"BeginTime\" value=\"08:00:00\"", given);
                Assert.Contains("name=\"EndTime\" value=\"09:30:00\"", given);
            }
        }
    }
}
