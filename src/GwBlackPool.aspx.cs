/*
 * Fetches all blacklist pools through a disposable DAO during page load and keeps them in a field
 * for the option builder. The builder turns them into select options keyed by pool ID, with
 * HTML-encoded names. The builder must run after Page_Load, because the field is null until then.
 */
using Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.SessionState;

public partial class _GwBlackPool : PageBase<SysUser>
{
    private List<Model.GwBlackPool> GwPoolList;
    protected void Page_Load(object sender, EventArgs e)
    {
        using (Dao.GwBlackPoolDao dao = new Dao.GwBlackPoolDao()) {
            GwPoolList = dao.LoadInfoList();
        }
    }

    protected string GenerateOPIDOptions() {
        StringBuilder SB = new StringBuilder();
        if (GwPoolList.Count == 0)
        {
            SB.Append("<option value=\"\">暂无黑名单池</option>");
        }
        else
        {
            SB.Append("<option value=\"\">请选择黑名单池</option>");
            foreach (Model.GwBlackPool GwPool in GwPoolList)
            {
                SB.AppendFormat("<option value=\"{0}\">{1}</option>", GwPool.PoolID, HttpUtility.HtmlEncode(GwPool.PoolName));
            }
        }
        return SB.ToString();
    }
}
