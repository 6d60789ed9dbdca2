/*
 * Checks signed-in pages of the running site through the Site helper: each test signs in, fetches
 * a page and matches fragments of its HTML, with one test first reseeding the GwSetting table
 * through Site.Sql.
 */
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

namespace ConsoleTests
{
    public class SystemTests
    {
        [Fact]
        public void SysUserShowsEveryMenuAsATreeAndTheCallersAddress()
        {
            string page = Site.Get(Site.SignIn(), "SysUser.aspx");
            // Collects every MenuID checkbox value in page order, so child menus must directly
            // follow their parent, as 3022 follows 302.
            var values = Regex.Matches(page, "name=\"MenuID\" value=\"(\\d+)\"").Select(m => m.Groups[1].Value);
            Assert.Equal("1 101 1011 1012 1014 102 104 107 2 201 202 3 301 302 3022 4 401 403 5 502", string.Join(" ", values));
            // Each SysMenu row must appear exactly once.
            Assert.Equal(Site.Sql("SELECT COUNT(*) FROM SysMenu"), (long)values.Count());
            // The 60px spacer and data-prentId='302' show a third-level menu indented under its
            // parent.
            Assert.Matches("<span style=\"width:60px;display:inline-block;\"></span>3022.</span>\\s+<input  type=\"checkbox\" id=\"MenuID\"  data-prentId='302' name=\"MenuID\" value=\"3022\" /><span  style='padding:5px;'>计费日志 </span>", page);
            Assert.Contains("<span  style='padding:5px; color:#666666'>GwSpChargeLog.aspx</span>", page);
            Assert.Contains("您的地址：127.0.0.1", page);
        }

        [Fact]
        public void SettingShowsTheSettingStoredLast()
        {
            // The newer row is inserted first, so showing 200 proves selection by UpdateTime, not
            // insertion order.
            Site.Sql("DELETE FROM GwSetting; INSERT INTO GwSetting (SettingData, UpdateTime) VALUES ('{\"speed\":200}', '2026-12-10 10:00:00'), ('{\"speed\":100}', '2026-12-01 10:00:00')");
            string page = Site.Get(Site.SignIn(), "Setting.aspx");
            Assert.Contains("<tr><th>设置内容</th><td>{&quot;speed&quot;:200}</td></tr>", page);
            Assert.Contains("<tr><th>更新时间</th><td>2026-12-10 10:00:00</td></tr>", page);
        }

        [Theory]
        [InlineData("AlarmLog.aspx", "告警日志")]
        [InlineData("VersionHistory.aspx", "版本历史")]
        [InlineData("GwDm.aspx", "状态报告")]
        [InlineData("GwTransfer.aspx", "转发")]
        [InlineData("GwClient.aspx", "客户")]
        public void PlainPagesOpenFromTheMastersLinks(string page, string title)
        {
            var client = Site.SignIn();
            // The page must be linked from Welcome.aspx before being opened with the same client.
            Assert.Contains("<li><a href=\"" + page + "\">", Site.Get(client, "Welcome.aspx"));
            Assert.Contains("<title>" + title + "</title>", Site.Get(client, page));
        }
    }
}
