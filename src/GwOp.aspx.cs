/*
 * Renders the gateway selection page. After a right check, GenerateOPIDOptions builds dropdown
 * options from the loaded access point records, each labelled name-ID with the ID as its value.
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
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

public partial class _GwOp : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.CheckRight("202",FailedOperation.Redirect);
        if (this.IsPostBack == true) return;   
    }

    public string GenerateOPIDOptions()
    {
        StringBuilder sb = new StringBuilder();
        using (GwApDao dao = new GwApDao())
        {
            List<GwAp> list = dao.LoadInfoList();
            // With no records the list holds only a placeholder option with an empty value;
            // otherwise an empty-valued prompt comes first, followed by one option per record.
            if (list.Count == 0)
            {
                sb.Append("<option value=\"\">暂无网关信息</option>");
            }
            else
            {
                sb.Append("<option value=\"\">请选择网关</option>");
                foreach (var item in list)
                {
                    sb.AppendFormat("<option value=\"{0}\">{1}-{0}</option>", HttpUtility.HtmlEncode(item.ApID), HttpUtility.HtmlEncode(item.ApName));
                }
            }
            return sb.ToString();
        }
    }
}
