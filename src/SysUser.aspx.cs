/*
 * User management page that records the client address and checks right "104" on load.
 * RenderFunctionTree reads the menu list and writes one table row per menu: an indent, a checkbox
 * valued by MenuID that carries ParentID in a data attribute, the name and the remark.
 */
using System;
using System.Linq;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Model;
using Dao;
using System.Collections.Generic;
using System.Text;

public partial class _SysUser : PageBase<SysUser>
{
    public string IP { get; set; }
    protected void Page_Load(object sender, EventArgs e)
    {
        IP = Request.UserHostAddress;
        CheckRight("104", Common.FailedOperation.Redirect);
    }

    /// <summary>
    /// The indent is MenuLV × 20 pixels, followed by "MenuID.". Example: level 2 and ID 7 give a
    /// 40px spacer and "7.", while level 0 gives no spacer.
    /// </summary>
    private string GenerateTextPadding(SysMenu menu)
    {
        return string.Format("<span style=\"width:{0}px;display:inline-block;\"></span>{1}.", (menu.MenuLV * 20), menu.MenuID);
    }
    protected string RenderFunctionTree()
    {
        using (UserDao dao = new UserDao())
        {
            List<SysMenu> menuList = dao.LoadSysMenuList();
            StringBuilder sb = new StringBuilder();
            sb.Append("<table cellpadding='5'>");
            foreach (SysMenu menu in menuList)
            {
                // Placeholder {1} is always the empty string, so every box renders unchecked. Rows
                // keep the order the DAO returns, and nesting shows only through the level-based
                // indent.
                sb.AppendFormat(@"<tr><td colspan='2'><span style='padding:5px;'>{2}</span>
            <input  type=""checkbox"" id=""MenuID""  data-prentId='{5}' name=""MenuID"" value=""{0}"" {1}/><span  style='padding:5px;'>{3} </span>  
            <span  style='padding:5px; color:#666666'>{4}</span></td></tr>", menu.MenuID, ""
                , GenerateTextPadding(menu), menu.MenuName, menu.Remark, menu.ParentID);
            }
            sb.Append("</table>");
            return sb.ToString();
        }
    }
}
