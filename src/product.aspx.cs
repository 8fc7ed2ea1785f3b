/*
 * Builds one product's detail page from the type and model query values and adds the product to a
 * cookie-based cart. Page_Load calls getColValue once for each of name, description, price and
 * specsList. It then calls getStarRating and getProdReviews; each of these calls opens its own
 * connection. Product columns come from the table named by type, while ratings and reviews come
 * from the reviews table filtered by model. addToCart_Click keeps the cart in the productOrders
 * cookie and hands repeat additions to a client-side script.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.IO;
using System.Data;
using System.Web.UI.HtmlControls;

namespace ComputerStore
{
    public partial class product : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            // Both query values are required; a missing one makes ToString throw on null.
            string type = Request.QueryString["type"].ToString();
            string model = Request.QueryString["model"].ToString();
            

            string theName = getColValue("name");
            // getColValue returns an empty string when no row matches, so an unknown model renders
            // an empty name.
            prodName.Controls.Add(new LiteralControl(theName));
            largeProdImg.ImageUrl = "images/products/" + type + "/" + model + ".jpg";

            productOverview.Controls.Add(new LiteralControl(getColValue("description")));

            // The star image name is the rounded-up average rating or noRatings, e.g. an average
            // of 3.2 selects images/stars/4.jpg.
            starRating.ImageUrl = "images/stars/" + getStarRating() + ".jpg";
            // Each value is URL-encoded so a name with spaces or ampersands reaches productReview
            // as a single query parameter.
            reviewLink.NavigateUrl = "productReview.aspx?type=" + HttpUtility.UrlEncode(type) + "&model=" + HttpUtility.UrlEncode(model) + "&name=" + HttpUtility.UrlEncode(theName);
            prodPrice.Controls.Add(new LiteralControl("$" + getColValue("price")));

            // specsList is placed into a Literal as stored, so the column is shown as HTML markup.
            productSpecsHolder.Text = getColValue("specsList");

            reviewsHolder.Text = getProdReviews();
        }
        /// <summary>
        /// Cart entries have the form type,model,quantity and are joined by |, e.g.
        /// monitors,X1,2|packages,P3,1.
        /// </summary>
        protected void addToCart_Click(object sender, EventArgs e)
        {
            string productQuantity = quantity.Value;
            string model = Request.QueryString["model"].ToString();
            string type = Request.QueryString["type"].ToString();

            if (Request.Cookies["productOrders"] == null)
            {
                // With no cookie yet, the cart starts as this single entry.
                Response.Cookies["productOrders"].Value = type + "," + model + "," + productQuantity;
            }
            else
            {
                String cookieResults = Request.Cookies["productOrders"].Value;
                // Matching on the prefix type,model with its trailing comma stops model X1 from
                // matching an entry for X10.
                int theIndex = Array.FindIndex(cookieResults.Split('|'), entry => entry.StartsWith(type + "," + model + ","));
                // An existing entry is not changed on the server; a call to the page script
                // addToQuantity is registered to add the quantity on the client.
                if (theIndex != -1)
                {
                    //record already exists so we want to add quantity
                    ScriptManager.RegisterStartupScript(Page, Page.GetType(), "text", "addToQuantity('productOrders', '" + HttpUtility.JavaScriptStringEncode(model) + "', '" + HttpUtility.JavaScriptStringEncode(productQuantity) + "');", true);
                }else
                {
                    // A new entry is appended to the cookie value the browser sent, after a |
                    // separator.
                    Response.Cookies["productOrders"].Value = Request.Cookies["productOrders"].Value + "|" + type + "," + model + "," + productQuantity;
                }
                
            }

           

            

        }
        /// <summary>
        /// Returns the named column for the row whose model matches, or an empty string when none
        /// does; if several rows match, the last row read wins.
        /// </summary>
        private string getColValue(string columnName)
        {
            using (MySqlConnection conn = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString))
            {
                conn.Open();

                string type = Request.QueryString["type"].ToString();
                string model = Request.QueryString["model"].ToString();
                // Backticks in the type are doubled so it stays one quoted identifier in both
                // places it appears.
                string safeType = type.Replace("`", "``");

                string finalResult = "";

                MySqlCommand cmd = conn.CreateCommand();
                cmd.CommandText = "SELECT `" + columnName + "` FROM `" + safeType + "` WHERE `" + safeType + "`.model = @model;";
                cmd.Parameters.AddWithValue("@model", model);


                MySqlDataReader reader = cmd.ExecuteReader();

                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        finalResult = reader[columnName].ToString();

                    }
                }

                // The reader is closed after its connection; the using block would also close the
                // connection on its way out.
                conn.Close();
                reader.Close();

                return finalResult;
            }
        }

        /// <summary>
        /// Returns the average rating of the model's reviews rounded up to a whole number, or
        /// noRatings when there are none.
        /// </summary>
        private string getStarRating()
        {
            MySqlConnection conn = new MySqlConnection(System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString);
            conn.Open();


            string model = Request.QueryString["model"].ToString();


            string finalResult = "";

            MySqlCommand cmd = conn.CreateCommand();
            // SUM divided by COUNT gives the mean and CEILING rounds it up: ratings 4, 5 and 3
            // give 12/3 = 4, while 4 and 5 give 4.5, which becomes 5. With no reviews, the
            // aggregate row is still returned but holds NULL.
            cmd.CommandText = "SELECT CEILING(SUM(reviews.rating)/COUNT(reviews.rating)) AS rating FROM reviews WHERE reviews.model= @model;";
            cmd.Parameters.AddWithValue("@model", model);


            MySqlDataReader reader = cmd.ExecuteReader();

            if (reader.HasRows)
            {
                while (reader.Read())
                {
                    finalResult = reader["rating"].ToString();

                }
            }

            reader.Close();

            // A NULL aggregate reads back as an empty string, which maps to the noRatings image
            // name.
            if (finalResult == null || finalResult == "")
            {
                conn.Close();
                return "noRatings";

            }


            conn.Close();


            return finalResult;


        }

        /// <summary>
        /// Returns one review block per row, or a fixed heading when the model has no reviews.
        /// </summary>
        private string getProdReviews()
        {
            StringWriter sw = new StringWriter();
            DataSet theRows = getReviewRows();


            //there are no reviews, simply return another string
            if (theRows.Tables[0].Rows.Count == 0)
            {
                return "<h3>Product Has Not Been Reviewed Yet!</h3>";
            }

            using (HtmlTextWriter writer = new HtmlTextWriter(sw))
            {
                // getReviewRows names this table reviews; it is the same table as Tables[0] above.
                foreach (DataRow dr in theRows.Tables["reviews"].Rows)
                {
                    //data about the actual user review
                    string reviewTitle = dr["title"].ToString();
                    string review = dr["review"].ToString();
                    string custName = dr["cust_name"].ToString();
                    string reviewDate = dr["date"].ToString();
                    string rating = dr["rating"].ToString();

                    //css variables for styling
                    string divClass = "review";
                    string subDivClass = "left-review";
                    string subDivClass2 = "right-review";
                    string starsClass = "stars";

                    //format for review
                    string starRatingText = "Star Rating:";
                    // Each review's own rating picks its star image by number from the same image
                    // set as the page-level rating.
                    string starRatingPath = "images/stars/" + rating + ".jpg";

                    //container div
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, divClass);
                    writer.RenderBeginTag("div");

                    //subdiv 1
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, subDivClass);
                    writer.RenderBeginTag("div");

                    //review title tag
                    writer.RenderBeginTag("h4");
                    // Title, review text, name and date are written with WriteEncodedText, so any
                    // markup in them shows as text.
                    writer.WriteEncodedText(reviewTitle);
                    writer.RenderEndTag();

                    //p tags
                    writer.RenderBeginTag("p");
                    writer.WriteEncodedText(review);
                    writer.RenderEndTag();

                    writer.RenderBeginTag("p");
                    writer.WriteEncodedText(custName);
                    writer.RenderEndTag();

                    //end of subdiv 1
                    writer.RenderEndTag();

                    //subdiv 2
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, subDivClass2);
                    writer.RenderBeginTag("div");

                    //paragraph tags
                    writer.RenderBeginTag("p");
                    writer.WriteEncodedText(reviewDate);
                    writer.RenderEndTag();

                    writer.RenderBeginTag("p");
                    writer.Write(starRatingText);
                    writer.RenderEndTag();

                    //img
                    writer.AddAttribute(HtmlTextWriterAttribute.Src, starRatingPath);
                    writer.AddAttribute(HtmlTextWriterAttribute.Class, starsClass);
                    writer.RenderBeginTag(HtmlTextWriterTag.Img);
                    writer.RenderEndTag();

                    //end of subdiv 2
                    writer.RenderEndTag();

                    //end of container div
                    writer.RenderEndTag();



                }
            }


            return sw.ToString();
        }


        /// <summary>
        /// Loads every review for the model into a DataSet table named reviews; an error is written
        /// to the console and rethrown.
        /// </summary>
        private DataSet getReviewRows()
        {
            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;

            string theModel = Request.QueryString["model"].ToString();


            DataSet ds = new DataSet();

            try
            {
                conn.Open();
                string sqlQuery = "SELECT review, rating, title, cust_name, date FROM reviews WHERE reviews.model = @model;";
                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sqlQuery, conn);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@model", theModel);
                dataAdapter.Fill(ds, "reviews");
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                throw;
            }
            finally
            {
                if (conn.State != System.Data.ConnectionState.Closed)
                {
                    conn.Close();
                }
            }



            return ds;
        }
    }
}
