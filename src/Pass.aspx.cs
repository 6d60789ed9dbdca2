using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Dao;
using Model;

public partial class _Pass : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
