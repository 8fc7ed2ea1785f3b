/*
 * Drives the account pages over plain HTTP through Visitor: signing in, registering, password
 * recovery, signing out and the order history. Most tests make their own customer with
 * Visitor.Unique and Visitor.Registered, so runs do not collide. The sign-in checks use the
 * existing customer that Visitor.SignedIn defaults to. Some checks read the customers table
 * through Visitor.Stored to see what the shop actually keeps.
 */
using Xunit;

namespace ComputerStore.Tests
{
    public class AccountTests
    {
        [Fact]
        public void LogInWithRightCredentialsGreetsCustomer()
        {
            var visitor = Visitor.SignedIn();
            // The header greets the signed-in customer by first name and links the order history
            // by username.
            Assert.Contains("Hello John, Sign out", visitor.Html);
            Assert.Contains("orders.aspx?username=jdoe", visitor.Html);
        }

        [Fact]
        public void LogInMistakesDoNotSignIn()
        {
            var visitor = new Visitor();
            visitor.Get("Login.aspx");
            // LogIn posts back the login page fetched just before, taking its hidden form state
            // from it.
            string html = visitor.LogIn("jdoe", "wrong");
            Assert.Contains("That username and password combination does not exist", html);
            Assert.Contains("Hello, Sign in", html);

            // The second attempt posts back the page the failed attempt returned, which still
            // carries the login form.
            html = visitor.LogIn("jdoe", "");
            // An empty password trips the RequiredPassword validator, which the page then renders
            // in red.
            Assert.Contains("id=\"ctl00_MainContent_RequiredPassword\" style=\"color:Red;\"", html);
            Assert.Contains("Hello, Sign in", html);
        }

        [Fact]
        public void RegisterStoresAndSignsInNewCustomer()
        {
            // The ampersand in the username and in the first name checks escaping: HTML-encoded in
            // the greeting, and URL-encoded as %26 in the orders link.
            string username = Visitor.Unique("reg&");
            var visitor = Visitor.Registered(username, "pw123", "reg@example.com", "Ann & Bo");
            Assert.Contains("Hello Ann &amp; Bo, Sign out", visitor.Html);
            Assert.Contains("orders.aspx?username=" + username.Replace("&", "%26") + "\"", visitor.Html);

            // Password and security answer are not kept as typed, yet signing in again with pw123
            // still works against the stored form.
            Assert.DoesNotContain("pw123", Visitor.Stored(username, "password"));
            Assert.NotEqual("a1", Visitor.Stored(username, "answer1"));
            Assert.Contains("Hello Ann &amp; Bo, Sign out", Visitor.SignedIn(username, "pw123").Html);
        }

        [Fact]
        public void RegisterRefusesTakenUsernameBadEmailAndUnequalPasswords()
        {
            // Registered asserts nothing, so a refused registration is read from the Html it
            // leaves behind.
            string html = Visitor.Registered("jdoe").Html;
            Assert.Contains("<li>That username is already taken.</li>", html);
            Assert.Contains("Hello, Sign in", html);

            string username = Visitor.Unique("bad");
            html = Visitor.Registered(username, email: "not-an-email").Html;
            Assert.Contains("<li>Please enter a valid e-mail address.</li>", html);

            // With mismatched passwords the form is refused, and the failed login with the first
            // password shows no customer row was written.
            var visitor = new Visitor();
            visitor.Get("Register.aspx");
            html = visitor.Post("Register.aspx", "submit_button", true,
                ("first_name", "A"), ("last_name", "B"), ("address", "C"), ("phone", "1"), ("email", "a@b.com"),
                ("username", username), ("password", "one"), ("confirm_password", "two"),
                ("security1", "q"), ("answer1", "a"), ("security2", "q"), ("answer2", "a"), ("security3", "q"), ("answer3", "a"));
            Assert.Contains("<li>The passwords do not match.</li>", html);

            visitor.Get("Login.aspx");
            Assert.Contains("does not exist", visitor.LogIn(username, "one"));
        }

        [Fact]
        public void RecoverPasswordWithRightAnswers()
        {
            string username = Visitor.Unique("rec");
            Visitor.Registered(username, "oldpass");
            var visitor = new Visitor();
            visitor.Get("passwordRecovery.aspx");
            // The question step stays hidden until a username is found; after that the customer's
            // second question, q2 from Registered, is shown.
            Assert.DoesNotContain("questionBtn", visitor.Html);
            Assert.Contains(">q2</span>", visitor.Post("passwordRecovery.aspx", "usernameBtn", true, ("usernameInput", username)));
            // The answers a1, a2, a3 are the ones Registered stores; only after they match does
            // the password form with Button2 follow.
            Assert.Contains("You may now update your password.", visitor.Post("passwordRecovery.aspx", "questionBtn", true,
                ("answer1", "a1"), ("answer2", "a2"), ("answer3", "a3")));
            Assert.Contains("Password Successfully updated!", visitor.Post("passwordRecovery.aspx", "Button2", true,
                ("password1", "newpass"), ("password2", "newpass")));

            // The new password is stored hashed, and SignedIn asserting Sign out shows it now
            // works for signing in.
            Assert.DoesNotContain("newpass", Visitor.Stored(username, "password"));
            Visitor.SignedIn(username, "newpass");
        }

        [Fact]
        public void RecoverPasswordMistakes()
        {
            string username = Visitor.Unique("who");
            var visitor = Visitor.Registered(username);
            visitor.Get("passwordRecovery.aspx");
            // An unknown username is reported on the same page.
            Assert.Contains("That username does not exist!", visitor.Post("passwordRecovery.aspx", "usernameBtn", true, ("usernameInput", "nobody")));

            // Looking up the existing customer and giving wrong answers keeps the password form
            // away.
            visitor.Post("passwordRecovery.aspx", "usernameBtn", true, ("usernameInput", "jdoe"));
            string html = visitor.Post("passwordRecovery.aspx", "questionBtn", true, ("answer1", "red"), ("answer2", "Toronto"), ("answer3", "Rex"));
            Assert.Contains("Your answers were not correct.", html);
            Assert.DoesNotContain("Button2", html);
            // The visitor stays signed in as the customer it registered; recovery did not switch
            // accounts.
            Assert.Contains("orders.aspx?username=" + username + "\"", visitor.Get("default.aspx"));
        }

        [Fact]
        public void SignOutClearsSessionAndCart()
        {
            var visitor = Visitor.SignedIn();
            visitor.Get("product.aspx?type=mice&model=MOU-100");
            // Adding a mouse writes the cart cookie, which signing out must drop along with the
            // session.
            visitor.Post("product.aspx?type=mice&model=MOU-100", "addProductToCart", false, ("quantity", "1"));
            Assert.NotNull(visitor.Cookie("productOrders"));

            string html = visitor.Get("signOut.aspx");
            Assert.Contains("Hello, Sign in", html);
            Assert.Contains("Welcome to the Computer Store", html);
            // Cookie returns null because Visitor removes a cookie that a response sets with a
            // past expiry.
            Assert.Null(visitor.Cookie("productOrders"));
        }

        [Fact]
        public void NewCustomerHasNoOrders()
        {
            string username = Visitor.Unique("ord");
            var visitor = Visitor.Registered(username);
            // A freshly registered customer's history page is empty.
            string html = visitor.Get("orders.aspx?username=" + username);
            Assert.Contains("Your Orders", html);
            Assert.Contains("You have not made any orders!", html);

            // Without a session the orders page shows the sign-in form instead.
            Assert.Contains("<h1>Sign In</h1>", new Visitor().Get("orders.aspx"));
        }
    }
}
