/*
 * Shows one order's invoice, chosen by the order_no query value, to the customer who owns it.
 * Page_Load first compares the order's username with the one Login stores in session and redirects
 * on a mismatch, then fills the header labels and asks get_order_items for the line items.
 * get_order_items turns the order's package rows and product rows into HTML, looking up each
 * model's display name with getColValue. getRows loads all of a table's rows for the order, and
 * getColValue reads a single column, opening its own connection per call, so one package row alone
 * costs nine lookups.
 */
using System;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data;
using System.Web.UI;

namespace ComputerStore
{
    public partial class invoice : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            //an invoice is shown only to the signed-in customer who placed the order
            if (Session["username"] == null || getColValue("orders", "order_no", Convert.ToString(Request.QueryString["order_no"]), "username") != Session["username"].ToString())
            {
                // Response.Redirect with one argument ends the response, so no label below is
                // filled for a visitor who fails the check. An unknown order_no also fails, since
                // getColValue then returns "Error!". Testing Session for null first keeps ToString
                // from being called when nobody is signed in.
                Response.Redirect("Login.aspx");
            }
            // This value comes from the query string rather than the database, so it is
            // HTML-encoded before display.
            orderNoLabel.Text = System.Web.HttpUtility.HtmlEncode(Request.QueryString["order_no"].ToString());
            orderDateLabel.Text = getColValue("orders", "order_no", Request.QueryString["order_no"].ToString(), "order_date");
            // The total is read once and reused for the top and bottom labels.
            string orderTotal = getColValue("orders", "order_no", Request.QueryString["order_no"].ToString(), "order_total");
            orderTotalLabel.Text = orderTotal;
            orderItemsHolder.Text = get_order_items();
            bottomTotalLabel.Text = orderTotal;
        }
        /// <summary>
        /// Builds the line-item markup into a StringWriter; Page_Load places the result in a
        /// Literal, so it is rendered as HTML. Package rows are written before product rows, each
        /// as a div.review holding a left part with names and a right part with quantity and price.
        /// </summary>
        protected string get_order_items()
        {
            StringWriter sw = new StringWriter();
            // Both sets hold only rows whose order_no matches; when there are none, their loops
            // render nothing.
            DataSet packageDataSet = getRows("orders_package", Request.QueryString["order_no"].ToString());
            DataSet productDataSet = getRows("orders_product", Request.QueryString["order_no"].ToString());

            using (HtmlTextWriter htmlWriter = new HtmlTextWriter(sw))
            {

                if (packageDataSet != null)
                {
                    foreach (DataRow x in packageDataSet.Tables["orders_package"].Rows)
                    {
                        // Each package row names nine models, and every name costs its own
                        // getColValue query against the matching table; a model with no row there
                        // shows "Error!".
                        string packageName = getColValue("packages", "model", x["package_model"].ToString(), "name");
                        string monitorName = getColValue("monitors", "model", x["monitor_model"].ToString(), "name");
                        string keyboardsName = getColValue("keyboards", "model", x["keyboard_model"].ToString(), "name");
                        string miceName = getColValue("mice", "model", x["mouse_model"].ToString(), "name");
                        string harddrivesName = getColValue("harddrives", "model", x["harddrive_model"].ToString(), "name");
                        string ramName = getColValue("ram", "model", x["ram_model"].ToString(), "name");
                        string cpuName = getColValue("cpu", "model", x["cpu_model"].ToString(), "name");
                        string gpuName = getColValue("gpu", "model", x["gpu_model"].ToString(), "name");
                        string operatingsysName = getColValue("operatingsys", "model", x["os_model"].ToString(), "name");
                        string quantity = x["quantity"].ToString();
                        string price = x["price"].ToString();

                        //css classes
                        string containerClass = "review";
                        string leftClass = "left-review";
                        string rightClass = "right-review";

                        // AddAttribute queues an attribute for the next RenderBeginTag, so it must
                        // come just before the tag it belongs to; each RenderEndTag closes the
                        // most recently opened tag.
                        htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, containerClass);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                        htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, leftClass);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H4);
                                htmlWriter.Write(packageName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(monitorName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(keyboardsName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(miceName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(harddrivesName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(ramName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(cpuName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(gpuName);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.H6);
                                htmlWriter.Write(operatingsysName);
                            htmlWriter.RenderEndTag();
                        htmlWriter.RenderEndTag();
                        htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, rightClass);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                                htmlWriter.Write("Quantity: ");
                                htmlWriter.Write(quantity);
                            htmlWriter.RenderEndTag();
                            htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                                htmlWriter.Write("Price: ");
                                htmlWriter.Write(price);
                            htmlWriter.RenderEndTag();
                        // These two calls close the right div and then the outer review div,
                        // balancing the three divs opened for this row.
                        htmlWriter.RenderEndTag();
                        htmlWriter.RenderEndTag();
                    }
                }
                if(productDataSet != null)
                {
                    foreach (DataRow x in productDataSet.Tables["orders_product"].Rows)
                    {
                        // product_type names the table to search, so one loop serves every product
                        // kind; for example, a row with type ram and model R1 reads name from
                        // `ram` where model = R1.
                        string prodType = x["product_type"].ToString();
                        string prodModel = x["product_model"].ToString();
                        string prodName = getColValue(prodType, "model", prodModel, "name");
                        string quantity = x["quantity"].ToString();
                        // Product rows keep the price in unit_price, unlike the price column of
                        // package rows.
                        string price = x["unit_price"].ToString();

                        //css classes
                        string containerClass = "review";
                        string leftClass = "left-review";
                        string rightClass = "right-review";

                        htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, containerClass);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                        htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, leftClass);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.H4);
                        htmlWriter.Write(prodName);
                        htmlWriter.RenderEndTag();
                        htmlWriter.RenderEndTag();
                        htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, rightClass);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                        htmlWriter.Write("Quantity: ");
                        htmlWriter.Write(quantity);
                        htmlWriter.RenderEndTag();
                        htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                        htmlWriter.Write("Price: ");
                        htmlWriter.Write(price);
                        htmlWriter.RenderEndTag();
                        htmlWriter.RenderEndTag();
                        htmlWriter.RenderEndTag();
                    }
                }
            }

            return sw.ToString();
        }
        /// <summary>
        /// Loads every row of table type whose order_no equals id into a DataSet table named after
        /// type, which is why get_order_items can index Tables by the same name. Errors are written
        /// to the console and rethrown, and finally closes the connection however the fill ends.
        /// </summary>
        private DataSet getRows(string type, string id)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
           
            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = connectionString;

            DataSet set = new DataSet();
            try {
                conn.Open();

                // Table names cannot be SQL parameters, so type is placed into the text and only
                // the order number is bound.
                string query = "SELECT * FROM `" + type +"` WHERE `order_no` = @id;";

                MySqlDataAdapter adapter = new MySqlDataAdapter(query, conn);
                adapter.SelectCommand.Parameters.AddWithValue("@id", id);
                adapter.Fill(set, type);

                

            } catch (Exception e) {
                Console.WriteLine(e.ToString());
                throw;
            } finally {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return set;
        }
        protected string getColValue(string tableName, string discriminator, string id, string column)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;

            using (MySqlConnection conn = new MySqlConnection())
            {
                conn.ConnectionString = connectionString;
                conn.Open();

                MySqlCommand cmd = new MySqlCommand();
                cmd.CommandText = "SELECT " + column + " FROM `" + tableName + "` WHERE " + discriminator + " = @id;";
                cmd.Parameters.AddWithValue("@id", id);
                cmd.Connection = conn;

                object result = cmd.ExecuteScalar();
                conn.Close();
                if (result != null)
                {
                    return Convert.ToString(result);
                }
                return "Error!";
            }
        }
    }
}
