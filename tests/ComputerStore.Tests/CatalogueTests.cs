/*
 * Checks the catalogue pages: category lists, product and package details, reviews, and how the
 * product and package pages write the cart cookies. Most checks run over HTTP; one uses the
 * browser for a client-side validator. The cookie tests fix the formats the cart reads:
 * productOrders holds type,model,quantity entries, and packageOrders holds model,quantity,price
 * followed by eight component models, each list joined by '|'. Reviews post rating under its plain
 * name, which Visitor.Post leaves unprefixed.
 */
using System.Text.RegularExpressions;
using OpenQA.Selenium;
using Xunit;

namespace ComputerStore.Tests
{
    public class CatalogueTests
    {
        [Fact]
        public void CategoryShowsFiveRowsThenTheNext()
        {
            var visitor = new Visitor();
            // The same category page serves every type; the type parameter picks the banner and
            // the rows.
            string html = visitor.Get("monitors.aspx?type=monitors");
            Assert.Contains("images/products/monitors/banner.png", html);
            // Six product rows are counted by class, and exactly one of them carries the extra
            // class last.
            Assert.Equal(6, Regex.Matches(html, "class=\"productCatg").Count);
            Assert.Single(Regex.Matches(html, "class=\"productCatg last\""));
            // Each row links to its product page by model and type, with the ampersand
            // HTML-encoded in the href.
            Assert.Contains("<a href=\"product.aspx?model=MON-600&amp;type=monitors\"><div class=\"smallDesc\">", html);
            Assert.Contains("$599.99", html);

            // With type=packages the rows link to package.aspx instead of product.aspx.
            html = visitor.Get("monitors.aspx?type=packages");
            Assert.Contains("href=\"package.aspx?model=PKG-200\"", html);
            Assert.Contains("Gamer Bundle", html);
        }

        [Fact]
        public void ProductPageShowsDetailsAndReviews()
        {
            var visitor = new Visitor();
            string html = visitor.Get("product.aspx?type=monitors&model=MON-100");
            Assert.Contains("ViewPro 22in LED", html);
            Assert.Contains("images/products/monitors/MON-100.jpg", html);
            Assert.Contains("A bright 22 inch LED monitor", html);
            // The star image follows the product's rating; with no reviews a noRatings image is
            // shown instead.
            Assert.Contains("images/stars/4.jpg", html);
            Assert.Contains("$149.99", html);
            Assert.Contains("<li>1920x1080</li>", html);
            Assert.Matches("<h4>\\s*Great value\\s*</h4>", html);
            // The review link carries type, model and the product name form-encoded, with spaces
            // as +.
            Assert.Contains("productReview.aspx?type=monitors&amp;model=MON-100&amp;name=ViewPro+22in+LED", html);

            html = visitor.Get("product.aspx?type=cpu&model=CPU-200");
            Assert.Contains("Product Has Not Been Reviewed Yet!", html);
            Assert.Contains("images/stars/noRatings.jpg", html);
        }

        [Fact]
        public void AddingProductWritesCartCookieThenAddsToQuantity()
        {
            var visitor = new Visitor();
            const string page = "product.aspx?type=keyboards&model=KEY-200";
            // KEY-200W is added first, so that KEY-200, which it starts with, must still become a
            // separate entry.
            visitor.Get("product.aspx?type=keyboards&model=KEY-200W");
            visitor.Post("product.aspx?type=keyboards&model=KEY-200W", "addProductToCart", false, ("quantity", "1"));
            Assert.Equal("keyboards,KEY-200W,1", visitor.Cookie("productOrders"));

            visitor.Get(page);
            visitor.Post(page, "addProductToCart", false, ("quantity", "2"));
            // A new model is appended to the cookie after a '|'.
            Assert.Equal("keyboards,KEY-200W,1|keyboards,KEY-200,2", visitor.Cookie("productOrders"));

            visitor.Get(page);
            string html = visitor.Post(page, "addProductToCart", false, ("quantity", "3"));
            // Adding a model already in the cart does not rewrite the cookie on the server.
            // Instead the page emits a script call to addToQuantity with the cookie name, the
            // model and the added quantity.
            Assert.Contains("addToQuantity('productOrders', 'KEY-200', '3');", html);
        }

        [Fact]
        public void PackagePageShowsComponentsAndAddsChosenOnesToCart()
        {
            var visitor = new Visitor();
            const string page = "package.aspx?model=PKG-100";
            string html = visitor.Get(page);
            Assert.Contains("Home Office Bundle", html);
            Assert.Contains("id=\"ctl00_MainContent_monitorsLabel\">ViewPro 22in LED</span>", html);
            Assert.Contains("id=\"ctl00_MainContent_operatingsysLabel\">Linux Desktop</span>", html);
            // Component options are valued by model, so the lists posted below choose parts by
            // model.
            Assert.Contains("<option value=\"MON-100\">ViewPro 22in LED...stock...$149.99</option>", html);
            Assert.Contains("<option value=\"GPU-200\">Graphics 8GB..........$299.99</option>", html);
            Assert.Contains("$599.99", html);

            // The posted choices replace the package's default components in the cookie. They
            // follow quantity and the package price, in the order monitor, keyboard, mouse, hard
            // drive, RAM, CPU, GPU, operating system.
            visitor.Post(page, "addToCart", false, ("quantity", "2"), ("monitorsList", "MON-300"), ("keyboardsList", "KEY-100"),
                ("miceList", "MOU-100"), ("harddrivesList", "HDD-200"), ("ramList", "RAM-100"), ("cpuList", "CPU-100"),
                ("gpuList", "GPU-200"), ("operatingsysList", "OS-100"));
            Assert.Equal("PKG-100,2,599.99,MON-300,KEY-100,MOU-100,HDD-200,RAM-100,CPU-100,GPU-200,OS-100", visitor.Cookie("packageOrders"));

            // PKG-200-PRO and PKG-200 share a prefix, yet each must be appended as its own entry
            // with its own default components and price.
            foreach (string model in new[] { "PKG-200-PRO", "PKG-200" })
            {
                visitor.Get("package.aspx?model=" + model);
                visitor.Post("package.aspx?model=" + model, "addToCart", false, ("quantity", "1"));
            }
            Assert.EndsWith("|PKG-200-PRO,1,1899.99,MON-600,KEY-200,MOU-200,HDD-200,RAM-200,CPU-200,GPU-200,OS-200" +
                "|PKG-200,1,1499.99,MON-400,KEY-200,MOU-200,HDD-200,RAM-200,CPU-200,GPU-200,OS-200", visitor.Cookie("packageOrders"));
        }

        [Fact]
        public void SignedInCustomerWritesReview()
        {
            var visitor = Visitor.SignedIn();
            // The review page takes type, model and name from the query; the name goes in the
            // heading and the signed-in username fills the name field.
            const string page = "productReview.aspx?type=packages&model=PKG-200&name=Gamer Bundle";
            string html = visitor.Get(page);
            Assert.Contains("Write A Review For: Gamer Bundle", html);
            Assert.Contains("value=\"jdoe\"", html);

            // Without a rating the review is refused.
            html = visitor.Post(page, "LinkButton1", false, ("theName", "jdoe"), ("theTitle", "No stars"), ("theReview", "Forgot the rating."));
            Assert.Contains("Unfortunately your review was not submitted successfully", html);

            html = visitor.Post(page, "LinkButton1", false, ("theName", "jdoe"), ("theTitle", "Fast machine"),
                ("theReview", "Runs every game."), ("rating", "2"));
            // A package review is thanked, and the page's script sends the browser back to the
            // package page.
            Assert.Contains("Thank you for your package review", html);
            Assert.Contains("window.location.href = 'package.aspx?model=PKG-200'", html);

            // The new review shows on the package page with its title, author and 2-star image.
            html = visitor.Get("package.aspx?model=PKG-200");
            Assert.Matches("<h4>\\s*Fast machine\\s*</h4>", html);
            Assert.Matches("<p>\\s*jdoe\\s*</p>", html);
            Assert.Contains("images/stars/2.jpg", html);
        }

        [Fact]
        public void ReviewWithoutTitleIsHeldBack()
        {
            using var browser = new Browser();
            // In the browser the client-side validator stops a review with no title before it is
            // posted.
            browser.Open("productReview.aspx?type=ram&model=RAM-200&name=16GB DDR4");
            browser.Control("theName").SendKeys("Sam");
            browser.Control("theReview").SendKeys("No title here.");
            browser.Driver.FindElement(By.CssSelector("input[name=rating][value='3']")).Click();
            browser.Control("LinkButton1").Click();
            Assert.True(browser.Shows("RequiredFieldValidator2"));
            Assert.Contains("Please enter a title.", browser.Text);

            // Nothing was stored, so RAM-200 still shows no review.
            browser.Open("product.aspx?type=ram&model=RAM-200");
            Assert.Contains("Product Has Not Been Reviewed Yet!", browser.Text);
        }
    }
}
