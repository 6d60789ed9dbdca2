/*
 * Serves a page for viewing audit cache records. Page_Load first checks right "102", and a failed
 * check uses FailedOperation.Close. The other members read the query values from the request each
 * time they are used: the page index, the auditing status, the selected SpIDs, the content, and
 * the start and end times. There are also helpers that build HTML option lists of operators and
 * content strategies from their DAOs, and one that turns an auditing mode into a display label.
 */
using Common;
using Dao;
using Model;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Web;

public partial class GwAuditCache : PageBase<SysUser>
{
    ///<summary>  
    ///页大小
    ///</summary> 
    ///
    protected int PageSize = 200;

    protected int RecordCount;
    protected string PagerStr;

    protected void Page_Load(object sender, EventArgs e)
    {
        CheckRight("102", FailedOperation.Close);
    }

    /// <summary>
    /// This is a plain membership test on the list. A null list throws when Contains is called on
    /// it.
    /// </summary>
    private bool IsInSpIDs(List<string> spIDList, string spID)
    {
        return spIDList.Contains(spID);
    }


    protected string RenderOpOptions()
    {
        StringBuilder sb = new StringBuilder();
        using (GwOpDao dao = new GwOpDao())
        {
            List<GwOp> list = dao.LoadInfoList();
            foreach (GwOp item in list)
            {
                // OpID is used as the option value and again as a label prefix, so OpID "5" with
                // name "Main" gives value "5" and text "5-Main". Both fields are HTML-encoded.
                sb.AppendFormat("<option value=\"{0}\">{0}-{1}</option>", HttpUtility.HtmlEncode(item.OpID), HttpUtility.HtmlEncode(item.OpName));
            }
        }
        return sb.ToString();
    }

    private static GwStrategy GetStrategy(Model.GwAuditCache Item)
    {
        return new GwStrategy();
    }

    /// <summary>
    /// Modes other than the three named ones fall back to the enum's own name.
    /// </summary>
    private string FormatAuditingModeString(AuditingMode auditingMode)
    {
        switch (auditingMode)
        {
            case AuditingMode.免审:
                return "免审模式";

            case AuditingMode.人工:
                return "手动审核";

            case AuditingMode.自动:
                return "自动审核";

            default:
                return auditingMode.ToString();
        }
    }

    //策略和内容
    #region

    public string getStrategyId(string strategyId)
    {
        GwStrategyDao dao = new GwStrategyDao();

        int count;
        // Loads page 1 with empty filters and up to 9999 rows. count receives the total that the
        // DAO reports.
        List<GwStrategy> list = dao.LoadInfoList("", "", out count, 9999, 1);
        if (count == 0)
        {
            // With no strategies, only this placeholder is returned and there is no "all" option.
            return "<option value=''>暂无内容策略配置</option>";
        }

        var output = "<option value=\"\">全部策略</option>";
        foreach (GwStrategy item in list)
        {
            // Compares against the strategy id as text. A null strategyId marks nothing as
            // selected, so the leading "all strategies" option is shown.
            if (strategyId != null && strategyId == item.StrategyId.ToString())
            {
                output += "<option value=\"" + item.StrategyId + "\" selected>" + HttpUtility.HtmlEncode(item.StrategyName) + "</option>";
            }
            else
            {
                output += "<option value=\"" + item.StrategyId + "\">" + HttpUtility.HtmlEncode(item.StrategyName) + "</option>";
            }
        }

        return output;
    }

    protected int PageIndex
    {
        // Falls back to page 1 when "page" is absent.
        get { return AppContext.GetInt("page", 1); }
    }

    public int AuditingStatus
    {
        get { return AppContext.GetInt("AuditingStatus"); }
    }

    public string SelectedSpIDs
    {
        get { return AppContext.GetString("SpIDs"); }
    }

    public string Content
    {
        get { return AppContext.GetString("Content"); }
    }

    public DateTime StartTime
    {
        get
        {
            DateTime time;
            if (!DateTime.TryParse(Request["StartTime"], out time))
            {
                // A missing or unparseable value gives midnight yesterday. Combined with EndTime's
                // midnight-tomorrow default, the default window covers all of yesterday and today.
                return DateTime.Now.Date.AddDays(-1);
            }

            return time;
        }
    }

    public DateTime EndTime
    {
        get
        {
            DateTime time;
            if (!DateTime.TryParse(Request["EndTime"], out time))
            {
                return DateTime.Now.Date.AddDays(1);
            }

            return time;
        }
    }
    #endregion
}
