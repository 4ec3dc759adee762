/*
 * Tests two things in WebSiteUtility. URL_get, asked for compressed pages, returns true with a
 * page's text when the page exists under TestEnv.SiteRoot, and returns false when it does not.
 * ShowMessage and Redirect write script blocks into the current HttpContext's response, and single
 * quotes in them are escaped.
 */
using System.IO;
using System.Web;
using DORNEVAN.Utility;
using Xunit;

namespace MeldeBex.Tests
{
    /// <summary>WebSiteUtility: page fetches and the scripts it writes into a page.</summary>
    public class WebSiteUtilityTests
    {
        public WebSiteUtilityTests()
        {
            // xUnit builds a new instance for each test, so TestEnv.Init runs before every test.
            TestEnv.Init();
        }

        [Fact]
        public void AFetchAskedForCompressedPagesReportsThePageItRead()
        {
            // The folder is named after the host in the URL fetched below.
            string file = Path.Combine(TestEnv.SiteRoot, "www.nav.example", "zipped.txt");
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, "content");
            string text;
            Assert.True(WebSiteUtility.URL_get("http://www.nav.example/zipped.txt", true, out text));
            Assert.Equal("content", text);
            Assert.False(WebSiteUtility.URL_get("http://www.nav.example/missing.txt", true, out text));
        }

        [Fact]
        public void MessagesAndReturnAddressesWithQuotesStayInsideTheScriptStrings()
        {
            StringWriter page = new StringWriter();
            // All three calls write to this response, so page collects their scripts in call
            // order.
            HttpContext.Current = new HttpContext(new HttpRequest("a.aspx", "http://localhost/a.aspx", string.Empty), new HttpResponse(page));
            WebSiteUtility.ShowMessage("It's saved", "/find.aspx?q=O'Brien");
            WebSiteUtility.ShowMessage("It's gone", string.Empty);
            WebSiteUtility.Redirect("/find.aspx?q=O'Brien");
            Assert.Equal("<script>alert('It\\u0027s saved');location.href='/find.aspx?q=O\\u0027Brien';</script>"
                + "<script>alert('It\\u0027s gone');history.go(-1);</script>"
                + "<script>location.href='/find.aspx?q=O\\u0027Brien';</script>", page.ToString());
        }
    }
}
