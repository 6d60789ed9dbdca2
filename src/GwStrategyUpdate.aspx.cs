/*
 * Creates, edits and deletes GwStrategy records. On the first request only, it dispatches on the
 * "action" value. Every branch checks its right first: 1011 for addDeal and unrecognized actions,
 * 1012 for edit and editDeal, and 1014 for del and delSelect. addDeal and editDeal build a
 * strategy from form fields, reject names that hasName reports as taken, and save. "edit" loads a
 * record into the GwStrategy property. Each save or delete writes an alert script, then ends the
 * response, which also stops any later code in the method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using Common;
using System.Data.SqlClient;
using Dao;
using Model;

public partial class _GwStrategyUpdate : PageBase<SysUser>
{
    /// <summary>
    /// Starts empty, but Page_Load assigns it the raw "action" value, which can be null.
    /// </summary>
    private string _action = "";
    public string Action
    {
        get { return _action; }
        set { _action = value; }
    }

    /// <summary>
    /// Starts as a new empty instance and is replaced only by the "edit" action's lookup.
    /// </summary>
    private GwStrategy _gwStrategy = new GwStrategy();
    public GwStrategy GwStrategy
    {
        get { return _gwStrategy; }
        set { _gwStrategy = value; }
    }

    
    protected void Page_Load(object sender, EventArgs e)
    {
        // Postbacks skip all of the dispatch below.
        if (!IsPostBack)
        {
            Action = Request["action"];
            // With no "action" value, none of the branches, and so none of the right checks, runs.
            if (Action != null)
            {
                if (Action == "addDeal")
                {
                    CheckRight("1011", FailedOperation.Close);
                    add();
                }
                else if (Action == "editDeal")
                {
                    CheckRight("1012", FailedOperation.Close);
                    edit();
                }
                else if (Action == "edit")
                {
                    CheckRight("1012", FailedOperation.Close);
                    GwStrategy = new GwStrategyDao().getObjById(Request["StrategyId"]);
                }
                else if (Action == "del")
                {
                    CheckRight("1014", FailedOperation.Close);
                    if (del(Request["StrategyId"]))
                    {
                        Response.Write("<script type='text/javascript'>alert('删除成功！');location.href='GwStrategy.aspx';</script>");
                        // Response.End stops processing here, so the redirect script is the whole
                        // response.
                        Response.End();
                    }
                    else
                    {
                        Response.Write("<script type='text/javascript'>alert('删除失败！');location.href='GwStrategy.aspx';</script>");
                        Response.End();
                    }
                }
                else if (Action == "delSelect")
                {
                    CheckRight("1014", FailedOperation.Close);
                    // Splits on commas, so "3,7" deletes ids "3" and "7". "3,,7" also passes an
                    // empty id to del. A missing StrategyId throws here.
                    string[] ids = Request["StrategyId"].Split(",".ToCharArray());
                    bool result = true;
                    foreach (string id in ids)
                    {
                        // Every id is tried; the alert reports success only when all were deleted.
                        result = del(id) && result;
                    }

                    if (result)
                    {
                        Response.Write("<script type='text/javascript'>alert('删除成功！');location.href='GwStrategy.aspx';</script>");
                        Response.End();
                    }
                    else
                    {
                        Response.Write("<script type='text/javascript'>alert('删除失败！');location.href='GwStrategy.aspx';</script>");
                        Response.End();
                    }
                }
                else
                {
                    // Any other action value is checked against the add right.
                    CheckRight("1011", FailedOperation.Close);
                }
            }
        }
    }

    protected bool del(string StrategyId)
    {
        return new GwStrategyDao().delById(StrategyId);
    }

    protected void add()
    {
        GwStrategy Strategy = new GwStrategy();
        // A missing or non-numeric id becomes 0.
        Strategy.StrategyId = DataConverter.StrToInt(Request["StrategyId"], 0);
        Strategy.StrategyName = Request["StrategyName"];
        Strategy.WordList = Request["WordList"];
        Strategy.PatternList = Request["PatternList"];
        GwStrategyDao dao = new GwStrategyDao();
        // A duplicate name writes the alert and ends the response, so InsertInfo is never reached.
        if (dao.hasName(Strategy.StrategyName))
        {
            Response.Write("<script type='text/javascript'>alert('该策略名称已经存在！');history.go(-1);</script>");
            Response.End();
        }
        if (dao.InsertInfo(Strategy))
        {
            Response.Write("<script type='text/javascript'>alert('添加成功！');location.href='GwStrategy.aspx';</script>");
            Response.End();
        }
        else
        {
            // Goes back in browser history rather than to the list, so the user returns to the
            // form.
            Response.Write("<script type='text/javascript'>alert('添加失败！');history.go(-1);</script>");
            Response.End();
        }
    }

    protected void edit()
    {
        GwStrategy Strategy = new GwStrategy();
        Strategy.StrategyId = DataConverter.StrToInt(Request["StrategyId"], 0);
        Strategy.StrategyName = Request["StrategyName"];
        Strategy.WordList = Request["WordList"];
        Strategy.PatternList = Request["PatternList"];
        GwStrategyDao dao = new GwStrategyDao();
        // Passes the id as concatenated text, so 12 becomes "12" and a missing id becomes "0".
        if (dao.hasName(Strategy.StrategyName, Strategy.StrategyId + ""))
        {
            Response.Write("<script type='text/javascript'>alert('该策略名称已经存在！');history.go(-1);</script>");
            Response.End();
        }
        // This is reached only when hasName returned false, because the duplicate branch ends the
        // response.
        if (dao.UpdateInfo(Strategy))
        {
            Response.Write("<script type='text/javascript'>alert('修改成功！');location.href='GwStrategy.aspx';</script>");
            Response.End();
        }
        else
        {
            Response.Write("<script type='text/javascript'>alert('修改失败！');history.go(-1);</script>");
            Response.End();
        }
    }
}
