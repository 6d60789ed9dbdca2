/*
 * Renders the access point list page. After a right check, the first request stores HTML table
 * rows in view state, built from the loaded access point records. Each row shows encoded fields, a
 * readable summary of alarm thresholds parsed from the record's JSON alarm data, and an edit link
 * that carries the record ID.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model;
using Dao;
using Common;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class _GwAp : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.CheckRight("201",FailedOperation.Redirect);
        // Postbacks skip the rebuild, so the rows stored on the first request stay in view state.
        if (this.IsPostBack == true) return;
        this.ViewState["list"] = this.getList();
    }

    public string getList() 
    {
        using (GwApDao dao = new GwApDao())
        {
            List<GwAp> list = dao.LoadInfoList();
            string str = "";
            // A null or empty list yields one placeholder row spanning eight columns instead of
            // item rows.
            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    str += "<tr >";
                    str += "<td>" + HttpUtility.HtmlEncode(item.ApID) + "</td>" + "<td>" + HttpUtility.HtmlEncode(item.ApName) + "</td>" + "<td>" + HttpUtility.HtmlEncode(item.ApPort) + "</td>";
                    str += "<td>" + HttpUtility.HtmlEncode(item.AccessCode) + "</td>";
                    str += "<td> <div class=\"text-muted\">" + GetAlarmExpressionText(item) + "</div></td>";
                    str += "<td>";
                    // The encoded ID goes into data-id so client script bound to the
                    // action-modal-edit class can tell which record to edit.
                    str += string.Format(" <a href=\"javascript:;\" data-id=\"{0}\" class=\"action-modal-edit btn btn-primary btn-xs\"><i class=\"fa fa-edit\"></i> 编辑</a> ", HttpUtility.HtmlEncode(item.ApID));
                    str += "</td>";
                    str += "</tr>";
                }
            }
            else
            {
                str += "<tr><td colspan=\"8\" style=\"padding-left:5px;\">暂无信息</td></tr>";
            }
            return str;
        }
    }

    private string GetAlarmExpressionText(GwAp apInfo) 
    {
        string expressionText = "未启用告警";
        if (string.IsNullOrEmpty(apInfo.AlarmData))
        {
            return expressionText;
        }

        var jparams = JsonConvert.DeserializeObject<JToken>(apInfo.AlarmData);
        if (jparams == null)
        {
            return expressionText;
        }
        // The default text is cleared only when at least one threshold is positive, and each
        // positive threshold then appends its own sentence. For example, apInThreshold 100 with
        // apPendingThreshold 0 gives only the inflow sentence showing 100.
        if( jparams.Value<int>("apInThreshold") > 0 || jparams.Value<int>("apPendingThreshold") > 0 ) 
        {
            expressionText = string.Empty;
        }
        if (jparams.Value<int>("apInThreshold") > 0)
        {
            expressionText = expressionText + "当入口流量小于 <span class='label label-success'>" + HttpUtility.HtmlEncode(jparams.Value<string>("apInThreshold")) + "条/5分钟</span> 时告警；";
        }
        if (jparams.Value<int>("apPendingThreshold") > 0)
        {
            expressionText = expressionText + "当入口流量阻塞大于<span class='label label-success'>" + HttpUtility.HtmlEncode(jparams.Value<string>("apPendingThreshold")) + "条</span> 时告警";
        }

        return expressionText;
    }
}
