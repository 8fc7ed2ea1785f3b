/*
 * Fills the master page's two header placeholders from the session: a greeting with a sign-out
 * link and an orders link for a signed-in user, or sign-in and register links when loggedIn is
 * absent.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace ComputerStore
{
    public partial class Site1 : System.Web.UI.MasterPage
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (Session["loggedIn"] != null)
            {
                // When loggedIn is set to anything other than "true", neither branch runs and both
                // placeholders stay empty.
                if (Session["loggedIn"].ToString() == "true")
                {
                    string fName = Session["fName"].ToString();
                    string username = Session["username"].ToString();
                    signInOrOut.Controls.Add(new Literal { Text = "<a id = \"signInOut\" href = \"signOut.aspx\" > Hello " + HttpUtility.HtmlEncode(fName) + ", Sign out</a>" });
                    registerHolder.Controls.Add(new Literal { Text = "<a href = \"orders.aspx?username=" + HttpUtility.UrlEncode(username) + "\" >Orders</a>" });
                    return;
                }
            }
            else
            {
                signInOrOut.Controls.Add(new Literal { Text = "<a href =\"Login.aspx\" > Hello, Sign in</a>" });
                registerHolder.Controls.Add(new Literal { Text = "<a href = \"Register.aspx\" >Register</a>" });
            }
        }

    }
}
