using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using SyleTo;
using SyleTo.WebControls;
