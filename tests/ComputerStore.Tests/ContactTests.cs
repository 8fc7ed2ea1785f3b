/*
 * Checks the contact form end to end: a posted question must arrive as a file in the mail server's
 * Maildir, a stopped server must be reported to the visitor, and invalid fields must send nothing.
 * Messages are found either by a unique subject or by comparing the Maildir's file list before and
 * after, because the directory is shared across runs. One test kills the mail server process and
 * restarts it from its own command line, which relies on tests not running in parallel.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

namespace ComputerStore.Tests
{
    public class ContactTests
    {
        // The Maildir that the mail server's stand-in writes each message into.
        static readonly string Inbox = Path.Combine(Environment.GetEnvironmentVariable("MAIL_DIR") ?? "MAIL_DIR is not set", "new");

        // The UTF-8 body of a message that the stand-in wrote, which is sent in base64.
        static string Body(string mail) => Encoding.UTF8.GetString(Convert.FromBase64String(mail.Substring(mail.IndexOf("\n\n"))));

        /// <summary>
        /// Posts the contact form with a fixed sender and the given subject and question, and
        /// returns the page the site answers with.
        /// </summary>
        static string PostQuestion(string subject, string question)
        {
            var visitor = new Visitor();
            visitor.Get("contact.aspx");
            return visitor.Post("contact.aspx", "btnSubmit", true, ("name", "Pat Kim"), ("email", "pat@example.com"),
                ("subject", subject), ("question", question));
        }

        [Fact]
        public void QuestionReachesMailServer()
        {
            string subject = Visitor.Unique("Stock question ");
            // The question is about 1,200 characters long, and all of it must appear in the
            // decoded body.
            string question = "Do you have 32in monitors?" + string.Concat(Enumerable.Repeat(" I need twelve of them for a new office.", 30));
            string html = PostQuestion(subject, question);
            Assert.Contains("alert('Thank you for your message", html);
            Assert.Contains("window.location.href = 'default.aspx'", html);

            // Exactly one message carries the unique subject, so mail from earlier runs does not
            // interfere.
            string mail = Directory.GetFiles(Inbox).Select(File.ReadAllText).Single(m => m.Contains("Subject: " + subject));
            string body = Body(mail);
            Assert.Contains("From: Pat Kim", body);
            Assert.Contains("Client Email Address: pat@example.com", body);
            Assert.Contains(question, body);
        }

        [Fact]
        public void QuestionThatCannotBeSentIsReported()
        {
            // Stops the mail server's stand-in, then starts it again as scripts/start.sh left it.
            string run = Path.GetFullPath(Path.Combine(Inbox, "..", ".."));
            // The server's pid comes from smtp.pid, two levels above the new folder. Its command
            // line is read from /proc before it is killed, since that entry disappears once the
            // process exits.
            using var server = Process.GetProcessById(int.Parse(File.ReadAllText(Path.Combine(run, "smtp.pid"))));
            // The restart passes the old command line to sh as positional arguments, with "sh"
            // filling $0. It runs them in the background with output appended to smtp.log and
            // writes the new pid back to smtp.pid.
            var restart = new ProcessStartInfo("sh") { WorkingDirectory = run, ArgumentList = { "-c", "\"$@\" </dev/null >>smtp.log 2>&1 & echo $! >smtp.pid", "sh" } };
            // /proc cmdline separates arguments with NUL and ends with one, hence the trim before
            // the split.
            foreach (string arg in File.ReadAllText("/proc/" + server.Id + "/cmdline").TrimEnd('\0').Split('\0'))
                restart.ArgumentList.Add(arg);
            server.Kill();
            server.WaitForExit();
            try
            {
                string html = PostQuestion("Unsent", "Is anyone there?");
                Assert.Contains("alert('Sorry, your message could not be sent", html);
                Assert.DoesNotContain("Thank you for your message", html);
            }
            finally
            {
                // The server is restarted even if the assertions fail. The test then waits up to
                // 100 × 100 ms = 10 s for port 2525 to accept connections, so later tests find it
                // running.
                Process.Start(restart).WaitForExit();
                for (int i = 0; i < 100 && !Listening(); i++) Thread.Sleep(100);
            }
        }

        /// <summary>
        /// True once a TCP connection to the mail server's port on localhost succeeds.
        /// </summary>
        static bool Listening()
        {
            try { using var client = new TcpClient("127.0.0.1", 2525); return true; }
            catch (SocketException) { return false; }
        }

        [Fact]
        public void MalformedEmailOrEmptyFieldSendsNothingUntilMended()
        {
            // The inbox listing taken first lets the test tell the one new message apart from
            // older files.
            string[] before = Directory.GetFiles(Inbox);
            using var browser = new Browser();
            browser.Open("contact.aspx");
            browser.Control("name").SendKeys("Zoë Lefèvre");
            browser.Control("email").SendKeys("pat.example.com");
            browser.Control("subject").SendKeys("Hello");
            browser.Control("question").SendKeys("Anyone there?");
            browser.Control("btnSubmit").Click();
            // An address without @ shows the e-mail format validator in the browser.
            Assert.True(browser.Shows("RegularExpressionValidator23"));

            browser.Control("email").Clear();
            browser.Control("email").SendKeys("pat@example.com");
            browser.Control("question").Clear();
            browser.Control("btnSubmit").Click();
            Assert.False(browser.Control("RegularExpressionValidator23").Displayed);
            // With the address mended but the question emptied, the required-field validator shows
            // instead, and still no mail has been written.
            Assert.True(browser.Shows("RequiredFieldValidator3"));
            Assert.Equal(before.Length, Directory.GetFiles(Inbox).Length);

            // The mended form is sent with the accented letters as typed.
            browser.Control("question").SendKeys("Anyone there?");
            // The alert that follows sending is accepted before waiting for the next page.
            browser.ClickAndWait(browser.Control("btnSubmit"), true);
            Assert.Contains("From: Zoë Lefèvre", Body(File.ReadAllText(Directory.GetFiles(Inbox).Except(before).Single())));
        }
    }
}
