/*
 * Emails the contact form's contents to a fixed shop address and tells the visitor by browser
 * alert whether it went through. The click handler calls SendEmail, which builds a plain-text body
 * from the name, email, subject and question boxes. Any exception from sending becomes the failure
 * alert.
 */
using System;
using System.Net;
using System.Net.Mail;
using System.Web.UI;

namespace ComputerStore
{
    public partial class contact : System.Web.UI.Page
    {   
        protected void Page_Load(object sender, EventArgs e)
        {
        
        }

        protected void SendEmail()
        {
            string email = "contact@shop.example";
            string subject = this.subject.Text;

            string body = "From: " + this.name.Text + "\n";
            body += "Client Email Address: " + this.email.Text + "\n";
            body += "Subject: " + this.subject.Text + "\n";
            body += "Client Question: \n" + this.question.Text + "\n";

            // The parameterless SmtpClient takes host and port from application configuration; the
            // 20000 ms timeout caps a send at 20 seconds.
            using (SmtpClient smtp = new SmtpClient())
            {
                smtp.DeliveryMethod = SmtpDeliveryMethod.Network;
                smtp.Timeout = 20000;
                //a UTF-8 body is sent in base64, whose lines stay within the mail line limit however long the question
                smtp.Send(new MailMessage(email, email, subject, body) { BodyEncoding = System.Text.Encoding.UTF8 });
            }
        }

        protected void Button1_Click(object sender, EventArgs e)
        {
            try
            {
                SendEmail();
                // The success script alerts and then navigates to default.aspx; both branches use
                // the key Script1, and only one of them runs per click.
                ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Script1", "alert('Thank you for your message, we will get back to you as soon as possible! You will now be redirected to the main page.'); window.location.href = 'default.aspx';", true);
            } catch(Exception ex)
            {
                Console.WriteLine(ex.ToString());
                ScriptManager.RegisterClientScriptBlock(this.Page, GetType(), "Script1", "alert('Sorry, your message could not be sent, please try again later.');", true);
            }
        }
    }
}
