/*
 * Renders the same table space usage rows as the table space page, but shows the used percentage
 * as a coloured label.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using Model;
using Dao;
using Common;
using System.Text;

public partial class Welcome : PageBase<SysUser>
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
                // Two specific names are highlighted with a primary label, as on the table space
                // page.
                if (name == "SMGWDAT" || name == "SMGWLOG")
                {
                    name = "<span class=\"label label-primary\">" + name + "</span>";
                }
                decimal usedPct = reader.GetDecimal("used_pct");
                // Usage at or above 90 percent gets the warning label and anything lower gets the
                // primary one; for example, 92.5 shows label-warning while 89.9 shows
                // label-primary.
                string pctText = string.Format("<span class=\"label {0}\">{1}%</span>", usedPct >= 90 ? "label-warning" : "label-primary", usedPct);
                sb.AppendFormat("<tr><td>{0}</td><td>{1}MB</td><td>{2}MB</td><td>{3}</td></tr>", name, reader.GetInt("total_mb"), reader.GetString("used_mb"), pctText);
            }
            return sb.ToString();
        }
    }
}
