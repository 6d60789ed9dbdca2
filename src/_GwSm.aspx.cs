/*
 * Backs a query page protected by right "401", and a failed check uses FailedOperation.Close. It
 * reads a query date and a begin and end time of day from the request. Empty values fall back to
 * today's date, a begin time one hour ago, and an end time of "23:59:59".
 */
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
using Common;
using Dao;
using Model;
using System.Runtime.Serialization.Json;

public partial class _GwSm : PageBase<SysUser>
{
    protected void Page_Load(object sender, EventArgs e)
    {
        CheckRight("401", FailedOperation.Close);
    }

    /// <summary>查询的时间</summary>
    public string SelectedDate
    {
        get
        {
            string date = AppContext.GetString("QueryDate");
            if (string.IsNullOrEmpty(date))
            {
                return DateTime.Today.ToString("yyyy-MM-dd");
            }

            return date;
        }
    }

    /// <summary>查询起始时间段</summary>
    public string SelectedBeginTime
    {
        get
        {
            string beginTime = AppContext.GetString("BeginTime");
            if (!string.IsNullOrEmpty(beginTime))
            {
                return beginTime;
            }

            // Stops the default start from crossing midnight. Shortly after midnight it returns
            // "00:00:00", and otherwise it returns now minus one hour, for example "09:15:00" at
            // 10:15:00.
            return DateTime.Now.AddHours(-1).Day != DateTime.Now.Day ? "00:00:00" : DateTime.Now.AddHours(-1).ToString("HH:mm:ss");
        }
    }

    /// <summary>查询结束时间段</summary>
    public string SelectedEndTime
    {
        get
        {
            string endTime = AppContext.GetString("EndTime");
            if (!string.IsNullOrEmpty(endTime))
            {
                return endTime;
            }

            // Midnight minus one second formatted as a time is always "23:59:59", which is the
            // last second of the day.
            return DateTime.Now.Date.AddSeconds(-1).ToString("HH:mm:ss");
        }
    }
}
