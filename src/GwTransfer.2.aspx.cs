using System;
using System.Web;
using System.Web.SessionState;

public partial class GwTransfer : System.Web.UI.Page
{
    protected void Page_Load(object sender, EventArgs e)
    {

    }
}
