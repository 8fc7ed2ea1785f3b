/*
 * Shows one package, chosen by the model query value, with its eight stock components and its
 * reviews, and lets the customer swap components and add the package to a cart cookie. Page_Load
 * reads the package row, looks up each component's name and price by model, and fills the labels,
 * images, star rating and review link. It fills the eight drop-downs only on first load. The
 * eight-entry typeArray ties the page together: each entry is a column of packages, a component
 * table name, a control-name prefix and, by index, a slot in the image and drop-down code.
 * addToCart_Click reads the selections back into the packageOrders cookie.
 */
using System;
using System.IO;
using MySql.Data.MySqlClient;
using System.Data;
using System.Web.UI.WebControls;
using System.Web.UI;

namespace ComputerStore
{
    public partial class package : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            string modelNumber = Request.QueryString["model"].ToString();
            // Order matters: indexes 0 to 7 must match the stockModelNos indexes used for the
            // images and in populateDropDowns. Each entry must equal a packages column, a table
            // name and the prefix of a Label and a DropDownList.
            string[] typeArray = new string[] { "monitors", "keyboards", "mice", "harddrives", "ram", "cpu", "gpu", "operatingsys" };

            string query = "SELECT `name`, `monitors`, `keyboards`, `mice`, `harddrives`, `ram`, `cpu`, `gpu`, `operatingsys`, `price` FROM packages WHERE `packages`.`model` = @model;";
            DataSet dSet = getDataSet(query, "packages", modelNumber);
            string[] stockModelNos = new string[typeArray.Length];
            string[] stockModelNames = new string[typeArray.Length];
            string[] stockModelPrices = new string[typeArray.Length];

            for(int i = 0; i < typeArray.Length; ++i)
            {   
                // Rows[0] assumes the model matched a package; an unknown model leaves the table
                // empty, and this index throws.
                stockModelNos[i] = dSet.Tables[0].Rows[0][typeArray[i]].ToString();
                // Arguments are column, table, discriminator column and value: the price from the
                // component's own table where model equals the stock model.
                stockModelPrices[i] = getColValue("price", typeArray[i], "model", stockModelNos[i]);
            }
            string prodName = dSet.Tables[0].Rows[0]["name"].ToString();

            packageNameLabel.Text = prodName;

            packageImg.ImageUrl = "images/products/packages/" + modelNumber + ".jpg";
            
            for(int i = 0; i < typeArray.Length; ++i)
            {
                // FindControl inside the stockList panel relies on labels named after the type
                // plus Label, for example monitorsLabel for monitors.
                Label tempLabel = (Label)stockList.FindControl(typeArray[i] + "Label");
                stockModelNames[i] = getColValue("name", typeArray[i], "model", stockModelNos[i]);
                tempLabel.Text = stockModelNames[i];
            }

            // The rating text names the image file, so a 4 gives images/stars/4.jpg and a product
            // with no reviews gives images/stars/noRatings.jpg.
            starRating.ImageUrl = "images/stars/" + getStarRating() + ".jpg";
            reviewLink.NavigateUrl = "productReview.aspx?type=packages&model=" + System.Web.HttpUtility.UrlEncode(modelNumber) + "&name=" + System.Web.HttpUtility.UrlEncode(prodName);
            // addToCart_Click reads the price back from this label and strips the "$" prefix
            // again.
            prodPrice.Text = "$" + dSet.Tables[0].Rows[0]["price"].ToString();

            // Binding only on the first request keeps the lists and their selected values from
            // being rebuilt before addToCart_Click reads them on postback.
            if(!IsPostBack)
            {
                monitorsImg.ImageUrl = "images/products/monitors/" + stockModelNos[0] + ".jpg";
                keyboardsImg.ImageUrl = "images/products/keyboards/" + stockModelNos[1] + ".jpg";
                miceImg.ImageUrl = "images/products/mice/" + stockModelNos[2] + ".jpg";
                harddrivesImg.ImageUrl = "images/products/harddrives/" + stockModelNos[3] + ".jpg";
                ramImg.ImageUrl = "images/products/ram/" + stockModelNos[4] + ".jpg";
                cpuImg.ImageUrl = "images/products/cpu/" + stockModelNos[5] + ".jpg";
                gpuImg.ImageUrl = "images/products/gpu/" + stockModelNos[6] + ".jpg";
                operatingsysImg.ImageUrl = "images/products/operatingsys/" + stockModelNos[7] + ".jpg";

                populateDropDowns(typeArray, stockModelNos, stockModelPrices, stockModelNames);
            }
            

            // Reviews are rebuilt on every request, postbacks included.
            reviewsHolder.Text = getProdReviews();
        }
        /// <summary>
        /// Fills each of the eight lists the same way: it binds every other model of that type,
        /// then inserts the stock model at position 0 so it appears first and is selected by
        /// default. The stock item's text has the form name...stock...$price, so a stock part named
        /// X at 99 shows X...stock...$99. The bound items use the computed NameAndPrice column.
        /// Item values are always model numbers.
        /// </summary>
        private void populateDropDowns(string[] typeArray, string[] stockModelNos, string[] stockModelPrices, string[] stockModelNames)
        {
            //Monitors
            monitorsList.DataTextField = "NameAndPrice";
            monitorsList.DataValueField = "model";
            monitorsList.DataSource = getDataSetNotModel(typeArray[0], stockModelNos[0]);

            monitorsList.DataBind();
            monitorsList.Items.Insert(0, new ListItem(stockModelNames[0] + "...stock...$" + stockModelPrices[0], stockModelNos[0]));
            //this puts in the stock value into the drop down List

            //Keyboards
            keyboardsList.DataTextField = "NameAndPrice";
            keyboardsList.DataValueField = "model";
            keyboardsList.DataSource = getDataSetNotModel(typeArray[1], stockModelNos[1]);

            keyboardsList.DataBind();
            keyboardsList.Items.Insert(0, new ListItem(stockModelNames[1] + "...stock...$" + stockModelPrices[1], stockModelNos[1]));
            //Mice
            miceList.DataTextField = "NameAndPrice";
            miceList.DataValueField = "model";
            miceList.DataSource = getDataSetNotModel(typeArray[2], stockModelNos[2]);

            miceList.DataBind();
            miceList.Items.Insert(0, new ListItem(stockModelNames[2] + "...stock...$" + stockModelPrices[2], stockModelNos[2]));
            //Harddrives
            harddrivesList.DataTextField = "NameAndPrice";
            harddrivesList.DataValueField = "model";
            harddrivesList.DataSource = getDataSetNotModel(typeArray[3], stockModelNos[3]);

            harddrivesList.DataBind();
            harddrivesList.Items.Insert(0, new ListItem(stockModelNames[3] + "...stock...$" + stockModelPrices[3], stockModelNos[3]));

            //Ram
            ramList.DataTextField = "NameAndPrice";
            ramList.DataValueField = "model";
            ramList.DataSource = getDataSetNotModel(typeArray[4], stockModelNos[4]);

            ramList.DataBind();
            ramList.Items.Insert(0, new ListItem(stockModelNames[4] + "...stock...$" + stockModelPrices[4], stockModelNos[4]));

            //CPU
            cpuList.DataTextField = "NameAndPrice";
            cpuList.DataValueField = "model";
            cpuList.DataSource = getDataSetNotModel(typeArray[5], stockModelNos[5]);

            cpuList.DataBind();
            cpuList.Items.Insert(0, new ListItem(stockModelNames[5] + "...stock...$" + stockModelPrices[5], stockModelNos[5]));
            //GPU
            gpuList.DataTextField = "NameAndPrice";
            gpuList.DataValueField = "model";
            gpuList.DataSource = getDataSetNotModel(typeArray[6], stockModelNos[6]);

            gpuList.DataBind();
            gpuList.Items.Insert(0, new ListItem(stockModelNames[6] + "...stock...$" + stockModelPrices[6], stockModelNos[6]));

            //OPeratingsys
            operatingsysList.DataTextField = "NameAndPrice";
            operatingsysList.DataValueField = "model";
            operatingsysList.DataSource = getDataSetNotModel(typeArray[7], stockModelNos[7]);

            operatingsysList.DataBind();
            operatingsysList.Items.Insert(0, new ListItem(stockModelNames[7] + "...stock...$" + stockModelPrices[7], stockModelNos[7]));
        }
        private DataSet getDataSetNotModel(string type, string model)
        {
            // Excludes the stock model so it is not listed twice once populateDropDowns inserts it
            // at the top; the table name goes into the text because identifiers cannot be
            // parameters.
            string query = "SELECT `name`, `price`, `model` FROM `" + type + "` WHERE NOT`" + type + "`.model = @model;";
            DataSet modelSet = getDataSet(query, type, model);
            // An expression column computes each row's text from name and price, so a row named Y
            // priced 120 gives Y..........$120; this is the DataTextField of the lists.
            modelSet.Tables[0].Columns.Add("NameAndPrice", typeof(string), "name + '..........$' + price");
            return modelSet;
        }
        /// <summary>
        /// Reads columnName from table where discriminatorName equals the value. When several rows
        /// match, the loop keeps the last one, and when none match it returns the empty string. The
        /// parameter order is column, table, discriminator, value.
        /// </summary>
        private string getColValue(string columnName, string table, string discriminatorName, string discriminatorValue)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            MySqlConnection conn = new MySqlConnection(connectionString);
            conn.Open();

            string retVal = "";

            MySqlCommand cmd = conn.CreateCommand();

            cmd.CommandText = "SELECT `"+columnName+"` FROM " + table + " WHERE `"+table+"`.`"+discriminatorName+"` = @value;";
            cmd.Parameters.AddWithValue("@value", discriminatorValue);
            MySqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    retVal = reader[columnName].ToString();
                }
            }
            conn.Close();
            reader.Close();
            return retVal;
        }
        private DataSet getDataSet(string query, string tableName, string model = null)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;

            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = connectionString;

            DataSet set = new DataSet();
            try
            {
                conn.Open();

                MySqlDataAdapter adapter = new MySqlDataAdapter(query, conn);
                if (model != null)
                {
                    adapter.SelectCommand.Parameters.AddWithValue("@model", model);
                }

                adapter.Fill(set, tableName);



            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
            finally
            {
                if (conn.State != ConnectionState.Closed)
                {
                    conn.Close();
                }
            }
            return set;
        }
        /// <summary>
        /// Returns the average rating for the query's model, rounded up, as text used for an image
        /// name; ratings of 4 and 5 give CEILING(9/2) = 5. With no matching reviews the aggregate
        /// still returns one row, but its value is NULL. That value reads as an empty string and
        /// becomes noRatings.
        /// </summary>
        private string getStarRating()
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            MySqlConnection conn = new MySqlConnection(connectionString);
            conn.Open();

            string model = Request.QueryString["model"].ToString();

            string star = "";

            MySqlCommand cmd = conn.CreateCommand();

            cmd.CommandText = "SELECT CEILING(SUM(reviews.rating)/COUNT(reviews.rating)) AS rating FROM reviews WHERE reviews.model= @model;";
            cmd.Parameters.AddWithValue("@model", model);
            MySqlDataReader reader = cmd.ExecuteReader();
            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    star = reader["rating"].ToString();
                }
            }
            reader.Close();
            if (star == null || star == "")
            {
                conn.Close();
                return "noRatings";
            }
            conn.Close();
            return star;
        }
        /// <summary>
        /// Returns a single heading when the model has no reviews. Otherwise it builds one
        /// div.review per review: a left part with title, text and name, and a right part with the
        /// date, a label and the star image for that review's rating. Table text goes through
        /// WriteEncodedText, so it is HTML-encoded before it reaches the Literal.
        /// </summary>
        private string getProdReviews()
        {

            StringWriter sw = new StringWriter();

            string query = "SELECT review, rating, title, cust_name, date FROM reviews WHERE reviews.model = @model;";
            DataSet set = getDataSet(query, "reviews", Request.QueryString["model"].ToString());

            if (set.Tables[0].Rows.Count == 0)
            {
                return "<h3>Product Has Not Been Reviewed Yet!</h3>";
            }

            // The body of the using statement is the whole foreach, so the writer is disposed only
            // after every review has been written and before sw is read.
            using (HtmlTextWriter htmlWriter = new HtmlTextWriter(sw))
            foreach (DataRow x in set.Tables["reviews"].Rows)
            {

                string reviewTitle = x["title"].ToString();
                string reviewText = x["review"].ToString();
                string reviewName = x["cust_name"].ToString();
                string reviewDate = x["date"].ToString();
                string reviewStars = x["rating"].ToString();

                //css classes
                string containerClass = "review";
                string leftClass = "left-review";
                string rightClass = "right-review";
                string starClass = "stars";

                //text
                string starText = "Star Rating:";



                //src attributes
                string imgSrc = "images/stars/" + reviewStars + ".jpg";


                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, containerClass);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);


                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, leftClass);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.H4);
                htmlWriter.WriteEncodedText(reviewTitle);
                htmlWriter.RenderEndTag();

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                htmlWriter.WriteEncodedText(reviewText);
                htmlWriter.RenderEndTag();

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                htmlWriter.WriteEncodedText(reviewName);
                htmlWriter.RenderEndTag();

                htmlWriter.RenderEndTag();

                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, rightClass);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Div);

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                htmlWriter.WriteEncodedText(reviewDate);
                htmlWriter.RenderEndTag();

                htmlWriter.RenderBeginTag(HtmlTextWriterTag.P);
                htmlWriter.Write(starText);
                htmlWriter.RenderEndTag();

                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Src, imgSrc);
                htmlWriter.AddAttribute(HtmlTextWriterAttribute.Class, starClass);
                htmlWriter.RenderBeginTag(HtmlTextWriterTag.Img);
                htmlWriter.RenderEndTag();

                htmlWriter.RenderEndTag();
                htmlWriter.RenderEndTag();
            }

            return sw.ToString();
        }

        /// <summary>
        /// Adds the package with its chosen components to the packageOrders cookie. Entries are
        /// separated by | and each holds eleven comma-separated fields: package model, quantity,
        /// price, then the eight selected component models in typeArray order. Page_Load runs
        /// before this handler, so prodPrice already holds "$" plus the price, and Substring(1)
        /// leaves just the number.
        /// </summary>
        protected void addToCart_Click(object sender, EventArgs e)
        {

            string packageId = Request.QueryString["model"].ToString();
            string packageQuantity = quantity.Value;
            string packagePrice = prodPrice.Text.Substring(1);
            string monitorModel = monitorsList.SelectedValue;

            string keyboardModel = keyboardsList.SelectedValue;
            string miceModel = miceList.SelectedValue;
            string harddrivesModel = harddrivesList.SelectedValue;
            string ramModel = ramList.SelectedValue;
            string cpuModel = cpuList.SelectedValue;
            string gpuModel = gpuList.SelectedValue;
            string operatingsysModel = operatingsysList.SelectedValue;

            if (Request.Cookies["packageOrders"] == null)
            {
                Response.Cookies["packageOrders"].Value = packageId + "," + packageQuantity + "," + packagePrice + "," + monitorModel + "," + keyboardModel + "," +  miceModel + "," + harddrivesModel + "," + ramModel + "," + cpuModel + "," + gpuModel + "," + operatingsysModel;

                return;
            }

            // Matching on the model plus a comma keeps P1 from matching an entry for P10. Only the
            // package model is compared, so the same package with other components counts as
            // already present.
            int index = Array.FindIndex(Request.Cookies["packageOrders"].Value.Split('|'), entry => entry.StartsWith(packageId + ","));

            if (index != -1)
            {
                // For a package already in the cookie nothing is appended; instead a startup
                // script calls the client function addToQuantity with the cookie name, model and
                // quantity, each JavaScript-string encoded.
                ScriptManager.RegisterStartupScript(this.Page, this.Page.GetType(), "text", "addToQuantity('packageOrders', '" + System.Web.HttpUtility.JavaScriptStringEncode(packageId) + "', '" + System.Web.HttpUtility.JavaScriptStringEncode(packageQuantity) + "');", true);

                return;
            }
            // Appends to the value the browser sent, so earlier entries are kept; for example,
            // P1,... becomes P1,...|P2,....
            Response.Cookies["packageOrders"].Value = Request.Cookies["packageOrders"].Value + "|" + packageId + "," + packageQuantity + "," + packagePrice + "," + monitorModel + "," + keyboardModel + "," + miceModel + "," + harddrivesModel + "," + ramModel + "," + cpuModel + "," + gpuModel + "," + operatingsysModel;

        }
    }
}
