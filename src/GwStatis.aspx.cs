/*
 * Builds the gateway traffic statistics page, restricted by right "502". Page_Load checks that
 * right, then loads operators, clients and access points on every request, because both the
 * dropdown builders and the name lookups read those lists. A first visit only sets default
 * filters. A postback runs QueryAndFillTable, which reads the posted filters and the grouping
 * flags. It also narrows the operator IDs to those the user may see, queries GwStatisDao and
 * leaves the rendered table rows in ViewState. The selected IDs that it stores are what the
 * Generate…Options methods compare against to mark the chosen options.
 */
using System;
using System.Web;
using System.Web.UI;
using Dao;
using System.Text;
using System.Collections.Generic;
using Model;


using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Common;

/// <summary>
///GwStatis 的摘要说明
/// </summary>
public partial class GwStatis : PageBase<SysUser>
{
    List<GwOp> OpList;
    List<GwClient> ClientList;
    List<GwAp> ApList;

    protected void Page_Load(object sender, EventArgs e)
    {
        // Runs before any data is loaded, so a user without right "502" is redirected and never
        // triggers the DAO calls below.
        CheckRight("502", FailedOperation.Redirect);
        using (GwOpDao opDao = new GwOpDao())
        {
            OpList = opDao.LoadInfoList();
        }
        using (GwClientDao dao = new GwClientDao())
        {
            ClientList = dao.LoadInfoList(string.Empty, string.Empty, string.Empty, string.Empty);
        }

        using (GwApDao dao = new GwApDao())
        {
            ApList = dao.LoadInfoList();
        }

        if (IsPostBack)
        {
            // Only postbacks query; the filter properties set in the else branch feed the form on
            // first display.
            QueryAndFillTable();
        }
        else
        {
            SelectedOptions = StatisOption.ByDate;
            // The first display covers the last seven whole days through the end of today, from
            // midnight seven days ago up to midnight tomorrow.
            BeginTime = DateTime.Now.AddDays(-7).Date;
            EndTime = DateTime.Now.AddDays(1).Date;
            SelectedClientID = string.Empty;
            SelectedSpID = string.Empty;
        }
    }

    #region Utility

    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }

    /// <summary>
    /// Holds combined StatisOption flags; QueryAndFillTable ORs each posted value into it and tests
    /// individual flags to decide which grouping columns appear.
    /// </summary>
    public StatisOption SelectedOptions { get; set; }
    public DateTime BeginTime { get; set; }
    public DateTime EndTime { get; set; }
    public string StatisType { get; set; }
    public string SelectedClientID { get; set; }
    public string SelectedSpID { get; set; }
    public string SelectedAPID { get; set; }
    public string SelectedOPID { get; set; }

    /// <summary>
    /// Returns "ID-Name" for a known access point, and an empty string for an unknown ID or an
    /// unloaded list.
    /// </summary>
    private string GetApName(int apID)
    {
        if (ApList == null)
        {
            return string.Empty;
        }
        GwAp ap = ApList.Find(delegate(GwAp p)
        {
            return p.ApID == apID;
        });
        if (ap != null)
        {
            return string.Format("{0}-{1}", ap.ApID, ap.ApName);
        }
        return string.Empty;
    }
    private string GetOpName(int opID)
    {
        if (OpList == null)
        {
            return string.Empty;
        }
        GwOp op = OpList.Find(delegate(GwOp p)
        {
            return p.OpID == opID;
        });
        if (op != null)
        {
            return string.Format("{0}-{1}", op.OpID, op.OpName);
        }
        return string.Empty;
    }
    private string GetClientName(string clientID)
    {
        if (ClientList == null)
        {
            return string.Empty;
        }
        GwClient client= ClientList.Find(delegate(GwClient p)
        {
            return p.ClientID == clientID;
        });
        if (client != null)
        {
            return string.Format("{0}-{1}", client.ClientID, client.ClientName);
        }
        // Unlike the access-point and operator lookups, an unknown client falls back to its raw
        // ID, so the cell is not left blank.
        return string.Format("{0}", clientID);
    }

    protected string GenerateAPIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        // Reads ApList without a null check, so it depends on Page_Load having run first.
        if (ApList.Count == 0)
        {
            sb.Append("<option value=\"\">暂无接入点信息</option>");
        }
        else
        {
            sb.Append("<option value=\"\">所有接入点信息</option>");
            foreach (GwAp ap in ApList)
            {
                // Marks the option whose ID text equals SelectedAPID; on first display
                // SelectedAPID is unset, so the leading "all" option stays selected.
                sb.AppendFormat("<option value=\"{0}\" {2}>{0}-{1}</option>", ap.ApID, HttpUtility.HtmlEncode(ap.ApName), ap.ApID.ToString() == SelectedAPID ? "selected" : "");
            }
        }
        return sb.ToString();
    }
    protected string GenerateOPIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        if (OpList.Count == 0)
        {
            sb.Append("<option value=\"\">暂无通道信息</option>");
        }
        else
        {
            sb.Append("<option value=\"\">所有通道信息</option>");
            foreach (GwOp op in OpList)
            {
                // Only operators listed as targets of right "502" are offered, which matches the
                // narrowing QueryAndFillTable applies to the query.
                if (AppContext.ContainsTargetID("502", op.OpID.ToString())) 
                {
                    sb.AppendFormat("<option value=\"{0}\" {2}>{0}-{1}</option>", op.OpID, HttpUtility.HtmlEncode(op.OpName), op.OpID.ToString() == SelectedOPID ? "selected" : "");
                }
            }
        }
        return sb.ToString();
    }
    protected string GenerateClientIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        if (ClientList.Count == 0)
        {
            sb.Append("<option value=\"\">暂无客户信息</option>");
        }
        else
        {
            sb.Append("<option value=\"\">所有客户</option>");
            foreach (GwClient client in ClientList)
            {
                // The right is checked per client; without it only the leading "all clients"
                // option is emitted.
                if (AppContext.HasRight("502"))
                {
                    sb.AppendFormat("<option value=\"{0}\" {2}>{0}-{1}</option>", HttpUtility.HtmlEncode(client.ClientID), HttpUtility.HtmlEncode(client.ClientName), client.ClientID == SelectedClientID ? "selected" : "");
                }
            }
        }
        return sb.ToString();
    }
    protected string GenerateSpIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        // Account options come from a fresh GwSpDao query on each call instead of a list loaded in
        // Page_Load.
        using (GwSpDao dao= new GwSpDao())
        {
            List<GwSp> spList = dao.LoadInfoList(string.Empty, string.Empty, string.Empty);
            if (spList.Count == 0)
            {
                sb.Append("<option value=\"\">暂无客户信息</option>");
            }
            else
            {
                sb.Append("<option value=\"\">所有帐号</option>");
                foreach (GwSp sp in spList)
                {
                    if (AppContext.HasRight("502"))
                    {
                        sb.AppendFormat("<option value=\"{0}\" {3}>{1}-{2}</option>", HttpUtility.HtmlEncode(sp.SpID), HttpUtility.HtmlEncode(sp.ClientID), HttpUtility.HtmlEncode(sp.SpID), sp.SpID == SelectedSpID ? "selected" : "");
                    }
                }
            }
            return sb.ToString();
        }
    }

    #endregion

    /// <summary>
    /// Reads the posted filter fields into the page properties and builds the operator ID list the
    /// user may query. It then calls GwStatisDao.Query and renders a header row plus one row per
    /// result, with grouping columns shown only for the selected flags.
    /// </summary>
    void QueryAndFillTable()
    {
        // Formatting to a date string and parsing back yields midnight, so the fallback range runs
        // from the start of yesterday to the start of today.
        DateTime defaultBeginTime = DateTime.Parse(DateTime.Now.AddDays(-1).ToString("yyyy-MM-dd"));
        DateTime defaultEndTime = DateTime.Parse(DateTime.Now.ToString("yyyy-MM-dd"));

        DateTime parsedTime;
        // A missing or unparsable field keeps the fallback; each bound is replaced independently.
        if (DateTime.TryParse(Request["begintime"], out parsedTime))
        {
            defaultBeginTime = parsedTime;
        }

        if (DateTime.TryParse(Request["endtime"], out parsedTime))
        {
            defaultEndTime = parsedTime;
        }

        this.BeginTime = defaultBeginTime;
        this.EndTime = defaultEndTime;

        this.SelectedSpID = Request["SpID"];
        this.SelectedClientID = Request["ClientID"];
        this.StatisType = Request["StatisType"];
        this.SelectedOPID = Request["OPID"];
        this.SelectedAPID = Request["APID"];

        // StatisOption arrives as a comma-separated list of integers; a null field becomes an
        // empty string, so no flags are added.
        string[] options = ((Request["StatisOption"] == null) ? string.Empty : Request["StatisOption"]).Split(",".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
        foreach (string option in options)
        {
            // The property starts at its default value on a postback, so the result is the OR of
            // the posted values; for example "1,4" gives (StatisOption)1 | (StatisOption)4. A
            // non-numeric entry makes Convert.ToInt32 throw.
            this.SelectedOptions = SelectedOptions | (StatisOption)Convert.ToInt32(option);
        }
        List<string> opids = new List<string>();
        if (string.IsNullOrEmpty(SelectedOPID))
        {
            // With no operator chosen, the IDs granted under right "502" are used, and every
            // loaded operator is used only when that array is empty.
            var subMenus = AppContext.GetSubMenuArray("502");
            if (subMenus.Length > 0)
            {
                opids.AddRange(subMenus);
            }
            else
            {
                foreach (GwOp op in OpList)
                {
                    opids.Add(op.OpID.ToString());
                }
            }
        }
        else if (AppContext.ContainsTargetID("502", SelectedOPID))
        {
            // A chosen operator that is not a target of right "502" is not added, so the query
            // receives an empty operator array.
            opids.Add(SelectedOPID);
        }
        using (GwStatisDao dao = new GwStatisDao())
        {
            List<GwStatisItem> items = dao.Query(BeginTime, EndTime, SelectedClientID, SelectedSpID, SelectedAPID, opids.ToArray(), StatisType, SelectedOptions);
            StringBuilder sb = new StringBuilder();
            sb.Append("<tr class=\"header\">");
            sb.Append("<th nowrap=\"nowrap\">时间</th>");
            // Each grouping header is added under the same flag test as its data cell below, which
            // keeps the header and data columns aligned.
            if ((this.SelectedOptions & StatisOption.ByAP) == StatisOption.ByAP)
            {
                sb.Append("<th nowrap=\"nowrap\">接入点</th>");
            }
            if ((this.SelectedOptions & StatisOption.ByOP) == StatisOption.ByOP)
            {
                sb.Append("<th nowrap=\"nowrap\">通道</th>");
            }
            if ((this.SelectedOptions & StatisOption.BySP) == StatisOption.BySP)
            {
                sb.Append("<th nowrap=\"nowrap\">账户</th>");
            }
            if ((this.SelectedOptions & StatisOption.ByClient) == StatisOption.ByClient)
            {
                sb.Append("<th nowrap=\"nowrap\">客户</th>");
            }
            sb.Append("<th nowrap=\"nowrap\">AP总量</th>"); //tag: AP总量
            sb.Append("<th nowrap=\"nowrap\">AP失败</th>"); //tag: AP失败
            sb.Append("<th nowrap=\"nowrap\">AP拒绝</th>"); //tag: Block
            sb.Append("<th nowrap=\"nowrap\">OP外发</th>"); //tag: OP外发
            sb.Append("<th nowrap=\"nowrap\">OP成功</th>"); //tag: OP成功
            sb.Append("<th nowrap=\"nowrap\">OP失败</th>"); //tag: OP失败
            sb.Append("<th nowrap=\"nowrap\">OP未知</th>"); //tag: OP未知
            sb.Append("<th nowrap=\"nowrap\">OP成功率</th>");
            sb.Append("<th nowrap=\"nowrap\">OP报告率</th>");
            sb.Append("</tr>");
            int row = 0;
            foreach (GwStatisItem item in items)
            {
                //tag: 每行数据
                sb.AppendFormat("<tr class=\"row-{0}\">", (++row) % 2);
                sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.Title));
                if ((this.SelectedOptions & StatisOption.ByAP) == StatisOption.ByAP)
                {
                    sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(GetApName(item.APID)));
                }

                if ((this.SelectedOptions & StatisOption.ByOP) == StatisOption.ByOP)
                {
                    sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(GetOpName(item.OPID)));
                }

                if ((this.SelectedOptions & StatisOption.BySP) == StatisOption.BySP)
                {
                    sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.SpID));
                }

                if ((this.SelectedOptions & StatisOption.ByClient) == StatisOption.ByClient)
                {
                    sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(GetClientName(item.ClientID)));
                }
                sb.AppendFormat("<td>{0}</td><td>{1}</td><td>{2}</td>", item.CntTOTAL, item.CntAPFAILED, item.CntREJECTED);
                //tag: OP数据
                sb.AppendFormat("<td>{0}</td><td>{1}</td><td>{2}</td><td>{3}</td>",item.CntSUBMITED, item.CntDELIVRD,item.CntOPFAILED, item.CntUnknown);
                // 成功率=发送成功数/OP外发数
                sb.AppendFormat("<td>{0}%</td>", Divide(item.CntDELIVRD * 100, item.CntSUBMITED));
                // Report rate is 100 minus the unknown percentage; for example 3 unknown of 97
                // gives 100 - 3.09 = 96.91, and zero submitted makes Divide return 0, so this
                // shows 100%.
                sb.AppendFormat("<td>{0}%</td>", 100 - Divide(item.CntUnknown*100, item.CntSUBMITED));

                sb.AppendFormat("</tr>");
            }
            // The finished rows are stored under "list" in ViewState rather than returned, so the
            // markup reads them from there.
            ViewState["list"] = sb.ToString();
        }
    }

    /// <summary>
    /// Returns v / total rounded to two decimal places, or 0 when total is zero, which keeps a row
    /// with no submissions from throwing DivideByZeroException.
    /// </summary>
    public decimal Divide(decimal v, decimal total)
    {
        if (total == 0)
        {
            return 0;
        }
        // decimal.Round without a mode rounds midpoints to even, so 0.125 becomes 0.12.
        return decimal.Round(v / total, 2);
    }
}
