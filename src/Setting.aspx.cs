/*
 * After a right check that throws on failure, each request, postback or not, loads the current
 * gateway setting into Setting.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using Model;
using Dao;

public partial class SettingPage : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        this.CheckRight("107",Common.FailedOperation.ThrowException);
        using (var dao = new GwSettingDao())
        {
            Setting = dao.GetCurrentSetting();
        }
    }

    public GwSetting Setting
    {
        get;
        protected set;
    }
}
