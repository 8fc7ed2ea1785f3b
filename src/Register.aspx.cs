/*
 * Handles customer registration. checkUsername has the signature of a server-side validation
 * handler and fails when the typed username already exists in the customers table.
 * submit_button_Click writes nothing unless Page.IsValid is true; it then inserts the new customer
 * row, signs the user in through session values and redirects to the home page. Each method opens
 * its own connection from the "fcs" connection string. The password and the three security answers
 * pass through Secret.Hash before storage, while the questions are stored as typed.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data.Sql;


namespace ComputerStore
{
    public partial class Register : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Sets args.IsValid to true only when the count of matching usernames is zero, so a
        /// username found once or more fails.
        /// </summary>
        public void checkUsername(object source, ServerValidateEventArgs args)
        {
            string databaseConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            string query = "SELECT COUNT(*) FROM customers WHERE username = @username";

            using (MySqlConnection conn = new MySqlConnection(databaseConnectionString))
            {
                conn.Open();
                using (MySqlCommand cmd = new MySqlCommand(query, conn))
                {                    
                    // The lookup reads the username TextBox directly rather than args.Value.
                    cmd.Parameters.AddWithValue("@username", username.Text);
                    object exists = cmd.ExecuteScalar();
                    int count = 0;

                    // ExecuteScalar returns null when there is no result row; COUNT(*) always
                    // yields one, but the guard keeps count at 0 in that case.
                    if (exists != null)
                    {
                        count = Convert.ToInt32(exists);
                    }

                    args.IsValid = (count == 0);
                }
            }
        }



        /// <summary>
        /// All fields are read first, and the method returns if any validator failed, so an invalid
        /// post inserts no row and signs no one in.
        /// </summary>
        protected void submit_button_Click(object sender, EventArgs e)
        {
            string theUsername = username.Text;
            string fName = first_name.Text;
            string lName = last_name.Text;
            string theAddress = address.Text;
            string thePhone = phone.Text;
            string theEmail = email.Text;
            string thePassword = password.Text;
            string theSecurity1 = security1.Text;
            string theAnswer1 = answer1.Text;
            string theSecurity2 = security2.Text;
            string theAnswer2 = answer2.Text;
            string theSecurity3 = security3.Text;
            string theAnswer3 = answer3.Text;

            //secondary validations
            if (!Page.IsValid)
            {
                return;
            }

            //sql insert statement
            using (MySqlConnection conn = new MySqlConnection())
            {
                conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
                conn.Open();
                MySqlCommand command = new MySqlCommand();
                command.CommandText = "INSERT INTO `customers` (username, first_name, last_name, address, phone_no, registration_date, password, question1, answer1, question2, answer2, question3, answer3, email) VALUES (@username, @first_name, @last_name, @address, @phone_no, @registration_date, @password, @question1, @answer1, @question2, @answer2, @question3, @answer3, @email);";
                command.Parameters.AddWithValue("@username", theUsername);
                command.Parameters.AddWithValue("@first_name", fName);
                command.Parameters.AddWithValue("@last_name", lName);
                command.Parameters.AddWithValue("@address", theAddress);
                command.Parameters.AddWithValue("@phone_no", thePhone);
                // The registration date is stored as a year-month-day string taken from the server
                // clock.
                command.Parameters.AddWithValue("@registration_date", DateTime.Now.ToString("yyyy-MM-dd"));
                // The recovery page checks answers by calling Secret.Hash with the stored value as
                // a second argument, so the stored password and answer columns must hold what this
                // one-argument call returns.
                command.Parameters.AddWithValue("@password", Secret.Hash(thePassword));
                command.Parameters.AddWithValue("@question1", theSecurity1);
                command.Parameters.AddWithValue("@answer1", Secret.Hash(theAnswer1));
                command.Parameters.AddWithValue("@question2", theSecurity2);
                command.Parameters.AddWithValue("@answer2", Secret.Hash(theAnswer2));
                command.Parameters.AddWithValue("@question3", theSecurity3);
                command.Parameters.AddWithValue("@answer3", Secret.Hash(theAnswer3));
                command.Parameters.AddWithValue("@email", theEmail);

                // The command gets its connection only here, after its parameters are bound;
                // ExecuteNonQuery needs that connection set and open.
                command.Connection = conn;
                command.ExecuteNonQuery();
            }


            //creating session variables
            Session["username"] = theUsername;
            // The username, fName and loggedIn keys sign the user in immediately. productReview
            // compares loggedIn to the string "true", so it must stay that string.
            Session["fName"] = fName;
            Session["loggedIn"] = "true";


            //redirect after
            Response.Redirect("default.aspx");

        }
    }
}
