/*
 * Reads action and groupID from the request, makes one GwOpGroupDao call for the action and writes
 * a JSON object holding success plus either message or data. A missing or non-numeric groupID
 * becomes 0. For EditOpGroup, the parallel form lists opid, weight and Minprice are paired by
 * position into the JSON array saved as the group's data.
 */
using System.Linq;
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
        // Returning false makes a new handler instance serve each request.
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
                    // The (object) cast gives the two anonymous types of the conditional a common
                    // type.
                    result = group == null
                        ? (object)new { success = false, message = "通道组不存在" }
                        : new { success = true, data = new { groupID = group.GroupID, groupData = group, opgroupData = JArray.Parse(group.GroupData) } };
                    break;
                case "DeleteOpGroup":
                    result = dao.DeleteGroup(groupID)
                        ? new { success = true, message = "删除成功" }
                        : new { success = false, message = "通道组不存在" };
                    break;
                case "EditOpGroup":
                    // When no opid values are posted, the list is empty and the group is saved
                    // with data [].
                    string[] opids = context.Request.Form.GetValues("opid") ?? new string[0];
                    string[] weights = context.Request.Form.GetValues("weight");
                    string[] minprices = context.Request.Form.GetValues("Minprice");
                    // weights and minprices are indexed by each opid's position, so all three
                    // lists need the same length and order; any value that does not parse becomes
                    // 0.
                    string groupData = JsonConvert.SerializeObject(opids.Select((opid, i) => new
                    {
                        opid = DataConverter.StrToInt(opid, 0),
                        weight = DataConverter.StrToInt(weights[i], 0),
                        Minprice = DataConverter.StrToInt(minprices[i], 0)
                    }));
                    // UpdateGroup returns false when no row was updated, and the handler then
                    // answers with the not-found message.
                    result = dao.UpdateGroup(groupID, context.Request["GroupName"], groupData)
                        ? new { success = true, message = "保存成功" }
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
