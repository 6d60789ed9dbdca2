/*
 * Statistics query page that loads channel, client and access point lists on every request,
 * postbacks included, so the option builders always have data. Only the first, non-postback load
 * sets the default options and time range. Each builder writes an empty-valued "all" entry first,
 * then one option per item, marking the item that matches the selected ID. Channels are filtered
 * per item by a target-ID check for "502", while clients and accounts are gated by a right check.
 * Account options are read from the database inside their own builder rather than in Page_Load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model;
using Dao;
using System.Text;

public partial class GwStatisV3Page : PageBase<SysUser>
{
    public StatisOption SelectedOptions { get; set; }
    public DateTime StartTime { get; set; }
    public DateTime EndTime { get; set; }
    public string StatisType { get; set; }
    public string SelectedClientID { get; set; }
    public string SelectedSpID { get; set; }
    public string SelectedAPID { get; set; }
    public string SelectedOPID { get; set; }
    private List<GwOp> OpList;
    private List<GwClient> ClientList;
    private List<GwAp> ApList;
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right check comes before any lists are loaded.
        CheckRight("502", Common.FailedOperation.Alert);
        
        using (GwOpDao dao = new GwOpDao())
        {
            OpList = dao.LoadInfoList();
        }
        using (GwClientDao dao = new GwClientDao())
        {
            ClientList = dao.LoadInfoList("", "", "", "");
        }
        using (GwApDao dao = new GwApDao())
        {
            ApList = dao.LoadInfoList();
        }
        // The lists are filled above this return so that postbacks still have them. SelectedAPID
        // and SelectedOPID are never set here, so on first load no access point or channel option
        // is marked selected.
        if (IsPostBack) return;
        
        SelectedOptions = StatisOption.Default;
        // Both bounds are midnights. Example: at 15:00 on the 10th, StartTime is 00:00 on the 3rd
        // and EndTime is 00:00 on the 11th, covering the last seven days plus today.
        StartTime = DateTime.Now.AddDays(-7).Date;
        EndTime = DateTime.Now.AddDays(1).Date;

        SelectedClientID = string.Empty;
        SelectedSpID = string.Empty;
    }

    /// <summary>
    /// Returns "ID-Name" for a known access point, or an empty string when the list is null or has
    /// no match. GetOpName works the same way for channels.
    /// </summary>
    private string GetApName(int apID)
    {
        if (ApList == null)
        {
            return string.Empty;
        }

        GwAp ap = ApList.Find(a => a.ApID == apID);
        if (ap != null)
        {
            return string.Format("{0}-{1}", ap.ApID, ap.ApName);
        }
        return string.Empty;
    }
    private string GetOpName(int opID)
    {
        if(OpList == null)
        {
            return string.Empty;
        }

        GwOp op = OpList.Find(o => o.OpID == opID);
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
        GwClient client = ClientList.Find(c => c.ClientID == clientID);
        if(client != null)
        {
            return string.Format("{0}-{1}", client.ClientID, client.ClientName);
        }
        // An unknown client yields its raw ID instead of an empty string.
        return string.Format("{0}", clientID);
    }
    protected string GenerateAPIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        if (ApList.Count == 0)
        {
            sb.Append("<option value=\"\">暂无接入点信息</option>");
        }
        else
        {
            sb.Append("<option value=\"\">所有接入点信息</option>");
            foreach (GwAp ap in ApList)
            {
                // The match compares the selection as text, so ApID 5 is selected only when
                // SelectedAPID is exactly "5".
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
                // A channel is listed only when this check passes for its own ID, so options can
                // be fewer than the loaded channels.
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
            foreach (GwClient c in ClientList)
            {
                // The argument does not depend on c, so every client gets the same result, and
                // either all of them or none are listed.
                if (AppContext.HasRight("502"))
                {
                    sb.AppendFormat("<option value=\"{0}\" {2}>{0}-{1}</option>", HttpUtility.HtmlEncode(c.ClientID), HttpUtility.HtmlEncode(c.ClientName), c.ClientID == SelectedClientID ? "selected" : "");
                }
            }
        }
        return sb.ToString();
    }
    protected string GenerateSpIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        using (GwSpDao dao = new GwSpDao())
        {
            // The account list is loaded fresh on each call, and the DAO is disposed after the
            // options are built.
            List<GwSp> spList = dao.LoadInfoList("", "", "");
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
                        // The option value is the SpID, while the label reads "ClientID-SpID".
                        sb.AppendFormat("<option value=\"{0}\" {3}>{1}-{2}</option>", HttpUtility.HtmlEncode(sp.SpID), HttpUtility.HtmlEncode(sp.ClientID), HttpUtility.HtmlEncode(sp.SpID), sp.SpID == SelectedSpID ? "selected" : "");
                    }
                }
            }
            return sb.ToString();
        }
    }
}
