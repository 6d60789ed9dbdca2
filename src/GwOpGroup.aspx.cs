/*
 * Renders the operator-group admin page: group rows as HTML table markup and the operator list as
 * JSON for client script. Page_Load fills OpList from GwOpDao on every request. RenderGroupList
 * then goes through FormatGroupData and GetOpName to turn each group's stored JSON into weight and
 * operator labels, so names come out empty if OpList has not been loaded first.
 */
using System;
using System.Web;
using System.Text;
using System.Collections.Generic;
using Model;

using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Common;
using Dao;

/// <summary>
///GwOpGroupPage 的摘要说明
/// </summary>
public partial class GwOpGroupPage : PageBase<SysUser>
{
    public GwOpGroupPage()
    {
    }

    List<GwOp> OpList;
    protected void Page_Load(object sender, EventArgs e)
    {
        using (GwOpDao dao = new GwOpDao())
        {
            OpList = dao.LoadInfoList();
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
    /// Returns "ID-Name", for example 3 and "Main" give "3-Main"; an unknown ID or an unloaded list
    /// gives an empty string.
    /// </summary>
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
    #endregion

    private GwOpGroupDao _Dao = new GwOpGroupDao();

    /// <summary>
    /// Loads the operator list again through its own DAO rather than reusing OpList, and returns it
    /// serialized as a JSON array.
    /// </summary>
    public string RenderOpListJson()
    {
        using (GwOpDao dao = new GwOpDao())
        {
            return JsonConvert.SerializeObject(dao.LoadInfoList());
        }
    }
    /// <summary>
    /// Builds one row per group with the encoded name, its formatted members, and edit and delete
    /// links that carry GroupID in data-id; an empty list yields one placeholder row.
    /// </summary>
    public string RenderGroupList()
    {
        StringBuilder sb = new StringBuilder();
        List<GwOpGroup> list = _Dao.GetGroupList();
        if (list.Count > 0)
        {
            foreach (GwOpGroup item in list)
            {
                sb.AppendLine("<tr>");
                sb.AppendFormat("<td>{0}</td>", HttpUtility.HtmlEncode(item.GroupName));
                sb.AppendFormat("<td>{0}</td>", FormatGroupData(item.GroupData));
                sb.AppendFormat("<td><a href=\"javascript:;\"  class=\"action-modal-edit btn btn-xs btn-danger\" data-id=\"{0}\">编辑</a>&nbsp;<a href=\"javascript:;\"  class=\"action-delete btn btn-xs btn-default\" data-id=\"{0}\">删除</a></td>", item.GroupID);
                sb.AppendLine("</tr>");
            }
        }
        else
        {
            sb.AppendFormat("<tr><td colspan=\"4\">暂时无数据</td></tr>");
        }
        return sb.ToString();
    }
    private string FormatGroupData(string groupData)
    {
        StringBuilder sb = new StringBuilder();
        // GroupData is read as a JSON array of objects, each with integer "opid" and "weight"
        // fields.
        var value = JsonConvert.DeserializeObject<Newtonsoft.Json.Linq.JArray>(groupData);
        foreach (var item in value)
        {
            // Each member becomes a paragraph with its weight label first and then the encoded
            // operator label.
            sb.AppendFormat("<p>  权重 = <span class=\"label label-success\">{1}</span> <span class=\"label label-primary\">{0}</span> </p>", HttpUtility.HtmlEncode(GetOpName(item.Value<int>("opid"))), item.Value<int>("weight"));

        }
        return sb.ToString();
    }
}
