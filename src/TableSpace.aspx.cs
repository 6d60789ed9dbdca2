/*
 * Renders table space usage as HTML rows: a header row, then one row per statistics record with
 * its name, total and used size in MB, and used percentage.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Dao;
using Common;
using System.Text;

public partial class TableSpace : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    public string RenderTableSpaceTable()
    {
        using (GwUtilityDao dao = new GwUtilityDao())
        {
            StringBuilder sb = new StringBuilder();
            DataTable table = dao.GetTableSpaceStatis();
            sb.AppendFormat("<tr><td> 表空间</td><td>总大小</td><td>已使用</td><td>已使用百分比</td></tr>");
            foreach (DataRow row in table.Rows)
            {
                DataRowReader reader = new DataRowReader(row);
                string name = reader.GetString("tablespace_name");
                // Two specific table space names are wrapped in a primary label so they stand out
                // from the rest.
                if (name == "SMGWDAT" || name == "SMGWLOG")
                {
                    name = "<span class=\"label label-primary\">" + name + "</span>";
                }
                // Total is read as an integer, used size as a string and the percentage as a
                // decimal before they are formatted into the row.
                sb.AppendFormat("<tr><td>{0}</td><td>{1}MB</td><td>{2}MB</td><td>{3}%</td></tr>", name, reader.GetInt("total_mb"), reader.GetString("used_mb"), reader.GetDecimal("used_pct"));
            }
            return sb.ToString();
        }
    }
}
