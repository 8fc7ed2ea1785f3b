/*
 * Shows a signed-in customer's past orders as a list of links. Page_Load asks getPrevOrders for
 * the markup. getPrevOrders takes the username from the session, has getOrders read that user's
 * rows from the orders table into a DataSet, and renders one div with an invoice link per row. An
 * empty string back means no rows were written, and the page then shows a fallback message
 * instead.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySql.Data.MySqlClient;
using System.IO;

namespace ComputerStore.MemberPages
{
    public partial class orders : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string prevOrders = getPrevOrders();

            // getPrevOrders returns an empty string when the query matched no rows, because
            // nothing was written to the StringWriter.
            if (prevOrders != ""){
                orderHolder.Text = prevOrders;
            }
            else{
                orderHolder.Text = "You have not made any orders!";
            }
        }

        protected string getPrevOrders()
        {
            if (Session["username"] == null)
            {
                //only a signed-in customer has orders to see
                Response.Redirect("~/Login.aspx");
            }
            // Response.Redirect with only a URL ends the request, so this line runs only when a
            // username is in the session.
            string username = Session["username"].ToString();
            DataSet ds = getOrders(username);
            StringWriter sw = new StringWriter();
            if (ds != null)
            {

                using (HtmlTextWriter writer = new HtmlTextWriter(sw))
                {
                    // The table name matches the one given to adapter.Fill in getOrders. For
                    // example, order 12 becomes a div of class invoiceLinkStyle holding a link to
                    // invoice.aspx?order_no=12 that reads "Order #12 - date - Total Price: total".
                    foreach (DataRow order in ds.Tables["orders"].Rows){

                        string order_no = order["order_no"].ToString();
                        string order_date = order["order_date"].ToString();
                        string order_total = order["order_total"].ToString();
                        string invoiceUrl = "invoice.aspx?order_no=" + order_no;
                        string invoiceLink = "Order #" + order_no + " - " + order_date + " - Total Price: " + order_total;

                        writer.AddAttribute(HtmlTextWriterAttribute.Class, "invoiceLinkStyle");
                        writer.RenderBeginTag(HtmlTextWriterTag.Div); // Begin #1
                        writer.AddAttribute(HtmlTextWriterAttribute.Href, invoiceUrl);
                        writer.RenderBeginTag(HtmlTextWriterTag.A);
                        writer.Write(invoiceLink);
                        writer.RenderEndTag();
                        writer.RenderEndTag();  // End #1
                    }
                }

                return sw.ToString();
            }
            else
            {
                
                return "";
            }
        }

        private DataSet getOrders(string username)
        {

            //initialize SQL connection
            MySqlConnection conn = new MySqlConnection();

            conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            DataSet ds = new DataSet();

            try
            {

                conn.Open(); // MySQL connection

                string query = "SELECT * FROM `orders` WHERE `username` = @username;";

                MySqlDataAdapter adapter = new MySqlDataAdapter(query, conn);
                adapter.SelectCommand.Parameters.AddWithValue("@username", username);

                // Each orders row for this username, with every column, goes into a table named
                // orders.
                adapter.Fill(ds, "orders");

            }
            catch (Exception ex)
            {
                // A failure is written to the console and rethrown, so the caller gets the
                // exception rather than a partly filled DataSet; the finally block still closes
                // the connection.
                Console.WriteLine(ex.ToString());
                throw;
            }
            finally
            {

                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }

            }

            return ds;
        }
    }
}
