/*
 * Builds the shopping cart page from two cookies and turns the cart into a stored order.
 * getProductOrders and getPackageOrders parse the productOrders and packageOrders cookies into
 * DataTables. The two tile generators render one tile per row, look up names and prices with
 * getColValue, and add each line's cost to productsTotal. orderTotal turns that running sum into
 * the final amount using the rates, so it gives the cart's figure only after the generators have
 * run in the same request. submitOrder_Click writes the order header, then one row per package and
 * per product, inside one transaction, and transfers to the invoice page.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.Services;
using System.Web.UI.HtmlControls;
using MySql.Data.MySqlClient;
using System.IO;

namespace ComputerStore
{
    public partial class shoppingCart : System.Web.UI.Page
    {
        //the rates of the order's total, as the page script (scripts/cart.js) shows them
        private const double EVH_RATE = 0.01;
        private const double PST_RATE = 0.08;
        private const double GST_RATE = 0.05;

        //the products' and packages' total at the shop's prices, summed by the tile generators
        private double productsTotal = 0;

        /// <summary>
        /// Renders the package tiles before the product tiles and joins them with packages first.
        /// Both generators add to productsTotal, so any postback event handler, which runs after
        /// this load handler, finds the field already holding the cart's sum.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            string packageTiles = packageOrderTileGenerator();
            string productTiles = productOrderTileGenerator();

            // Each generator returns its message only when its cookie is missing. It returns an
            // empty string when the cookie exists but no entry is shown, because every quantity is
            // "0" or every entry is malformed. Both cases count as nothing to show.
            if ((productTiles == "" || productTiles == "You have not ordered any products!") &&
                (packageTiles == "" || packageTiles == "You have not ordered any packages!")){
                ordersLiteral.Text = "Your Shopping Cart Is Empty!";
            }
            else
            {
                // When only one side has tiles, the other side's text is blanked, so a "not
                // ordered" message never appears beside real tiles; when both sides have tiles,
                // both are kept.
                if (packageTiles != "" && packageTiles != "You have not ordered any packages!")
                {
                    if (productTiles == "" || productTiles == "You have not ordered any products!")
                    {
                        productTiles = "";
                    }
                }
                else
                {
                    packageTiles = "";
                }
                ordersLiteral.Text = packageTiles + productTiles;
            }

            // The button's client-side call passes the username when loggedIn is "true", and the
            // literal notLoggedIn in every other case, including a loggedIn value other than
            // "true".
            if (Session["loggedIn"] != null)
            {
                if (Session["loggedIn"].ToString() == "true")
                {
                    string username = Session["username"].ToString();
                    submitOrder.OnClientClick = "placeOrder('" + username + "')";
                    return;
                }
            }

            submitOrder.OnClientClick = "placeOrder('notLoggedIn');";

        }

        /// <summary>
        /// Renders one tile per product row with a nonzero quantity, in cookie order. Each tile has
        /// an image, the name, a quantity box, an Update Quantity link that passes productOrders
        /// and the model to updateQuantity, and the line total. Returns the message only when the
        /// cookie is absent.
        /// </summary>
        protected string productOrderTileGenerator(){
            DataTable productOrders = getProductOrders();
            if (productOrders != null)
            {
                StringWriter sw = new StringWriter();

                // Disposing the HtmlTextWriter leaves the StringWriter's text in place, and that
                // text is read after the block.
                using (HtmlTextWriter writer = new HtmlTextWriter(sw))
                {
                    foreach (DataRow orderedProduct in productOrders.Rows)
                    {
                        string prodType = orderedProduct["type"].ToString();
                        string prodModel = orderedProduct["model"].ToString();
                        string prodQuantity = orderedProduct["quantity"].ToString();

                        // Only the exact string "0" is skipped; any other text reaches
                        // double.Parse, which throws on a non-numeric quantity.
                        if (prodQuantity != "0")
                        {
                            // These are two lookups per row, one query each, and the product's
                            // type selects the table. A model missing from that table gives "" for
                            // the price, and double.Parse then throws.
                            string prodName = getColValue("name", prodType, prodModel);
                            string prodPrice = getColValue("price", prodType, prodModel);
                            // Example: price 12.50 and quantity 2 give 25, which is shown in the
                            // tile and added to the running total that orderTotal uses.
                            double itemTotal = double.Parse(prodPrice) * double.Parse(prodQuantity);
                            productsTotal += itemTotal;

                            string divClass = "reviewTile";
                            string divName = "productOrder-name";
                            string divType = "align-right small-right";
                            string divTotal = "prodTotalPrice";

                            // For example, type cpu and model X1 give images/products/cpu/X1.jpg.
                            string imagePath = "images/products/" + prodType + "/" + prodModel + ".jpg";

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divClass);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);

                            //Image File:
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, imagePath);
                            //Alt:
                            writer.AddAttribute(HtmlTextWriterAttribute.Alt, prodModel);
                            //Title:
                            writer.AddAttribute(HtmlTextWriterAttribute.Title, prodModel);
                            //Width:
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100");
                            //Height:
                            writer.AddAttribute(HtmlTextWriterAttribute.Height, "100");
                            //Styling:
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divName);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.Write(prodName);
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divType);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);

                            writer.RenderBeginTag(HtmlTextWriterTag.Form);
                            writer.AddAttribute(HtmlTextWriterAttribute.For, "quantity");
                            writer.RenderBeginTag(HtmlTextWriterTag.Label);
                            writer.Write("Quantity: ");
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                            writer.AddAttribute(HtmlTextWriterAttribute.Name, "quantity");
                            // The same model string serves as this input's id and as the second
                            // updateQuantity argument below.
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, prodModel);
                            writer.AddAttribute(HtmlTextWriterAttribute.Size, "2");
                            writer.AddAttribute(HtmlTextWriterAttribute.Value, prodQuantity);
                            writer.RenderBeginTag(HtmlTextWriterTag.Input);
                            writer.RenderEndTag();

                            writer.WriteBreak();

                            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "updateQuantity('productOrders','" + prodModel + "')");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "small-link");
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.Write("Update Quantity");
                            writer.RenderEndTag();
                            writer.WriteBreak();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divTotal);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            // itemTotal uses the default double-to-string conversion, so 25 shows
                            // as "$25" with no cents.
                            writer.Write("Total: $" + itemTotal);
                            writer.RenderEndTag();
                            // These three closings end the form, the right-hand div and the tile
                            // div, in that order, matching the opens above.
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                        }
                    }
                }

                return sw.ToString();
            }
            return "You have not ordered any products!";
        }

        /// <summary>
        /// Uses the same tile layout as products, plus a components block that names each of the
        /// package's eight parts. Each name is looked up in its own table from the model codes
        /// stored in the cookie entry. The price comes from the packages table, not from the
        /// cookie's price field.
        /// </summary>
        protected string packageOrderTileGenerator()
        {
            DataTable packageOrders = getPackageOrders();
            if (packageOrders != null)
            {
                StringWriter sw = new StringWriter();

                using (HtmlTextWriter writer = new HtmlTextWriter(sw))
                {
                    foreach (DataRow row in packageOrders.Rows)
                    {
                        string prodModel = row["model"].ToString();
                        // The name is looked up before the quantity check, so a row with quantity
                        // "0" still costs one query but renders nothing.
                        string prodName = getColValue("name", "packages", prodModel);
                        string prodQuantity = row["quantity"].ToString();
                        if (prodQuantity != "0")
                        {
                            string prodPrice = getColValue("price", "packages", prodModel);
                            double itemTotal = double.Parse(prodPrice) * double.Parse(prodQuantity);
                            productsTotal += itemTotal;

                            // Each shown package needs eight more queries, one per part. A code
                            // with no match shows as an empty name; no error is raised, because
                            // names are not parsed.
                            string monitorName = getColValue("name", "monitors", row["monitor"].ToString());
                            string keyboardName = getColValue("name", "keyboards", row["keyboard"].ToString());
                            string mouseName = getColValue("name", "mice", row["mouse"].ToString());
                            string hardDriveName = getColValue("name", "harddrives", row["harddrive"].ToString());
                            string ramName = getColValue("name", "ram", row["ram"].ToString());
                            string cpuName = getColValue("name", "cpu", row["cpu"].ToString());
                            string gpuName = getColValue("name", "gpu", row["gpu"].ToString());
                            string osName = getColValue("name", "operatingsys", row["operatingsys"].ToString());

                            string divClass = "reviewTile";
                            string divName = "order-name";
                            string divType = "align-right small-right";
                            string divTotal = "prodTotalPrice";
                            string divComponents = "components";

                            // Package images sit in one folder and are keyed only by the package
                            // model.
                            string imagePath = "images/products/packages/" + prodModel + ".jpg";

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divClass);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);

                            //Image File:
                            writer.AddAttribute(HtmlTextWriterAttribute.Src, imagePath);
                            //Alt:
                            writer.AddAttribute(HtmlTextWriterAttribute.Alt, prodModel);
                            //Title:
                            writer.AddAttribute(HtmlTextWriterAttribute.Title, prodModel);
                            //Width:
                            writer.AddAttribute(HtmlTextWriterAttribute.Width, "100");
                            //Height:
                            writer.AddAttribute(HtmlTextWriterAttribute.Height, "100");
                            //Styling:
                            writer.AddAttribute(HtmlTextWriterAttribute.Style, "float:left");
                            writer.RenderBeginTag(HtmlTextWriterTag.Img);
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divName);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.Write(prodName);
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divComponents);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            //Monitor
                            writer.Write("Monitor: " + monitorName);
                            writer.WriteBreak();
                            //Keyboard
                            writer.Write("Keyboard: " + keyboardName);
                            writer.WriteBreak();
                            //Mouse
                            writer.Write("Mouse: " + mouseName);
                            writer.WriteBreak();
                            //Hard Drive
                            writer.Write("Hard Drive: " + hardDriveName);
                            writer.WriteBreak();
                            //Memory
                            writer.Write("Memory: " + ramName);
                            writer.WriteBreak();
                            //Processor
                            writer.Write("Processor: " + cpuName);
                            writer.WriteBreak();
                            //Graphics Card
                            writer.Write("Graphics Card: " + gpuName);
                            writer.WriteBreak();
                            //Operating System
                            writer.Write("Operating System: " + osName);
                            writer.WriteBreak();
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divType);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);

                            writer.RenderBeginTag(HtmlTextWriterTag.Form);
                            writer.AddAttribute(HtmlTextWriterAttribute.For, "quantity");
                            writer.RenderBeginTag(HtmlTextWriterTag.Label);
                            writer.Write("Quantity: ");
                            writer.RenderEndTag();

                            writer.AddAttribute(HtmlTextWriterAttribute.Type, "text");
                            writer.AddAttribute(HtmlTextWriterAttribute.Name, "quantity");
                            writer.AddAttribute(HtmlTextWriterAttribute.Id, prodModel);
                            writer.AddAttribute(HtmlTextWriterAttribute.Size, "2");
                            writer.AddAttribute(HtmlTextWriterAttribute.Value, prodQuantity);
                            writer.RenderBeginTag(HtmlTextWriterTag.Input);
                            writer.RenderEndTag();

                            writer.WriteBreak();

                            // The first argument is the package cookie's name, just as
                            // productOrders is for product tiles.
                            writer.AddAttribute(HtmlTextWriterAttribute.Onclick, "updateQuantity('packageOrders','" + prodModel + "')");
                            writer.AddAttribute(HtmlTextWriterAttribute.Class, "small-link");
                            writer.RenderBeginTag(HtmlTextWriterTag.A);
                            writer.Write("Update Quantity");
                            writer.RenderEndTag();
                            writer.WriteBreak();

                            writer.AddAttribute(HtmlTextWriterAttribute.Class, divTotal);
                            writer.RenderBeginTag(HtmlTextWriterTag.Div);
                            writer.Write("Total: $" + itemTotal);
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                            writer.RenderEndTag();
                        }
                    }
                }

                return sw.ToString();
            }
            return "You have not ordered any packages!";
        }

        /// <summary>
        /// Parses the productOrders cookie into rows of type, model and quantity, with entries
        /// split by '|' and fields by ','. Example: "cpu,X1,2|ram,R8,1" gives two rows, while an
        /// entry such as "cpu,X1" has two fields instead of three and is dropped. Returns null only
        /// when the cookie is absent, and an empty table when no entry is complete.
        /// </summary>
        protected DataTable getProductOrders()
        {
            DataTable products = new DataTable();
            
            products.Columns.AddRange(new DataColumn[] { new DataColumn("type"), new DataColumn("model"), new DataColumn("quantity") });

            // One buffer is reused for every entry; Rows.Add copies its values into the new row,
            // so later entries do not change earlier rows.
            string[] items = new string[products.Columns.Count];
            if (Request.Cookies["productOrders"] != null)
            {
                string valFromCookie = Request.Cookies["productOrders"].Value;

                foreach (string itemFromCookie in valFromCookie.Split('|')) //orderitems
                {
                    string[] splitText = itemFromCookie.Split(',');
                    if (splitText.Length != items.Length)
                    {
                        //an entry without all its fields is left out
                        continue;
                    }
                    for (int i = 0; i < splitText.Length; i++)
                    {
                        items[i] = splitText[i];
                    }

                    products.Rows.Add(items[0], items[1], items[2]);
                }

                return products;
            }

            return null;
        }

        /// <summary>
        /// Uses the same parsing for packageOrders, with eleven fields per entry in column order:
        /// model, quantity, price, then the eight part models.
        /// </summary>
        protected DataTable getPackageOrders()
        {
            DataTable packages = new DataTable();

            packages.Columns.AddRange(new DataColumn[] { new DataColumn("model"), new DataColumn("quantity"), 
                new DataColumn("price"),new DataColumn("monitor"),new DataColumn("keyboard"),
                new DataColumn("mouse"),new DataColumn("harddrive"),new DataColumn("ram"),
                new DataColumn("cpu"),new DataColumn("gpu"),new DataColumn("operatingsys") });

            string[] items = new string[packages.Columns.Count];
            if (Request.Cookies["packageOrders"] != null)
            {
                string valFromCookie = Request.Cookies["packageOrders"].Value;

                foreach (string itemFromCookie in valFromCookie.Split('|')) //orderitems
                {
                    string[] splitText = itemFromCookie.Split(',');
                    if (splitText.Length != items.Length)
                    {
                        //an entry without all its fields is left out
                        continue;
                    }
                    for (int i = 0; i < splitText.Length; i++)
                    {
                        items[i] = splitText[i];
                    }

                    packages.Rows.Add(items[0], items[1], items[2], items[3], items[4],
                        items[5], items[6], items[7], items[8], items[9], items[10]);
                }

                return packages;
            }

            return null;
        }

        /// <summary>
        /// Reads one column from the row whose model matches, in the table named by type, and
        /// returns it as a string. The table name is wrapped in backticks with any backtick
        /// doubled, and the model is passed as a parameter. columnName is placed in the query as
        /// given, and the callers here pass only name or price. If several rows match, the last one
        /// read wins; if none match, the result is "".
        /// </summary>
        private string getColValue(string columnName, string type, string model)
        {

            using (MySqlConnection conn = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString))
            {
                //open connection
                conn.Open();

                string value = "";

                MySqlCommand cmd = conn.CreateCommand();
                // Example: type harddrives gives `harddrives`, and a type a`b becomes `a``b`.
                string table = "`" + type.Replace("`", "``") + "`";
                cmd.CommandText = "SELECT `" + columnName + "` FROM " + table + " WHERE " + table + ".model = @model;";
                cmd.Parameters.AddWithValue("@model", model);
                MySqlDataReader dataReader = cmd.ExecuteReader();

                if (dataReader.HasRows)
                {
                    while (dataReader.Read())
                    {
                        value = dataReader[columnName].ToString();
                    }
                }

                conn.Close();
                // The using block disposes the connection again on exit, so the explicit Close
                // calls are not the only cleanup.
                dataReader.Close();
                return value;
            }
        }

        //the order's total from the shop's prices: the products, the EVH on them, then the PST and GST on the subtotal, each to the cent
        protected double orderTotal()
        {
            // cents rounds half up to two places: 0.125 becomes floor(12.5 + 0.5) / 100 = 0.13.
            Func<double, double> cents = x => Math.Floor(x * 100 + 0.5) / 100;
            // productsTotal is zero unless a tile generator has already run in this request,
            // because each request gets a new page object.
            double products = cents(productsTotal);
            // Each tax is rounded on its own before it is added. With productsTotal 100: EVH 1.00,
            // subtotal 101.00, PST 8.08, GST 5.05, total 114.13.
            double subtotal = cents(products + cents(products * EVH_RATE));
            return cents(subtotal + cents(subtotal * PST_RATE) + cents(subtotal * GST_RATE));
        }

        /// <summary>
        /// Runs on postback after Page_Load, whose tile generators have already filled
        /// productsTotal from the current cookies, so orderTotal matches the cart as rendered
        /// again. Does nothing unless loggedIn is "true". Writes the orders row and reads its new
        /// number. Then inserts one orders_package row per package and one orders_product row per
        /// product with a nonzero quantity, and transfers to the invoice for that number.
        /// </summary>
        public void submitOrder_Click(object sender, EventArgs e)
        {
            if (Session["loggedIn"] != null)
            {
                if (Session["loggedIn"].ToString() == "true")
                {
                    using (MySqlConnection conn = new MySqlConnection())
                    {
                        conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
                        conn.Open();
                        //the order and its items are stored together or not at all
                        MySqlTransaction transaction = conn.BeginTransaction();

                        string username = Session["username"].ToString();
                        MySqlCommand cmd = new MySqlCommand();
                        cmd.CommandText = "INSERT INTO `orders` (username, order_date, order_total) VALUES (@username, @order_date, @order_total);";
                        cmd.Parameters.AddWithValue("@username", username);
                        // The date is stored as yyyy-MM-dd text taken from the server's local
                        // clock.
                        cmd.Parameters.AddWithValue("@order_date", DateTime.Now.ToString("yyyy-MM-dd"));
                        // The total is computed on the server from current table prices, not taken
                        // from the cookie.
                        cmd.Parameters.AddWithValue("@order_total", orderTotal());
                        cmd.Connection = conn;
                        //execute query
                        cmd.ExecuteNonQuery();

                        //get Last inserted order_No
                        cmd.CommandText = "SELECT LAST_INSERT_ID();";

                        string order_no = "";
                        object result = cmd.ExecuteScalar();

                        // ExecuteScalar yields null only when there is no result row; order_no
                        // then stays "" and the item inserts carry that empty value.
                        if (result != null)
                        {
                            order_no = Convert.ToString(result);
                        }

                        DataTable packageItems = getPackageOrders();

                        if (packageItems != null)
                        {
                            MySqlCommand packageCmd = new MySqlCommand();
                            packageCmd.CommandText = "INSERT INTO `orders_package` (order_no, monitor_model, keyboard_model, mouse_model, harddrive_model, ram_model, cpu_model, gpu_model, os_model, quantity, price, package_model) VALUES " +
                                    "(@order_no, @monitor_model, @keyboard_model, @mouse_model, @harddrive_model, @ram_model, @cpu_model, @gpu_model, @os_model, @quantity, @price, @package_model);";
                            // The parameters are declared once and their values overwritten for
                            // each row, so one command serves every package insert.
                            packageCmd.Parameters.AddWithValue("@order_no", order_no);
                            packageCmd.Parameters.Add("@monitor_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@keyboard_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@mouse_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@harddrive_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@ram_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@cpu_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@gpu_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@os_model", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@quantity", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@price", MySqlDbType.VarChar);
                            packageCmd.Parameters.Add("@package_model", MySqlDbType.VarChar);

                            foreach (DataRow orderedPackage in packageItems.Rows)
                            {
                                // The model is set before the quantity check, but the command runs
                                // only for rows whose quantity is not "0", so skipped rows insert
                                // nothing.
                                packageCmd.Parameters["@package_model"].Value = orderedPackage["model"].ToString();

                                string prodQuantity = orderedPackage["quantity"].ToString();
                                if (prodQuantity != "0")
                                {
                                    packageCmd.Parameters["@quantity"].Value = orderedPackage["quantity"].ToString();
                                    // The price is looked up fresh from the packages table for
                                    // each row; the cookie's price field is not used.
                                    packageCmd.Parameters["@price"].Value = getColValue("price", "packages", orderedPackage["model"].ToString());
                                    packageCmd.Parameters["@monitor_model"].Value = orderedPackage["monitor"].ToString();
                                    packageCmd.Parameters["@keyboard_model"].Value = orderedPackage["keyboard"].ToString();
                                    packageCmd.Parameters["@mouse_model"].Value = orderedPackage["mouse"].ToString();
                                    packageCmd.Parameters["@harddrive_model"].Value = orderedPackage["harddrive"].ToString();
                                    packageCmd.Parameters["@ram_model"].Value = orderedPackage["ram"].ToString();
                                    packageCmd.Parameters["@cpu_model"].Value = orderedPackage["cpu"].ToString();
                                    packageCmd.Parameters["@gpu_model"].Value = orderedPackage["gpu"].ToString();
                                    packageCmd.Parameters["@os_model"].Value = orderedPackage["operatingsys"].ToString();

                                    packageCmd.Connection = conn;
                                    //execute query
                                    packageCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        DataTable orderedItems = getProductOrders();

                        if (orderedItems != null)
                        {
                            MySqlCommand productCmd = new MySqlCommand();
                            productCmd.CommandText = "INSERT INTO `orders_product` (order_no, product_model, quantity, unit_price, product_type) VALUES (@order_no, @product_model, @quantity, @unit_price, @product_type);";
                            productCmd.Parameters.AddWithValue("@order_no", order_no);
                            productCmd.Parameters.Add("@product_model", MySqlDbType.VarChar);
                            productCmd.Parameters.Add("@quantity", MySqlDbType.VarChar);
                            productCmd.Parameters.Add("@unit_price", MySqlDbType.VarChar);
                            productCmd.Parameters.Add("@product_type", MySqlDbType.VarChar);

                            foreach (DataRow product in orderedItems.Rows)
                            {
                                productCmd.Parameters["@product_model"].Value = product["model"].ToString();
                                string prodQuantity = product["quantity"].ToString();
                                if (prodQuantity != "0")
                                {
                                    productCmd.Parameters["@quantity"].Value = product["quantity"].ToString();
                                    // The unit price comes from the table named by the product's
                                    // type, the same lookup the tile used.
                                    productCmd.Parameters["@unit_price"].Value = getColValue("price", product["type"].ToString(), product["model"].ToString());
                                    productCmd.Parameters["@product_type"].Value = product["type"].ToString();

                                    productCmd.Connection = conn;
                                    //execute query
                                    productCmd.ExecuteNonQuery();
                                }
                            }
                        }

                        // Commit is reached only after every insert has succeeded; an exception
                        // before this point leaves the method without committing.
                        transaction.Commit();
                        if (conn.State != ConnectionState.Closed)
                        {
                            conn.Close();
                        }
                        // The new order number goes to the invoice page in the query string, and
                        // Server.Transfer runs that page within this same request.
                        Server.Transfer("invoice.aspx?order_no=" + order_no);
                    }
                }
            }
        }
    }
}
