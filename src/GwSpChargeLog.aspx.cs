/*
 * Backs a charge-log page protected by right "3022" (FailedOperation.PageView). It reads a start
 * and end date from the request. When either is empty, the start defaults to yesterday and the end
 * to today, both as yyyy-MM-dd.
 */
using Common;
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;
using System.Text;
using System.Web.Configuration;
using Dao;
using Model;
using System.Runtime.Serialization.Json;

public partial class _GwSpChargeLog : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckRight("3022", FailedOperation.PageView);
    }


    public string sDate
    {
        get
        {
            string date = AppContext.GetString("sDate");
            if (String.IsNullOrEmpty(date))
            {
                // A value supplied in the request is returned as given and is not parsed.
                return (DateTime.Now.AddDays(-1)).ToString("yyyy-MM-dd");
            }

            return date;
        }
    }


    public string eDate
    {
        get
        {
            string date = AppContext.GetString("eDate");
            if (String.IsNullOrEmpty(date))
            {
                return DateTime.Now.ToString("yyyy-MM-dd");
            }

            return date;

        }
    }

}
