/*
 * Checks the shopping cart, its totals and placing orders. Some tests run in a real browser,
 * because the cart page works through script; others run over HTTP with hand-made cart cookies.
 * AddProduct and AddPackage fill in the product and package pages as a shopper would, each waiting
 * for the page to reload before the next step. The cart lives in the productOrders and
 * packageOrders cookies, so each new Browser or Visitor starts with an empty cart.
 */
using System.Text.RegularExpressions;
using OpenQA.Selenium;
using Xunit;

namespace ComputerStore.Tests
{
    public class CartTests
    {
        /// <summary>
        /// Opens the product page, replaces the default quantity with the given one and clicks Add,
        /// then waits until the page reloads.
        /// </summary>
        static void AddProduct(Browser browser, string type, string model, string quantity)
        {
            browser.Open("product.aspx?type=" + type + "&model=" + model);
            browser.Control("quantity").Clear();
            browser.Control("quantity").SendKeys(quantity);
            browser.ClickAndWait(browser.Control("addProductToCart"));
        }

        /// <summary>
        /// Picks a graphics card in the package's GPU list by its model value and adds the package,
        /// leaving the other components at their defaults.
        /// </summary>
        static void AddPackage(Browser browser, string model, string gpu)
        {
            browser.Open("package.aspx?model=" + model);
            browser.Driver.FindElement(By.CssSelector("#ctl00_MainContent_gpuList option[value='" + gpu + "']")).Click();
            browser.ClickAndWait(browser.Control("addToCart"));
        }

        /// <summary>
        /// Reads a total from a label whose element id has no master-page prefix.
        /// </summary>
        static string Total(Browser browser, string label) => browser.Driver.FindElement(By.Id(label)).Text;

        [Fact]
        public void CartTotalsFollowQuantities()
        {
            using var browser = new Browser();
            browser.Open("shoppingCart.aspx");
            Assert.Contains("Your Shopping Cart Is Empty!", browser.Text);

            // Adding the same monitor twice sums into a single line of quantity 3.
            AddProduct(browser, "monitors", "MON-200", "1");
            AddProduct(browser, "monitors", "MON-200", "2");
            AddPackage(browser, "PKG-100", "GPU-200");

            browser.Open("shoppingCart.aspx");
            Assert.Equal("3", browser.Driver.FindElement(By.Id("MON-200")).GetAttribute("value"));
            Assert.Contains("Graphics Card: Graphics 8GB", browser.Text);
            // Worked totals: the monitor line is 3 × 199.99 = 599.97, and with the 599.99 package
            // the products come to 1199.96. Adding 12.00 gives the subtotal 1211.96. PST 96.96 and
            // GST 60.60 are 8% and 5% of that subtotal, rounded to cents. The total is 1211.96 +
            // 96.96 + 60.60 = 1369.52, which the hidden field hf carries as well.
            Assert.Contains("Total: $599.97", browser.Text);
            Assert.Equal("1199.96", Total(browser, "prodTotalLabel"));
            Assert.Equal("12.00", Total(browser, "EVHLabel"));
            Assert.Equal("1211.96", Total(browser, "subtotalLabel"));
            Assert.Equal("96.96", Total(browser, "PSTLabel"));
            Assert.Equal("60.60", Total(browser, "GSTLabel"));
            Assert.Equal("1369.52", Total(browser, "TotalLabel"));
            Assert.Equal("1369.52", browser.Driver.FindElement(By.Id("hf")).GetAttribute("value"));

            // Each cart line has a quantity box whose id is the model, and an update link whose
            // onclick names the same model.
            var quantity = browser.Driver.FindElement(By.Id("MON-200"));
            quantity.Clear();
            quantity.SendKeys("1");
            browser.ClickAndWait(browser.Driver.FindElement(By.XPath("//a[contains(@onclick, \"'MON-200'\")]")));
            Assert.Equal("1", browser.Driver.FindElement(By.Id("MON-200")).GetAttribute("value"));
            // With one monitor the subtotal is 807.98, and 807.98 + 64.64 + 40.40 = 913.02.
            Assert.Equal("913.02", Total(browser, "TotalLabel"));

            // A quantity of 0 removes the package line; 201.99 plus 16.16 and 10.10 of tax leaves
            // 228.25.
            browser.Driver.FindElement(By.Id("PKG-100")).Clear();
            browser.Driver.FindElement(By.Id("PKG-100")).SendKeys("0");
            browser.ClickAndWait(browser.Driver.FindElement(By.XPath("//a[contains(@onclick, \"'PKG-100'\")]")));
            Assert.DoesNotContain("Home Office Bundle", browser.Text);
            Assert.Equal("228.25", Total(browser, "TotalLabel"));
        }

        [Fact]
        public void PlaceOrderShowsInvoiceAndHistory()
        {
            using var browser = new Browser();
            // The browser signs in as the default customer before building the cart it will order.
            browser.LogIn();
            AddProduct(browser, "cpu", "CPU-100", "2");
            AddPackage(browser, "PKG-200", "GPU-100");
            browser.Open("shoppingCart.aspx");
            // Submitting shows the invoice at once, and its order number is kept to find the same
            // invoice from the history.
            browser.ClickAndWait(browser.Control("submitOrder"));

            string invoice = browser.Text;
            Assert.Contains("Invoice", invoice);
            Assert.Contains("Total: $2122.79", invoice);
            Assert.Contains("Gamer Bundle", invoice);
            Assert.Contains("Graphics 4GB", invoice);
            Assert.Contains("Quad Core 3.6GHz", invoice);
            Assert.Contains("Quantity: 2", invoice);
            Assert.Contains("Price: 179.99", invoice);
            string orderNo = browser.Control("orderNoLabel").Text;

            browser.Open("orders.aspx?username=jdoe");
            browser.ClickAndWait(browser.Driver.FindElement(By.CssSelector("a[href='invoice.aspx?order_no=" + orderNo + "']")));
            Assert.Equal(orderNo, browser.Control("orderNoLabel").Text);
            // The invoice reopened from the order history must read exactly as it did right after
            // ordering.
            Assert.Equal(invoice, browser.Text);
        }

        [Fact]
        public void OrderIsPricedByShopAndShownOnlyToItsCustomer()
        {
            // The cart cookies are written by hand with a package price of 1.00, and hf is posted
            // as 1.00. The invoice still shows the package at 599.99 and a total of 718.98, so the
            // shop prices the order itself.
            var visitor = Visitor.Registered(Visitor.Unique("buy"));
            visitor.SetCookie("productOrders", "mice,MOU-100,2");
            visitor.SetCookie("packageOrders", "PKG-100,1,1.00,MON-100,KEY-100,MOU-100,HDD-100,RAM-100,CPU-100,GPU-100,OS-100");
            visitor.Get("shoppingCart.aspx");
            string invoice = visitor.Post("shoppingCart.aspx", "submitOrder", false, ("hf", "1.00"));
            Assert.Contains("Price: 599.99", invoice);
            Assert.Contains("orderTotalLabel\">718.98<", invoice);

            string invoiceUrl = "invoice.aspx?order_no=" + Regex.Match(invoice, "orderNoLabel\">(\\d+)<").Groups[1].Value;
            Assert.Contains("orderTotalLabel\">718.98<", visitor.Get(invoiceUrl));
            // The invoice opens only for the customer who ordered it: an anonymous visitor and
            // another signed-in customer both get the sign-in page.
            Assert.Contains("<h1>Sign In</h1>", new Visitor().Get(invoiceUrl));
            Assert.Contains("<h1>Sign In</h1>", Visitor.SignedIn().Get(invoiceUrl));
        }

        [Fact]
        public void CartLeavesOutIncompleteCookieEntries()
        {
            var visitor = new Visitor();
            // The trailing '|' leaves an empty product entry, and the package entry has only model
            // and quantity. The mouse is listed, while the short package entry is left out.
            visitor.SetCookie("productOrders", "mice,MOU-100,1|");
            visitor.SetCookie("packageOrders", "PKG-100,1");
            string html = visitor.Get("shoppingCart.aspx");
            Assert.Contains("Optical Mouse", html);
            Assert.DoesNotContain("Home Office Bundle", html);
        }

        [Fact]
        public void VisitorMustSignInToOrder()
        {
            using var browser = new Browser();
            AddProduct(browser, "mice", "MOU-100", "1");
            browser.Open("shoppingCart.aspx");
            // Ordering anonymously raises an alert asking the visitor to sign in; it is accepted
            // before waiting, and the cart page stays in place.
            Assert.Contains("sign in", browser.ClickAndWait(browser.Control("submitOrder"), alertFirst: true));
            Assert.Contains("Your Shopping Cart", browser.Text);
            Assert.DoesNotContain("Invoice", browser.Text);
        }
    }
}
