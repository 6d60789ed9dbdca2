/*
 * Builds select options for the channel list, loading the gateways from a disposable DAO on every
 * call rather than during page load, so each call reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;
using Model;
public partial class GwOpStop :PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        
    }
    protected string GenerateOPIDOptions()
    {
        List<GateWay> GwList;
        using (Dao.OpDao dao = new Dao.OpDao())
        {
            GwList = dao.LoadInfoList();
        }
        StringBuilder SB = new StringBuilder();
        // An empty list gives a single placeholder option with an empty value; otherwise the
        // placeholder precedes one option per gateway, valued by OpID.
        if (GwList.Count == 0)
        {
            SB.Append("<option value=\"\">暂无通道</option>");
        }
        else
        {
            SB.Append("<option value=\"\">请选择通道</option>");
            foreach (GateWay GW in GwList)
            {
                SB.AppendFormat("<option value=\"{0}\">{1}</option>", GW.OpID,GW.OpName);
            }
        }
        return SB.ToString();
    }

}
