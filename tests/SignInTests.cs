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

        [Theory]
        [InlineData("admin", "wrong")]
        [InlineData("", "")]
        public void WrongPasswordStaysOnPassWithMessage(string userName, string passWord)
        {
            var client = Site.Client();
            var response = Site.Post(client, "Pass.aspx", "UserName", userName, "PassWord", passWord);
            Assert.Equal(HttpStatusCode.OK, response.StatusCode);
            Assert.Contains("用户名或密码错误", response.Body());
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
                        Assert.StartsWith("/Error.aspx", response.Headers.Location.OriginalString);
                        break;
                }
            }
        }

        [Fact]
        public void WelcomeAndTableSpaceListTheSchemasMariaDbReports()
        {
            var client = Site.SignIn();
            string welcome = Site.Get(client, "Welcome.aspx");
            string tableSpace = Site.Get(client, "TableSpace.aspx");
            using var connection = new MySqlConnection("Server=127.0.0.1;Database=smsgw;User ID=smsgw;Password=smsgw");
            connection.Open();
            using var command = new MySqlCommand("SELECT TABLE_SCHEMA, SUM(DATA_LENGTH + INDEX_LENGTH), SUM(DATA_LENGTH + INDEX_LENGTH + DATA_FREE) FROM information_schema.TABLES GROUP BY TABLE_SCHEMA", connection);
            using var reader = command.ExecuteReader();
            int rows = 0;
            while (reader.Read())
            {
                rows++;
                decimal used = reader.GetDecimal(1), total = reader.GetDecimal(2);
                string name = reader.GetString(0);
                string usedMb = Math.Round(used / 1048576, 2).ToString("0.00");
                decimal pct = total == 0 ? 0 : Math.Round(used * 100 / total, 2);
                Assert.Contains(string.Format("<tr><td>{0}</td><td>{1}MB</td><td>{2}MB</td>", name, Math.Round(total / 1048576), usedMb), welcome);
                Assert.Contains(string.Format("<td>{0}</td><td>{1}MB</td><td>{2}MB</td>", name, Math.Round(total / 1048576), usedMb), tableSpace);
                Assert.Contains(string.Format("label {0}\">{1}%", pct >= 90 ? "label-warning" : "label-primary", total == 0 ? "0" : pct.ToString("0.00")), welcome);
            }
            Assert.True(rows > 0);
        }
    }
}
