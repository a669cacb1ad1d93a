/*
 * Integration tests that drive the running site over raw HTTP. Call wraps a method's parameters in
 * a SOAP 1.1 envelope, posts it to Service.asmx and returns the single element named after the
 * method with a Result suffix, whose children the asserts read. xUnit builds a new instance for
 * each test, so every test gets its own HttpClient and cookie jar. The sign-in cookie therefore
 * carries between calls within a test but never across tests. The Site fixture starts the site
 * once for the whole class, and the expected names and ids come from the seed data.
 */
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Xml.Linq;
using Xunit;

namespace Silverlight.Web.Tests
{
    /// <summary>
    /// The service's methods over SOAP 1.1 and the handlers over GET, against the seed data in App_Data/SmartSpace.xml.
    /// </summary>
    public class ServiceTests : IClassFixture<Site>
    {
        /// <summary>
        /// Id of the seed application that admin owns and has as its default; its navigations,
        /// shortcuts and modules are the ones checked.
        /// </summary>
        private const string Office = "10000000-0000-0000-0000-000000000001";

        /// <summary>
        /// The ASMX default namespace, which the request body and the response elements use, so
        /// every element lookup must qualify names with it.
        /// </summary>
        private static readonly XNamespace Ns = "http://tempuri.org/";

        private readonly HttpClient client = new HttpClient { BaseAddress = Site.Url };

        private XElement Call(string method, string parameters)
        {
            HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, "Service.asmx");
            // ASMX picks the method from the quoted SOAPAction header, which is the namespace
            // followed by the method name.
            request.Headers.Add("SOAPAction", $"\"http://tempuri.org/{method}\"");
            // Parameters are spliced in as raw XML, so callers pass ready-formed child elements
            // named like the method's parameters.
            request.Content = new StringContent("<soap:Envelope xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\"><soap:Body>"
                + $"<{method} xmlns=\"http://tempuri.org/\">{parameters}</{method}></soap:Body></soap:Envelope>", Encoding.UTF8, "text/xml");
            // The status code is not checked. A SOAP fault has no Result element, so it surfaces
            // as Single throwing on the next line.
            string response = client.SendAsync(request).Result.Content.ReadAsStringAsync().Result;
            return XDocument.Parse(response).Descendants(Ns + method + "Result").Single();
        }

        private void SignIn(string account, string password)
        {
            // Only the cookie the response sets matters, and the result is discarded. A failed
            // sign-in therefore shows up in the call that asserts.
            Call("Authenticate", $"<account>{account}</account><password>{password}</password>");
        }

        /// <summary>
        /// Collects Name elements under the result in document order, so a list of two items gives
        /// a two-element array.
        /// </summary>
        private static string[] Names(XElement result)
        {
            return result.Descendants(Ns + "Name").Select(name => name.Value).ToArray();
        }

        private void AssertServes(string handler, string package)
        {
            HttpResponseMessage response = client.GetAsync(handler).Result;
            Assert.Equal("application/octet-stream", response.Content.Headers.ContentType.MediaType);
            // Packages are compared byte for byte with their files under src in the repository.
            // Only the media type is checked, not any charset.
            Assert.Equal(File.ReadAllBytes(Path.Combine(Site.Root, "src", package)), response.Content.ReadAsByteArrayAsync().Result);
        }

        [Fact]
        public void SignInGivesTheUserAndCookieUntilSignOut()
        {
            XElement user = Call("Authenticate", "<account>zhang</account><password>123456</password>");
            Assert.Equal("认证成功!", user.Element(Ns + "Message").Value);
            Assert.Equal(new[] { "张三" }, Names(user));
            // This call sees zhang only because the client resends the cookie that Authenticate
            // set.
            Assert.Equal("zhang", Call("CheckAuthenticated", "").Element(Ns + "Data").Element(Ns + "Account").Value);
            Call("SignOut", "");
            // After SignOut, the same client with the same cookie jar must count as
            // unauthenticated again.
            Assert.Equal("没有认证!", Call("CheckAuthenticated", "").Element(Ns + "Message").Value);
        }

        [Fact]
        public void SignInWithAWrongPasswordFails()
        {
            Assert.Equal("没有认证!", Call("Authenticate", "<account>zhang</account><password>admin</password>").Element(Ns + "Message").Value);
            // A rejected sign-in must leave the client unauthenticated.
            Assert.Equal("没有认证!", Call("CheckAuthenticated", "").Element(Ns + "Message").Value);
        }

        [Fact]
        public void GetNavigationsListsTheApplicationsNavigations()
        {
            SignIn("zhang", "123456");
            Assert.Equal(new[] { "首页", "邮件" }, Names(Call("GetNavigations", $"<applicationId>{Office}</applicationId><account>zhang</account>")));
        }

        [Fact]
        public void GetShortcutsListsTheAccountsShortcutsInTheApplication()
        {
            SignIn("zhang", "123456");
            Assert.Equal(new[] { "日历" }, Names(Call("GetShortcuts", $"<applicationId>{Office}</applicationId><account>zhang</account>")));
        }

        [Fact]
        public void NavigationsAndShortcutsOfAnUnknownAccountFail()
        {
            foreach (string method in new[] { "GetNavigations", "GetShortcuts" })
            {
                // The unknown account must make the call fail, not return an empty list.
                XElement result = Call(method, $"<applicationId>{Office}</applicationId><account>nobody</account>");
                Assert.Equal("false", result.Element(Ns + "Succeed").Value);
                Assert.Equal("获取失败!", result.Element(Ns + "Message").Value);
            }
        }

        [Fact]
        public void GetApplicationsListsTheAccountsOwnApplications()
        {
            SignIn("admin", "admin");
            Assert.Equal(new[] { "办公", "工作室" }, Names(Call("GetApplications", "<account>admin</account>")));
            SignIn("zhang", "123456");
            // zhang owns no applications, so the result carries no Name elements.
            Assert.Empty(Names(Call("GetApplications", "<account>zhang</account>")));
        }

        [Fact]
        public void GetDefaultApplicationGivesTheAccountsDefault()
        {
            SignIn("admin", "admin");
            Assert.Equal(Office, Call("GetDefaultApplication", "<account>admin</account>").Element(Ns + "Data").Element(Ns + "Id").Value);
        }

        [Fact]
        public void AnAccountsDataIsOnlyGivenToThatAccountSignedIn()
        {
            string[] calls = { "GetNavigations", "GetShortcuts", "GetApplications", "GetDefaultApplication" };
            // Pass 0 runs with no one signed in and pass 1 with zhang signed in. Admin's data must
            // be refused both times, so a check for just any sign-in would fail pass 1.
            for (int signedIn = 0; signedIn < 2; signedIn++)
            {
                foreach (string method in calls)
                {
                    // Methods whose names contain Application take only the account; the others
                    // also need the application id.
                    string application = method.Contains("Application") ? "" : $"<applicationId>{Office}</applicationId>";
                    Assert.Equal("false", Call(method, application + "<account>admin</account>").Element(Ns + "Succeed").Value);
                }
                SignIn("zhang", "123456");
            }
        }

        [Fact]
        public void GetThemeGivesTheTheme()
        {
            // Themes, modules and the handlers are called here without signing in.
            Assert.Equal(new[] { "绿色" }, Names(Call("GetTheme", "<themeId>30000000-0000-0000-0000-000000000002</themeId>")));
        }

        [Fact]
        public void GetModulesListsTheApplicationsModules()
        {
            Assert.Equal(new[] { "邮件", "日历" }, Names(Call("GetModules", $"<applicationId>{Office}</applicationId>")));
        }

        [Fact]
        public void LoadModuleServesTheModulesPackage()
        {
            AssertServes("LoadModule.ashx?id=20000000-0000-0000-0000-000000000002", "Packages/Calendar.xap");
        }

        [Fact]
        public void LoadThemeServesTheThemesPackage()
        {
            AssertServes("LoadTheme.ashx?id=30000000-0000-0000-0000-000000000001", "Packages/Blue.zip");
        }

        [Fact]
        public void LoadLogoServesTheApplicationsLogo()
        {
            AssertServes("LoadLogo.ashx?id=10000000-0000-0000-0000-000000000002", "Packages/Studio.png");
        }
    }
}
