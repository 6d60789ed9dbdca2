using Common;
using Dao;
using Model;
using Newtonsoft.Json;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

public partial class _GwDm : PageBase<SysUser>
{
    
}
