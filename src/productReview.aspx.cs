/*
 * Lets a visitor review the product or package named in the query string and, after saving, sends
 * the browser back to that item's page. Page_Load copies type, model and name from the query into
 * fields on every request. submitReview_Click and submitRev rely on those fields because they run
 * after Page_Load on the postback. A signed-in user's username fills the name box and is
 * read-only. The rating comes from the raw posted rating form field.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Web.UI.HtmlControls;

namespace ComputerStore
{
    public partial class productReview : System.Web.UI.Page
    {
        /// <summary>
        /// Set in every Page_Load; the empty defaults last only until then.
        /// </summary>
        private string type = "";
        private string model = "";
        private string name = "";
        protected void Page_Load(object sender, EventArgs e)
        {
            type = Request.QueryString["type"].ToString();
            model = Request.QueryString["model"].ToString();
            name = Request.QueryString["name"].ToString();

            theProductName.Text = "Write A Review For: " + HttpUtility.HtmlEncode(name);
            prodImg.ImageUrl = "images/products/" + type + "/" + model + ".jpg";

            // The session value must be exactly the string "true", the value Register stores.
            if (Session["loggedIn"] != null && Session["loggedIn"].ToString() == "true")
            {
                theName.Text = Session["username"].ToString();
                theName.ReadOnly = true;
                theNameLabel.Text = "Username:";
            }
        }
        protected void submitReview_Click(object sender, EventArgs e)
        {
            string reviewTitle = theTitle.Text;
            string reviewText = theReview.Text;
            string rating = getRating();
            string reviewerName = theName.Text;
            string productMessage = "Thank you for your product review, it has been submitted successfully and should be visible right away!";
            string packageMessage = "Thank you for your package review, it has been submitted successfully and should be visible right away!";

            // On failure both messages are replaced, so the same alert shows whichever page
            // follows.
            if (!submitRev(reviewTitle, reviewText, rating, reviewerName))
            {
                productMessage = packageMessage = "Unfortunately your review was not submitted successfully, please try again later.";
            }

            if(type == "packages")
            {
                // The model is script-encoded because it is placed inside a JavaScript string
                // literal in the redirect.
                ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Script1", "alert('" + packageMessage + "'); window.location.href = 'package.aspx?model=" + HttpUtility.JavaScriptStringEncode(model) + "';", true);

            }else
            {
                ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Script1", "alert('" + productMessage + "'); window.location.href = 'product.aspx?model=" + HttpUtility.JavaScriptStringEncode(model) + "&type=" + HttpUtility.JavaScriptStringEncode(type) + "';", true);

            }
            

        }
        /// <summary>
        /// Returns false when the insert changes no row or throws a MySqlException; other exception
        /// types propagate.
        /// </summary>
        protected bool submitRev(string theReviewTitle, string theReview, string rating, string name)
        {

            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;

            // The review date is stored as a day-month-year string, unlike the year-month-day form
            // Register uses.
            string todaysDate = DateTime.Today.ToString("dd-MM-yyyy");
            bool submitted = true;


            try
            {
                string addRecord = "INSERT INTO reviews (`model`, `type`, `review`, `rating`, `date`, `cust_name`, `title`) " +
                                    "VALUES(@model, @type, @review, @rating, @date, @cust_name, @title);";
                MySqlCommand command = new MySqlCommand(addRecord, conn);
                command.Parameters.AddWithValue("@model", model);
                command.Parameters.AddWithValue("@type", type);
                command.Parameters.AddWithValue("@review", theReview);
                command.Parameters.AddWithValue("@rating", rating);
                command.Parameters.AddWithValue("@date", todaysDate);
                command.Parameters.AddWithValue("@cust_name", name);
                command.Parameters.AddWithValue("@title", theReviewTitle);

                // The connection is opened through the command, which was built with conn, so the
                // finally block closes that same connection.
                command.Connection.Open();
                if(command.ExecuteNonQuery() == 0)
                {
                    submitted = false;
                }
            }
            catch (MySqlException err)
            {

                Console.WriteLine(err.Message);
                submitted = false;
            }
            finally
            {
                conn.Close();
            }

            return submitted;

        }

        /// <summary>
        /// Returns the posted rating, or an empty string when the form has no rating field.
        /// </summary>
        protected string getRating()
        {
            string rating = "";

            if(Request.Form["rating"] != null)
            {
                rating = Request.Form["rating"];
            }

            return rating;
        }
    }
}
