/*
 * Checks a submitted username and password against the customers table and, on a match, stores the
 * customer in session state and redirects to default.aspx. The click handler passes the form
 * values to authenticateUser. That method reads the stored password value for the username and
 * hands it, with the typed password, to Secret.Hash. It then looks for a row whose username and
 * password equal that result. The session keys username, fName and loggedIn are set only on
 * success, and invoice.aspx.cs reads username to decide who may see an order.
 */
using System;
using System.Web.UI;
using MySql.Data.MySqlClient;


namespace ComputerStore
{
    public partial class Login : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
        protected void btnSubmitForm_Click(object sender, EventArgs e)
        {
            // Cleared first so a message from an earlier failed attempt does not stay on the page
            // after a new post.
            incorrectLogin.Text = "";
            string username = usernameInput.Value;
            string password = passwordInput.Value;

            if(authenticateUser(username, password))
            {
                incorrectLogin.Text = "You are now being logged in!";
                Response.Redirect("default.aspx");
            } else
            {
                incorrectLogin.Text = "That username and password combination does not exist, please try again!";
            }
        }
        protected bool authenticateUser(string theUsername, string thePassword)
        {
            string connectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            using (MySqlConnection conn = new MySqlConnection(connectionString))
            {
                conn.Open();

                string fName = "";

                MySqlCommand storedCmd = conn.CreateCommand();
                storedCmd.CommandText = "SELECT `password` FROM `customers` WHERE `customers`.`username` = @username;";
                storedCmd.Parameters.AddWithValue("@username", theUsername);
                // ExecuteScalar gives null for an unknown username, and Convert.ToString turns
                // that into an empty string, which is still passed to Secret.Hash.
                string storedPassword = Convert.ToString(storedCmd.ExecuteScalar());

                MySqlCommand cmd = conn.CreateCommand();

                cmd.CommandText = "SELECT `first_name` FROM `customers` WHERE `customers`.`username` = @username AND `customers`.`password` = @password;";
                cmd.Parameters.AddWithValue("@username", theUsername);
                cmd.Parameters.AddWithValue("@password", Secret.Hash(thePassword, storedPassword));
                MySqlDataReader reader = cmd.ExecuteReader();
                if (reader.HasRows)
                {
                    while (reader.Read())
                    {
                        fName = reader["first_name"].ToString();
                    }
                }

                conn.Close();
                reader.Close();

                // Success rests on a non-empty first name: with no matching row fName stays empty
                // and false is returned.
                if(fName != "")
                {
                    Session["username"] = theUsername;
                    Session["fName"] = fName;
                    Session["loggedIn"] = "true";

                    return true;
                }

                return false;
            }
        }
    }
}
