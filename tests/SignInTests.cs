/*
 * Checks sign-in, the failure action of each page's right check, and the table-space figures shown
 * against what the database reports. A failure case must give the same answer to both of its
 * clients. The table-space test works out its expected rows itself from information_schema and
 * re-reads until two reads agree before comparing them with the pages.
 */
using System;
using System.Collections.Generic;
using System.Net;
using MySqlConnector;
using Xunit;

namespace ConsoleTests
{
    public class SignInTests
    {
        [Fact]
        public void RightPasswordLandsOnWelcome()
        {
            var client = Site.SignIn();
            Assert.Contains("表空间使用情况", Site.Get(client, "Welcome.aspx"));
        }

        /// <summary>
        /// A wrong password and two empty fields must both answer 200 with the error text instead
        /// of redirecting to Welcome.
        /// </summary>
        [Theory]
        [InlineData("admin", "wrong")]
        [InlineData("", "")]
        public void WrongPasswordStaysOnPassWithMessage(string userName, string passWord)
        {
            var client = Site.Client();
            var response = Site.Post(client, "Pass.aspx", "UserName", userName, "PassWord", passWord);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("用户名或密码错误", response.Body());
            // The guarded page still answers 302 afterwards, showing that the failed post did not
            // sign the client in.
            Assert.Equal(HttpStatusCode.Found, Site.Send(client, "GwAp.aspx").StatusCode);
        }

        // Each failure action of CheckRight, on a page that uses it, for a user without the right
        // and for a browser that has not signed in.
        [Theory]
        [InlineData("GwAp.aspx", "Redirect")]
        [InlineData("_GwSm.aspx", "Close")]
        [InlineData("GwStatisV3.aspx", "Alert")]
        [InlineData("GwRm.aspx", "PageView")]
        [InlineData("GwSp.aspx", "Forbidden")]
        [InlineData("Setting.aspx", "ThrowException")]
        public void CheckRightActsAsItsFailureActionSays(string page, string action)
        {
            foreach (var client in new[] { Site.SignInWithoutRights(), Site.Client() })
            {
                var response = Site.Send(client, page);
                string body = response.Body();
                switch (action)
                {
                    case "Redirect":
                        Assert.Equal("/Pass.aspx", response.Headers.Location.OriginalString);
                        break;
                    case "Close":
                        Assert.Contains("window.close();</script>", body);
                        // No form in the body shows that the page stopped after writing its
                        // script.
                        Assert.DoesNotContain("<form", body);
                        break;
                    case "Alert":
                        Assert.Contains("history.go(-1);</script>", body);
                        Assert.DoesNotContain("<form", body);
                        break;
                    case "PageView":
                        Assert.Contains("您没有访问此页面的权限", body);
                        break;
                    case "Forbidden":
                        Assert.Equal(HttpStatusCode.Forbidden, response.StatusCode);
                        break;
                    case "ThrowException":
                        // StartsWith allows whatever the error page adds after its path.
                        Assert.StartsWith("/Error.aspx", response.Headers.Location.OriginalString);
                        break;
                }
            }
        }

        /// <summary>The rows Welcome should show for what MariaDB reports now: name, total and used, and the percentage.</summary>
        private static List<string[]> TableSpaceRows()
        {
            using var connection = new MySqlConnection("Server=127.0.0.1;Database=smsgw;User ID=smsgw;Password=smsgw");
            connection.Open();
            using var command = new MySqlCommand("SELECT TABLE_SCHEMA, SUM(DATA_LENGTH + INDEX_LENGTH), SUM(DATA_LENGTH + INDEX_LENGTH + DATA_FREE) FROM information_schema.TABLES GROUP BY TABLE_SCHEMA", connection);
            using var reader = command.ExecuteReader();
            var rows = new List<string[]>();
            while (reader.Read())
            {
                // Used is data plus index and total adds free space, so pct is the share in use.
                // Example: 9,961,472 used of 10,485,760 total gives 95.00, past 90, so the warning
                // label; total shows 10MB and used 9.50MB.
                decimal used = reader.GetDecimal(1), total = reader.GetDecimal(2);
                // A schema with zero total would divide by zero, so it gets 0, written below as
                // "0" rather than "0.00".
                decimal pct = total == 0 ? 0 : Math.Round(used * 100 / total, 2);
                rows.Add(new[]
                {
                    string.Format("<td>{0}</td><td>{1}MB</td><td>{2}MB</td>", reader.GetString(0), Math.Round(total / 1048576), Math.Round(used / 1048576, 2).ToString("0.00")),
                    string.Format("label {0}\">{1}%", pct >= 90 ? "label-warning" : "label-primary", total == 0 ? "0" : pct.ToString("0.00"))
                });
            }
            return rows;
        }

        [Fact]
        public void WelcomeAndTableSpaceListTheSchemasMariaDbReports()
        {
            var client = Site.SignIn();
            // MariaDB may still be settling the sizes of tables that other tests changed: read until
            // the figures stand still around both pages.
            for (int attempt = 0; ; attempt++)
            {
                var rows = TableSpaceRows();
                string welcome = Site.Get(client, "Welcome.aspx");
                string tableSpace = Site.Get(client, "TableSpace.aspx");
                // A second read taken after both pages loaded must equal the one taken before;
                // otherwise wait 500 ms and retry, asserting anyway once ten retries have passed.
                if (attempt < 10 && string.Join("", TableSpaceRows().ConvertAll(r => r[0] + r[1])) != string.Join("", rows.ConvertAll(r => r[0] + r[1])))
                {
                    System.Threading.Thread.Sleep(500);
                    continue;
                }
                Assert.NotEmpty(rows);
                foreach (var row in rows)
                {
                    // Welcome must put each schema's cells straight before its label span, which
                    // checks the class and percentage too; TableSpace need only contain the cells.
                    Assert.Contains("<tr>" + row[0] + "<td><span class=\"" + row[1], welcome);
                    Assert.Contains(row[0], tableSpace);
                }
                return;
            }
        }
    }
}
