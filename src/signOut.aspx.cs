/*
 * Signs the user out on load. It clears the session's login keys, gives both cart cookies a past
 * expiry so the browser drops them, then redirects to default.aspx.
 */
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComputerStore
{
    public partial class signOut : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            Session.Remove("username");
            Session.Remove("fName");
            Session.Remove("loggedIn");

            //Remove cookies
            Response.Cookies["productOrders"].Expires = DateTime.Now.AddDays(-1);
            Response.Cookies["packageOrders"].Expires = DateTime.Now.AddDays(-1);

            Response.Redirect("default.aspx");
        }
    }
}
