/*
 * Checks the content strategy list and its edit page: add, edit, single and selected delete,
 * refusal of a taken name, and the rights check on each action. The constructor resets the table
 * to three strategies before every test, and Strategy reads one back as name|words|patterns so a
 * save is checked in one string. Outcomes are told apart by the exact script the page answers
 * with: an alert, then a jump to the list, a step back or closing the window.
 */
using System;
using Xunit;

namespace ConsoleTests
{
    public class StrategyTests
    {
        /// <summary>
        /// Answers expected on success and on a taken name; success reloads the list, the duplicate
        /// steps back to the form.
        /// </summary>
        private const string Added = "<script type='text/javascript'>alert('添加成功！');location.href='GwStrategy.aspx';</script>";
        private const string Duplicate = "<script type='text/javascript'>alert('该策略名称已经存在！');history.go(-1);</script>";
        private const string Deleted = "<script type='text/javascript'>alert('删除成功！');location.href='GwStrategy.aspx';</script>";

        public StrategyTests()
        {
            // The C# literal holds two backslashes, which the SQL string literal turns into one,
            // so strategy 1 stores the pattern \d{6}.
            Site.Sql("DELETE FROM GwStrategy; INSERT INTO GwStrategy VALUES (1, '广告', '优惠;促销', '\\\\d{6}'), (2, '诈骗', '中奖', ''), (3, '其他', '', '')");
        }

        private static string Strategy(int id)
        {
            // CONCAT_WS keeps empty strings, so an empty pattern list still leaves a trailing '|';
            // a missing row gives null, which Convert.ToString turns into an empty string.
            return Convert.ToString(Site.Sql("SELECT CONCAT_WS('|', StrategyName, WordList, PatternList) FROM GwStrategy WHERE StrategyId = @p0", id));
        }

        [Fact]
        public void AddSavesTheStrategyAndTheListShowsIt()
        {
            var client = Site.SignIn();
            Assert.Contains("name=\"action\" value=\"addDeal\"", Site.Get(client, "GwStrategyUpdate.aspx"));
            Assert.Equal(Added, Site.Post(client, "GwStrategyUpdate.aspx", "action", "addDeal", "StrategyId", "0", "StrategyName", "新策略", "WordList", "a;b", "PatternList", "x+").Body());
            Assert.Equal("a;b|x+", Convert.ToString(Site.Sql("SELECT CONCAT_WS('|', WordList, PatternList) FROM GwStrategy WHERE StrategyName = '新策略'")));
            Assert.Contains("<td>新策略</td><td>a;b</td><td>x+</td>", Site.Get(client, "GwStrategy.aspx"));
        }

        [Fact]
        public void EditFillsTheFormAndSavesKeepingItsOwnName()
        {
            var client = Site.SignIn();
            // action=edit fills the form from the row and switches it to editDeal.
            string form = Site.Get(client, "GwStrategyUpdate.aspx?action=edit&StrategyId=1");
            Assert.Contains("name=\"action\" value=\"editDeal\"", form);
            Assert.Contains("name=\"StrategyId\" value=\"1\"", form);
            Assert.Contains("name=\"StrategyName\" class=\"form-control\" value=\"广告\"", form);
            Assert.Contains(">优惠;促销</textarea>", form);
            Assert.Contains(">\\d{6}</textarea>", form);
            // Saving strategy 1 under its own name must not count as a duplicate.
            Assert.Equal("<script type='text/javascript'>alert('修改成功！');location.href='GwStrategy.aspx';</script>",
                Site.Post(client, "GwStrategyUpdate.aspx", "action", "editDeal", "StrategyId", "1", "StrategyName", "广告", "WordList", "打折", "PatternList", "").Body());
            Assert.Equal("广告|打折|", Strategy(1));
        }

        [Fact]
        public void DeleteAndDeleteSelectedRemoveTheStrategies()
        {
            var client = Site.SignIn();
            string list = Site.Get(client, "GwStrategy.aspx");
            Assert.Contains("<input type=\"checkbox\" name=\"StrategyId\" value=\"2\" />", list);
            Assert.Contains("href=\"GwStrategyUpdate.aspx?action=del&StrategyId=2\"", list);
            // del comes as a GET with the id in the query string; delSelect posts StrategyId once
            // per ticked box and removes each.
            Assert.Equal(Deleted, Site.Send(client, "GwStrategyUpdate.aspx?action=del&StrategyId=2").Body());
            Assert.Equal(2L, Site.Sql("SELECT COUNT(*) FROM GwStrategy"));
            Assert.Equal(Deleted, Site.Post(client, "GwStrategyUpdate.aspx", "action", "delSelect", "StrategyId", "1", "StrategyId", "3").Body());
            Assert.Equal(0L, Site.Sql("SELECT COUNT(*) FROM GwStrategy"));
            Assert.Contains("暂无内容策略配置", Site.Get(client, "GwStrategy.aspx"));
        }

        [Fact]
        public void ANameThatAnotherStrategyHoldsIsRefused()
        {
            var client = Site.SignIn();
            // Adding a taken name leaves the count at 3; renaming strategy 1 to strategy 2's name
            // leaves row 1 unchanged.
            Assert.Equal(Duplicate, Site.Post(client, "GwStrategyUpdate.aspx", "action", "addDeal", "StrategyName", "诈骗", "WordList", "x", "PatternList", "").Body());
            Assert.Equal(3L, Site.Sql("SELECT COUNT(*) FROM GwStrategy"));
            Assert.Equal(Duplicate, Site.Post(client, "GwStrategyUpdate.aspx", "action", "editDeal", "StrategyId", "1", "StrategyName", "诈骗", "WordList", "x", "PatternList", "").Body());
            Assert.Equal("广告|优惠;促销|\\d{6}", Strategy(1));
        }

        [Theory]
        [InlineData("addDeal")]
        [InlineData("editDeal")]
        [InlineData("del")]
        [InlineData("delSelect")]
        public void AnActionWithoutItsRightClosesThePageAndChangesNothing(string action)
        {
            // Every action gets the same full form from a user without rights; each must answer
            // with the no-permission script and leave all three names in place.
            string body = Site.Post(Site.SignInWithoutRights(), "GwStrategyUpdate.aspx", "action", action, "StrategyId", "1", "StrategyName", "改名", "WordList", "", "PatternList", "").Body();
            Assert.Equal("<script type='text/javascript'>alert('您没有此操作的权限！');window.close();</script>", body);
            Assert.Equal(3L, Site.Sql("SELECT COUNT(*) FROM GwStrategy WHERE StrategyName IN ('广告', '诈骗', '其他')"));
        }

        [Fact]
        public void AuditCacheFormListsTheChannelsAndStrategies()
        {
            // The constructor does not touch GwOp, so the channels are reset here.
            Site.Sql("DELETE FROM GwOp; INSERT INTO GwOp VALUES (11, '移动'), (12, '联通')");
            string form = Site.Get(Site.SignIn(), "GwAuditCache.aspx?StrategyId=2");
            Assert.Contains("<select name=\"OpID\" class=\"form-control\"><option value=\"11\">11-移动</option><option value=\"12\">12-联通</option></select>", form);
            // StrategyId from the query string marks its option selected.
            Assert.Contains("<option value=\"\">全部策略</option><option value=\"1\">广告</option><option value=\"2\" selected>诈骗</option><option value=\"3\">其他</option>", form);
            // The default window runs from the start of yesterday to the start of tomorrow,
            // written with its time.
            Assert.Contains("name=\"StartTime\" value=\"" + DateTime.Now.Date.AddDays(-1).ToString("yyyy-MM-dd HH:mm:ss") + "\"", form);
            Assert.Contains("name=\"EndTime\" value=\"" + DateTime.Now.Date.AddDays(1).ToString("yyyy-MM-dd HH:mm:ss") + "\"", form);
        }
    }
}
