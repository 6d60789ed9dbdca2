/*
 * Sign-in handler that acts only on POST. It passes the UserName and PassWord form fields to
 * UserDao.Login. A null result sets Message and lets the page render; otherwise the user is stored
 * in session under UserSessionKey and the browser is redirected to Welcome.aspx.
 */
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
    /// <summary>What the page answers a failed sign-in with.</summary>
    protected string Message { get; set; }

    protected void Page_Load(object sender, EventArgs e)
    {
        if (Request.HttpMethod != "POST") return;
        using (UserDao dao = new UserDao())
        {
            SysUser user = dao.Login(Request.Form["UserName"], Request.Form["PassWord"]);
            if (user == null)
            {
                Message = "用户名或密码错误";
                return;
            }
            // The user is stored before the redirect, since Response.Redirect ends the response by
            // default.
            Session[UserSessionKey] = user;
            Response.Redirect("Welcome.aspx");
        }
    }
}
