using System;
using System.IO;
using System.Linq;
using Xunit;

namespace ComputerStore.Tests
{
    public class ContactTests
    {
        // The Maildir that the mail server's stand-in writes each message into.
        static readonly string Inbox = Path.Combine(Environment.GetEnvironmentVariable("MAIL_DIR") ?? "MAIL_DIR is not set", "new");

        [Fact]
        public void QuestionReachesMailServer()
        {
            string subject = Visitor.Unique("Stock question ");
            var visitor = new Visitor();
            visitor.Get("contact.aspx");
            string html = visitor.Post("contact.aspx", "btnSubmit", true, ("name", "Pat Kim"), ("email", "pat@example.com"),
                ("subject", subject), ("question", "Do you have 32in monitors?"));
            Assert.Contains("alert('Thank you for your message", html);
            Assert.Contains("window.location.href = 'default.aspx'", html);

            string mail = Directory.GetFiles(Inbox).Select(File.ReadAllText).Single(m => m.Contains("Subject: " + subject));
            Assert.Contains("From: Pat Kim", mail);
            Assert.Contains("Client Email Address: pat@example.com", mail);
            Assert.Contains("Do you have 32in monitors?", mail);
        }

        [Fact]
        public void MalformedEmailOrEmptyFieldSendsNothing()
        {
            int before = Directory.GetFiles(Inbox).Length;
            using var browser = new Browser();
            browser.Open("contact.aspx");
            browser.Control("name").SendKeys("Pat");
            browser.Control("email").SendKeys("pat.example.com");
            browser.Control("subject").SendKeys("Hello");
            browser.Control("question").SendKeys("Anyone there?");
            browser.Control("btnSubmit").Click();
            Assert.True(browser.Shows("RegularExpressionValidator23"));

            browser.Control("email").Clear();
            browser.Control("email").SendKeys("pat@example.com");
            browser.Control("question").Clear();
            browser.Control("btnSubmit").Click();
            Assert.False(browser.Control("RegularExpressionValidator23").Displayed);
            Assert.True(browser.Shows("RequiredFieldValidator3"));
            Assert.Equal(before, Directory.GetFiles(Inbox).Length);
        }
    }
}
