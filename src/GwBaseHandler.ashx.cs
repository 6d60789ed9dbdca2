using System.Web;
using Common;
using Dao;
using Model;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

/// <summary>
/// Answers the channel group calls of GwOpGroup.aspx with JSON.
/// </summary>
public class GwBaseHandler : IHttpHandler
{
    public bool IsReusable
    {
        get { return false; }
    }

    public void ProcessRequest(HttpContext context)
    {
        int groupID = DataConverter.StrToInt(context.Request["groupID"], 0);
        object result;
        using (GwOpGroupDao dao = new GwOpGroupDao())
        {
            switch (context.Request["action"])
            {
                case "FindOpGroup":
                    GwOpGroup group = dao.GetGroup(groupID);
                    result = group == null
                        ? (object)new { success = false, message = "通道组不存在" }
                        : new { success = true, data = new { groupID = group.GroupID, groupData = group, opgroupData = JArray.Parse(group.GroupData) } };
                    break;
                case "DeleteOpGroup":
                    result = dao.DeleteGroup(groupID)
                        ? new { success = true, message = "删除成功" }
                        : new { success = false, message = "通道组不存在" };
                    break;
                default:
                    result = new { success = false, message = "未知操作" };
                    break;
            }
        }
        context.Response.ContentType = "application/json";
        context.Response.Write(JsonConvert.SerializeObject(result));
    }
}
