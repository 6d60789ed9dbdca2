/*
 * Defines the transfer page's code-behind, which has an empty Page_Load. It only re-exposes
 * Profile and ApplicationInstance, typed from the current HttpContext.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using Newtonsoft;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Common;
using Model;
using Dao;

/// <summary>
///GwTransfer 的摘要说明
/// </summary>
public partial class GwTransfer : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
    }

    #region Utility

    /// <summary>
    /// Hides the base Profile and casts Context.Profile to DefaultProfile on each access.
    /// </summary>
    protected new System.Web.Profile.DefaultProfile Profile
    {
        get { return (System.Web.Profile.DefaultProfile)this.Context.Profile; }
    }

    protected new HttpApplication ApplicationInstance
    {
        get { return this.Context.ApplicationInstance; }
    }
    #endregion
}
