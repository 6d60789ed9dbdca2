/*
 * Renders the strategy table rows for the page markup. Each strategy gets a checkbox, its
 * HTML-encoded name, words and patterns, and edit and delete links to GwStrategyUpdate.aspx.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Web;
using Dao;
using Model;

public partial class _GwStrategy : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public string RenderStrategyList()
    {
        using (GwStrategyDao dao = new GwStrategyDao())
        {
            int count;
            // Asking for page 1 with 9999 per page fetches up to 9999 strategies at once; count
            // still holds the full total.
            List<GwStrategy> list = dao.LoadInfoList("", "", out count, 9999, 1);
            if (count == 0)
            {
                return "<tr><td colspan=\"5\">暂无内容策略配置</td></tr>";
            }
            StringBuilder sb = new StringBuilder();
            foreach (GwStrategy item in list)
            {
                // StrategyId is an int and goes in unencoded, while the three text fields are
                // HTML-encoded.
                sb.AppendFormat("<tr><td><input type=\"checkbox\" name=\"StrategyId\" value=\"{0}\" /></td><td>{1}</td><td>{2}</td><td>{3}</td>", item.StrategyId, HttpUtility.HtmlEncode(item.StrategyName), HttpUtility.HtmlEncode(item.WordList), HttpUtility.HtmlEncode(item.PatternList));
                sb.AppendFormat("<td><a href=\"GwStrategyUpdate.aspx?action=edit&StrategyId={0}\" class=\"btn btn-primary btn-xs\">编辑</a> <a href=\"GwStrategyUpdate.aspx?action=del&StrategyId={0}\" class=\"btn btn-danger btn-xs\" onclick=\"return confirm('确定删除？');\">删除</a></td></tr>", item.StrategyId);
            }
            return sb.ToString();
        }
    }
}
