/*
 * Loads the site root over HTTP and checks that the home page comes with the master page's header,
 * sign-in greeting, register link and packages link.
 */
using Xunit;

namespace ComputerStore.Tests
{
    public class FrameTests
    {
        [Fact]
        public void VisitorSeesHomePageThroughMaster()
        {
            string html = new Visitor().Get("");
            Assert.Contains("Welcome to the Computer Store", html);
            Assert.Contains("Hello, Sign in", html);
            Assert.Contains("Register", html);
            Assert.Contains("monitors.aspx?type=packages", html);
        }
    }
}
