/*
 * Runs password recovery over three postbacks. The first looks up a username and shows its three
 * security questions. The second checks the typed answers against the stored hashes, and the third
 * writes a new hashed password. The username found in the first step is carried between postbacks
 * in Session["recoveryUsername"], and the later handlers redirect to the start when it is missing.
 * Each step switches which panels and validators are active, so only the current step's fields are
 * validated.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using MySql.Data;
using MySql.Data.MySqlClient;
using System.Data;
using System.Web.UI.HtmlControls;

namespace ComputerStore
{
    public partial class passwordRecovery : System.Web.UI.Page
    {
        /// <summary>
        /// Holds only the result of the latest getQuestions call in this request; the page object
        /// is recreated on each postback, so this field carries nothing between steps.
        /// </summary>
        private DataSet questionsAndAnswers;
        protected void Page_Load(object sender, EventArgs e)
        {

        }

        protected void btnSubmitUsername_Click(object sender, EventArgs e)
        {
            errorLabel.Text = "";
            string username = usernameInput.Value;

            questionsAndAnswers = getQuestions(username);

            // No matching row means an unknown username; the session value is left unchanged in
            // that case.
            if (questionsAndAnswers.Tables[0].Rows.Count == 0)
            {
                errorLabel.Text = "That username does not exist!";

            }else
            {
                question1Label.Text = questionsAndAnswers.Tables[0].Rows[0]["question1"].ToString();
                question2Label.Text = questionsAndAnswers.Tables[0].Rows[0]["question2"].ToString();
                question3Label.Text = questionsAndAnswers.Tables[0].Rows[0]["question3"].ToString();
                securityQuestionsPanel.Visible = true;
                // Storing the username here is what lets the answer and password steps work on
                // later postbacks.
                Session["recoveryUsername"] = username;
                usernameInput.Value = "";
                usernameLabel.Visible = false;
                usernameInput.Visible = false;
                usernameBtn.Visible = false;
                // The username validator is disabled so the hidden, now-empty field does not fail
                // validation in later steps.
                RequiredUsername.Enabled = false;

            }

            
            
        }

        protected void btnSubmitAnswers_Click(object sender, EventArgs e)
        {
            // Response.Redirect ends the request by default, so the null session value below is
            // not reached.
            if (Session["recoveryUsername"] == null)
            {
                //the session has expired, start again from the username
                Response.Redirect("passwordRecovery.aspx");
            }
            questionsAndAnswers = getQuestions(Session["recoveryUsername"].ToString());
            // Row 0 is read without a count check because the username came from a lookup that
            // found a row.
            string answer1_db = questionsAndAnswers.Tables[0].Rows[0]["answer1"].ToString();
            string answer2_db = questionsAndAnswers.Tables[0].Rows[0]["answer2"].ToString();
            string answer3_db = questionsAndAnswers.Tables[0].Rows[0]["answer3"].ToString();

            string theAnswer1 = answer1.Value;
            string theAnswer2 = answer2.Value;
            string theAnswer3 = answer3.Value;


            // Each typed answer is hashed with its stored value passed as the second argument, and
            // the result is compared with that stored value; all three must match before the
            // password panel appears.
            if (Secret.Hash(theAnswer1, answer1_db) == answer1_db && Secret.Hash(theAnswer2, answer2_db) == answer2_db && Secret.Hash(theAnswer3, answer3_db) == answer3_db)
            {
                passRecoveryPanel.Visible = true;
                securityQuestionsPanel.Visible = false;
                // These answer validators are turned off so the hidden answer fields do not block
                // the password step.
                RequiredFieldValidator1.Enabled = false;
                RequiredFieldValidator2.Enabled = false;
                RequiredFieldValidator3.Enabled = false;

                resultLabel.Text = "You may now update your password.";
            }
            else
            {
                resultLabel.Text = "Your answers were not correct.";
            }
        }

        /// <summary>
        /// Returns the number of rows the update changed; 1 means exactly one customer matched the
        /// session username.
        /// </summary>
        private int updatePassword(string newPass)
        {
            MySqlConnection connection = new MySqlConnection();
            connection.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            connection.Open();

            string username = Session["recoveryUsername"].ToString();
            string table = "customers";

            MySqlCommand command = new MySqlCommand();

            // Only the password and username are bound as parameters; the table name comes from
            // the fixed local string.
            command.CommandText = "UPDATE `" + table + "` SET password=@password WHERE `" + table + "`.`username`=@username;";
            command.Parameters.AddWithValue("@password", Secret.Hash(newPass));
            command.Parameters.AddWithValue("@username", username);

            command.Connection = connection;
            int result = command.ExecuteNonQuery();

            if (connection.State != System.Data.ConnectionState.Closed)
            {
                connection.Close();
            }



            return result;
        }

        /// <summary>
        /// Returns a DataSet whose first table, named customers, holds the rows matching the
        /// username; an error is written to the console and rethrown.
        /// </summary>
        private DataSet getQuestions(string theUsername)
        {
            MySqlConnection conn = new MySqlConnection();
            conn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["fcs"].ConnectionString;
            DataSet ds = new DataSet();

            try
            {
                conn.Open();
                string sqlQuery = "SELECT question1, question2, question3, answer1, answer2, answer3 FROM customers WHERE customers.username = @username;";
                MySqlDataAdapter dataAdapter = new MySqlDataAdapter(sqlQuery, conn);
                dataAdapter.SelectCommand.Parameters.AddWithValue("@username", theUsername);
                dataAdapter.Fill(ds, "customers");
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
        protected void Button2_Click(object sender, EventArgs e)
        {
            if (Session["recoveryUsername"] == null)
            {
                //the session has expired, start again from the username
                Response.Redirect("passwordRecovery.aspx");
            }
            // Page.IsValid reflects the validators still enabled, including CompareValidator1 on
            // the password boxes.
            if (Page.IsValid)
            {
                //validations are okay, update the password
                int result = updatePassword(password2.Text);
                // Any result other than 1 leaves resultLabel unchanged.
                if (result == 1)
                {
                    resultLabel.Text = "Password Successfully updated! Please try loggin in.";
                    resultLabel.Visible = true;
                }
                           

            }
            else
            {
                //validations aren't okay don't update the password
                resultLabel.Text = "Password was not updated!";
                resultLabel.Visible = true;
            }

            
        }
    }
}
