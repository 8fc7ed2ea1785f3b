/*
 * Code-behind for a page whose load handler does no work.
 */
using System;

namespace ComputerStore
{
    public class about : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
