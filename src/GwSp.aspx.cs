/*
 * Gateway setup page that runs a right check, then loads access points, channels, channel groups
 * and diverters on every request. It renders HTML select options for channel groups and channels,
 * with the current value preselected. Page_Load must run before GetGroupOptions or GetOpOptions,
 * because both read lists that it fills.
 */
using System;
using System.Collections;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Dao;
using System.Collections.Generic;
using Model;
using System.Text;
using Common;

public partial class _GwSp : PageBase<SysUser>
{
    protected List<GwOp> OpList;
    protected List<GwOpGroup> GroupList;
    protected List<GwAp> ApList;
    public IEnumerable<GwDiverter> DiverterList { get; set; }
    protected void Page_Load(object sender, EventArgs e)
    {
        // The right check comes before any list is loaded.
        CheckRight("302", FailedOperation.Forbidden);
        using (GwApDao dao = new GwApDao())
        {
            ApList = dao.LoadInfoList();
        }
        using (GwOpDao dao = new GwOpDao())
        {
            OpList = dao.LoadInfoList();
        }
        using (GwOpGroupDao dao = new GwOpGroupDao())
        {
            GroupList = dao.GetGroupList();
        }
        using (GwDiverterDao dao = new GwDiverterDao())
        {
            DiverterList = dao.LoadList();
        }
    }

    /// <summary>
    /// With no groups, a single empty-valued placeholder is returned. Otherwise a "0" entry for
    /// clearing the value comes first, followed by one "ID-Name" option per group. Only the group
    /// whose ID equals groupID is marked selected. Example: groupID 3 with groups 1 and 3 selects
    /// "3-…". If groupID is 0, no group matches, so the browser shows the first, "0", entry.
    /// </summary>
    public string GetGroupOptions(int groupID)
    {
        StringBuilder sb = new StringBuilder();
        if(this.GroupList.Count == 0)
        {
            return "<option value=''>无通道组信息</option>";
        }
        sb.AppendFormat("<option value=\"{0}\" >{1}</option>", 0, "设置为空");
        foreach(GwOpGroup g in this.GroupList)
        {
            if(groupID == g.GroupID)
            {
                sb.AppendFormat("<option value=\"{0}\" selected>{0}-{1}</option>", g.GroupID, g.GroupName);
            }
            else
            {
                sb.AppendFormat("<option value=\"{0}\">{0}-{1}</option>", g.GroupID, g.GroupName);
            }
        }
        return sb.ToString();
    }

    /// <summary>
    /// Builds channel options the same way as GetGroupOptions: a placeholder when the list is
    /// empty, otherwise a "0" clearing entry and one "ID-Name" option per channel, with opId marked
    /// selected.
    /// </summary>
    public string GetOpOptions(int opId)
    {
        StringBuilder sb = new StringBuilder();
        if (this.OpList.Count == 0)
        {
            return "<option value=''>无通道信息</option>";
        }
        sb.AppendFormat("<option value=\"{0}\" >{1}</option>", 0, "设置为空");
        foreach (GwOp op in this.OpList)
        {
            if (opId == op.OpID)
            {
                sb.AppendFormat("<option value=\"{0}\" selected>{0}-{1}</option>", op.OpID, op.OpName);
            }
            else
            {
                sb.AppendFormat("<option value=\"{0}\">{0}-{1}</option>", op.OpID, op.OpName);
            }
        }
        return sb.ToString();
    }
}
