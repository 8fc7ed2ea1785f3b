/*
 * Code-behind for a static page; its load handler does nothing.
 */
using System;

namespace ComputerStore
{
    public class careers : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
