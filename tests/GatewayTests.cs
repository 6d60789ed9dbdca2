/*
 * Drives the gateway configuration pages and their JSON handler over HTTP, against rows each test
 * writes straight into the database. Most tests reset the access point, channel, channel group,
 * black pool and diverter tables with PutChannelsAndGroup. They then fetch a page through Site and
 * search its HTML for exact fragments, so markup, spacing and option order all matter. Group find,
 * edit and delete go through GwBaseHandler.ashx and are checked both by its JSON answer and by
 * reading the table back.
 */
using Xunit;

namespace ConsoleTests
{
    public class GatewayTests
    {
        /// <summary>
        /// The DELETEs run first so every call leaves the same rows whatever earlier tests stored:
        /// access point 101 with both thresholds set, channels 11 and 12, group 7 weighting them 3
        /// and 5, one black pool and one diverter.
        /// </summary>
        private static void PutChannelsAndGroup()
        {
            Site.Sql("DELETE FROM GwAp; DELETE FROM GwOp; DELETE FROM GwOpGroup; DELETE FROM GwBlackPool; DELETE FROM GwDiverter;"
                + " INSERT INTO GwAp VALUES (101, 'Main', 7890, '1069', '{\"apInThreshold\":100,\"apPendingThreshold\":500}');"
                + " INSERT INTO GwOp VALUES (11, '移动'), (12, '联通');"
                + " INSERT INTO GwOpGroup (GroupID, GroupName, GroupData) VALUES (7, '组一', '[{\"opid\":11,\"weight\":3,\"Minprice\":-1},{\"opid\":12,\"weight\":5,\"Minprice\":0}]');"
                + " INSERT INTO GwBlackPool VALUES (1, '全局黑名单'); INSERT INTO GwDiverter VALUES (4, '分流一')");
        }

        [Fact]
        public void GwApListsAccessPointsUnderItsHeader()
        {
            PutChannelsAndGroup();
            string page = Site.Get(Site.SignIn(), "GwAp.aspx");
            // Matches rather than Contains lets any whitespace sit between the header cells while
            // still fixing their order.
            Assert.Matches(@"<th>ID</th>\s*<th>名称</th>\s*<th>端口</th>\s*<th>接入码</th>\s*<th>告警规则</th>\s*<th>编辑</th>", page);
            Assert.Contains("<tr ><td>101</td><td>Main</td><td>7890</td><td>1069</td>", page);
            Assert.Contains("data-id=\"101\" class=\"action-modal-edit", page);
        }

        /// <summary>
        /// Null or both thresholds at zero must give the disabled label, one threshold writes only
        /// the inflow clause and both write both; the absent text proves the other wording was not
        /// written as well.
        /// </summary>
        [Theory]
        [InlineData(null, "未启用告警", "label")]
        [InlineData("{\"apInThreshold\":0,\"apPendingThreshold\":0}", "未启用告警", "label")]
        [InlineData("{\"apInThreshold\":100}", "<div class=\"text-muted\">当入口流量小于 <span class='label label-success'>100条/5分钟</span> 时告警；</div>", "阻塞")]
        [InlineData("{\"apInThreshold\":100,\"apPendingThreshold\":500}", "时告警；当入口流量阻塞大于<span class='label label-success'>500条</span> 时告警</div>", "未启用")]
        public void GwApWritesTheAlarmRuleOfEachThreshold(string alarmData, string expected, string absent)
        {
            // Passing alarmData as @p0 stores SQL NULL for the null case instead of any text.
            Site.Sql("DELETE FROM GwAp; INSERT INTO GwAp VALUES (101, 'Main', 7890, '1069', @p0)", alarmData);
            // The lazy .*? stops at the first closing div, so only the first text-muted cell on
            // the page is checked.
            string cell = System.Text.RegularExpressions.Regex.Match(Site.Get(Site.SignIn(), "GwAp.aspx"), "<div class=\"text-muted\">.*?</div>").Value;
            Assert.Contains(expected, cell);
            Assert.DoesNotContain(absent, cell);
        }

        [Fact]
        public void PickersListTheAccessPointsChannelsAndPools()
        {
            PutChannelsAndGroup();
            var client = Site.SignIn();
            // Each picker is a placeholder option followed by one option per row, ending at the
            // select's close, so an extra row would fail the match.
            Assert.Contains("<option value=\"\">请选择网关</option><option value=\"101\">Main-101</option></select>", Site.Get(client, "GwOp.aspx"));
            Assert.Contains("<option value=\"\">请选择通道</option><option value=\"11\">移动</option><option value=\"12\">联通</option></select>", Site.Get(client, "GwOpStop.aspx"));
            Assert.Contains("<option value=\"\">请选择黑名单池</option><option value=\"1\">全局黑名单</option></select>", Site.Get(client, "GwBlackPool.aspx"));
            Site.Sql("INSERT INTO GwBlackPool VALUES (2, '<VIP>黑名单')");
            Assert.Contains("<option value=\"2\">&lt;VIP&gt;黑名单</option></select>", Site.Get(client, "GwBlackPool.aspx"));
        }

        [Fact]
        public void GwSpShowsChannelAndGroupOptionsAndItsLists()
        {
            PutChannelsAndGroup();
            string page = Site.Get(Site.SignIn(), "GwSp.aspx");
            Assert.Contains("<option value=\"0\" >设置为空</option><option value=\"11\">11-移动</option><option value=\"12\">12-联通</option>", page);
            Assert.Contains("<option value=\"0\" >设置为空</option><option value=\"7\">7-组一</option>", page);
            Assert.Contains("var apiDomain =\"127.0.0.1\";", page);
            // apList is matched only up to AccessCode, leaving any later fields of the row
            // unchecked.
            Assert.Contains("var apList =[{\"ApID\":101,\"ApName\":\"Main\",\"ApPort\":7890,\"AccessCode\":\"1069\"", page);
            Assert.Contains("var opList =[{\"OpID\":11,\"OpName\":\"移动\"},{\"OpID\":12,\"OpName\":\"联通\"}];", page);
            Assert.Contains("var diverterList =[{\"DiverterID\":4,\"DiverterName\":\"分流一\"}];", page);
        }

        [Fact]
        public void EmptyListsShowTheirPlaceholders()
        {
            Site.Sql("DELETE FROM GwAp; DELETE FROM GwOp; DELETE FROM GwOpGroup; DELETE FROM GwBlackPool; DELETE FROM GwDiverter");
            var client = Site.SignIn();
            Assert.Contains("<tr><td colspan=\"8\" style=\"padding-left:5px;\">暂无信息</td></tr>", Site.Get(client, "GwAp.aspx"));
            Assert.Contains("<option value=\"\">暂无网关信息</option></select>", Site.Get(client, "GwOp.aspx"));
            Assert.Contains("<option value=\"\">暂无通道</option></select>", Site.Get(client, "GwOpStop.aspx"));
            Assert.Contains("<option value=\"\">暂无黑名单池</option></select>", Site.Get(client, "GwBlackPool.aspx"));
            Assert.Contains("<tr><td colspan=\"4\">暂时无数据</td></tr>", Site.Get(client, "GwOpGroup.aspx"));
            string sp = Site.Get(client, "GwSp.aspx");
            Assert.Contains("<option value=''>无通道信息</option>", sp);
            Assert.Contains("<option value=''>无通道组信息</option>", sp);
        }

        [Fact]
        public void GwOpGroupListsGroupsAndItsHandlerFindsAndDeletesThem()
        {
            PutChannelsAndGroup();
            var client = Site.Client();
            string page = Site.Get(client, "GwOpGroup.aspx");
            // Channels render in their stored order as weight then ID-name; the Minprice values do
            // not appear in the list.
            Assert.Contains("<td>组一</td><td><p>  权重 = <span class=\"label label-success\">3</span> <span class=\"label label-primary\">11-移动</span> </p>"
                + "<p>  权重 = <span class=\"label label-success\">5</span> <span class=\"label label-primary\">12-联通</span> </p></td>", page);
            Assert.Contains("class=\"action-delete btn btn-xs btn-default\" data-id=\"7\"", page);

            // FindOpGroup returns the row with GroupData as an escaped JSON string and, as
            // opgroupData, the same array parsed.
            Assert.Equal("{\"success\":true,\"data\":{\"groupID\":7,\"groupData\":{\"GroupID\":7,\"GroupName\":\"组一\",\"GroupData\":\"[{\\\"opid\\\":11,\\\"weight\\\":3,\\\"Minprice\\\":-1},{\\\"opid\\\":12,\\\"weight\\\":5,\\\"Minprice\\\":0}]\"},"
                + "\"opgroupData\":[{\"opid\":11,\"weight\":3,\"Minprice\":-1},{\"opid\":12,\"weight\":5,\"Minprice\":0}]}}",
                Site.Get(client, "GwBaseHandler.ashx?action=FindOpGroup&groupID=7"));
            // The delete is proved three ways: the message, the count falling to 0 (COUNT arrives
            // as a long, hence 0L) and the list losing the name.
            Assert.Equal("{\"success\":true,\"message\":\"删除成功\"}", Site.Post(client, "GwBaseHandler.ashx", "action", "DeleteOpGroup", "groupID", "7").Body());
            Assert.Equal(0L, Site.Sql("SELECT COUNT(*) FROM GwOpGroup"));
            Assert.DoesNotContain("组一", Site.Get(client, "GwOpGroup.aspx"));
        }

        [Fact]
        public void GwBaseHandlerSavesAGroupsNameAndRowsInTheirOrder()
        {
            PutChannelsAndGroup();
            var client = Site.Client();
            // opid, weight and Minprice repeat once per channel; Site.Post keeps the pairs in
            // order, so the handler gets channel 12 before 11, and the stored array must keep that
            // order.
            Assert.Equal("{\"success\":true,\"message\":\"保存成功\"}", Site.Post(client, "GwBaseHandler.ashx", "action", "EditOpGroup", "groupID", "7", "GroupName", "组二",
                "opid", "12", "weight", "4", "Minprice", "0", "opid", "11", "weight", "6", "Minprice", "-1").Body());
            Assert.Equal("[{\"opid\":12,\"weight\":4,\"Minprice\":0},{\"opid\":11,\"weight\":6,\"Minprice\":-1}]", Site.Sql("SELECT GroupData FROM GwOpGroup WHERE GroupID = 7"));
            Assert.Contains("<td>组二</td><td><p>  权重 = <span class=\"label label-success\">4</span> <span class=\"label label-primary\">12-联通</span> </p>"
                + "<p>  权重 = <span class=\"label label-success\">6</span> <span class=\"label label-primary\">11-移动</span> </p></td>", Site.Get(client, "GwOpGroup.aspx"));
        }

        [Fact]
        public void GwBaseHandlerAnswersFailureForAGroupThatDoesNotExist()
        {
            // Group 99 never exists here: all three actions give the same failure message, and the
            // count staying 0 shows the edit did not insert a row.
            Site.Sql("DELETE FROM GwOpGroup");
            var client = Site.Client();
            Assert.Equal("{\"success\":false,\"message\":\"通道组不存在\"}", Site.Get(client, "GwBaseHandler.ashx?action=FindOpGroup&groupID=99"));
            Assert.Equal("{\"success\":false,\"message\":\"通道组不存在\"}", Site.Post(client, "GwBaseHandler.ashx", "action", "DeleteOpGroup", "groupID", "99").Body());
            Assert.Equal("{\"success\":false,\"message\":\"通道组不存在\"}", Site.Post(client, "GwBaseHandler.ashx", "action", "EditOpGroup", "groupID", "99", "GroupName", "组二", "opid", "11", "weight", "1", "Minprice", "0").Body());
            Assert.Equal(0L, Site.Sql("SELECT COUNT(*) FROM GwOpGroup"));
        }
    }
}
