/*
 * Backs a refund statistics page. After a right check, the first request sets defaults for the
 * selection state held in the public properties. GenerateSpIDOptions then renders an option for
 * each customer record, marking the one whose ID equals SelectedSpID as selected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model;
using Dao;
using Common;
using System.Text;

public partial class _GwStatisRefund : PageBase<SysUser>
{
    public string SelectedSpID { get; set; }

    public string StatisType { get; set; }

    public StatisOption SelectedOptions { get; set; }

    public DateTime StartTime { get; set; }

    public DateTime EndTime { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        this.CheckRight("502",FailedOperation.Redirect);
        if (this.IsPostBack == true) return;
        SelectedOptions = StatisOption.None;
        // The default range covers the current month: for a request on 15 March, StartTime is 1
        // March and EndTime is 31 March, both at midnight.
        StartTime = new DateTime(DateTime.Now.Year, DateTime.Now.Month, 1);
        EndTime = StartTime.AddMonths(1).AddDays(-1);
        SelectedSpID = string.Empty;
    }

    protected string GenerateSpIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        using (GwSpDao dao = new GwSpDao())
        {
            List<GwSp> list = dao.LoadInfoList("", "", "");
            if (list.Count == 0)
            {
                sb.Append("<option value=\"\">暂无客户信息</option>");
            }
            else
            {
                sb.Append("<option value=\"\">所有帐号</option>");
                foreach (var item in list)
                {
                    // The same right checked in Page_Load gates each option, while the
                    // empty-valued all-accounts option is added regardless.
                    if (AppContext.HasRight("502"))
                    {
                        sb.AppendFormat("<option value=\"{0}\" {3}>{1}-{2}</option>", HttpUtility.HtmlEncode(item.SpID), HttpUtility.HtmlEncode(item.ClientID), HttpUtility.HtmlEncode(item.SpID), item.SpID == SelectedSpID ? "selected" : "");
                    }
                }
            }
            return sb.ToString();
        }
    }
}
