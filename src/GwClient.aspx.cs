/*
 * Page whose load handler only runs the right check for code "301", passing the redirect failure
 * mode.
 */
using System;
using System.Web;
using System.Web.SessionState;
using Common;

using Model;
public partial class _GwClient : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        ReturnData rel = this.CheckRight("301", FailedOperation.Redirect);
    }
}
