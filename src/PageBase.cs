/*
 * Reads the signed-in user from the session and builds one UserContext for each page instance from
 * the request and that user's rights, on first use. CheckRight asks that context whether the menu
 * ID is held. If it is not, CheckRight ends, redirects, transfers or throws as the caller chooses.
 */
using System;
using System.Web;
using Common;
using Model;

/// <summary>
/// Base of the console's pages: the signed-in user from the session and the right checks.
/// </summary>
public class PageBase<T> : System.Web.UI.Page where T : SysUser
{
    public const string UserSessionKey = "SysUser";

    protected T CurrentUser
    {
        // Null when the session holds nothing under this key, or holds an object that is not a T.
        get { return Session[UserSessionKey] as T; }
    }

    private UserContext _appContext;
    protected UserContext AppContext
    {
        get
        {
            if (_appContext == null)
            {
                // Without a user, the rights are null, which UserContext turns into an empty map,
                // so every HasRight check fails.
                _appContext = new UserContext(Request, CurrentUser == null ? null : CurrentUser.Rights);
            }
            return _appContext;
        }
    }

    /// <summary>
    /// Returns a successful ReturnData when the signed-in user holds menuID; otherwise acts as
    /// failedOperation says.
    /// </summary>
    public ReturnData CheckRight(string menuID, FailedOperation failedOperation)
    {
        if (AppContext.HasRight(menuID))
        {
            return new ReturnData { Success = true };
        }
        switch (failedOperation)
        {
            case FailedOperation.Redirect:
                // Response.Redirect ends the response by default, so the return at the end is not
                // reached on this path.
                Response.Redirect("Pass.aspx");
                break;
            case FailedOperation.Close:
                Response.Write("<script type='text/javascript'>alert('您没有此操作的权限！');window.close();</script>");
                Response.End();
                break;
            case FailedOperation.Alert:
                Response.Write("<script type='text/javascript'>alert('您没有此操作的权限！');history.go(-1);</script>");
                Response.End();
                break;
            case FailedOperation.PageView:
                Server.Transfer("Error.aspx");
                break;
            case FailedOperation.Forbidden:
                // Sets 403 with no page body, because End stops the page right after.
                Response.StatusCode = 403;
                Response.End();
                break;
            case FailedOperation.ThrowException:
                throw new UnauthorizedAccessException("No right " + menuID);
        }
        // Reached for a failedOperation outside the listed cases, since the listed cases end,
        // transfer or throw before this line.
        return new ReturnData { Success = false };
    }
}
