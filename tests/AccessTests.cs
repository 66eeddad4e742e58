/*
 * Checks which callers may read or change which resources, and where the links in answers point.
 * Each test starts a fresh Service, sometimes after editing its seed data or settings, then sends
 * requests through its clients and asserts status codes, headers and JSON fields. Permissions are
 * granted through roles as strings of the form Resource:METHOD, and roles are given to the users
 * of a company file. The CurrentUser answer is read back to see those permissions listed per
 * resource path.
 */
using System.Collections.Specialized;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Who may do what, and where links point.</summary>
    public class AccessTests
    {
        /// <summary>
        /// A seed account, given as a path relative to the client's base address.
        /// </summary>
        private const string Account = "GeneralLedger/Account/10000000-0000-0000-0000-000000000001";

        [Fact]
        public void TheReaderMayOnlyRead()
        {
            using (var service = new Service())
            {
                var reader = service.Reader();
                Assert.Equal(HttpStatusCode.OK, reader.GetAsync(Account).Result.StatusCode);
                // A refused write still answers in the API's error form: 403 with
                // x-valnevik-webapiexception set to V1.0, the same header SignInHandler puts on
                // its 401 answers.
                var refused = reader.Send(HttpMethod.Put, Account, new { Name = "x" });
                Assert.Equal(HttpStatusCode.Forbidden, refused.StatusCode);
                Assert.Contains("V1.0", refused.Headers.GetValues("x-valnevik-webapiexception"));
                Assert.Equal(HttpStatusCode.Forbidden, reader.Send(HttpMethod.Post, "GeneralLedger/Account", new { Name = "x" }).StatusCode);
                Assert.Equal(HttpStatusCode.Forbidden, reader.Send(HttpMethod.Delete, Account).StatusCode);
                // A bearer token that names no user of the data file is turned away at sign-in
                // with 401, so no permission is ever weighed.
                Assert.Equal(HttpStatusCode.Unauthorized, service.Client("nobody", null).GetAsync(Account).Result.StatusCode);
            }
        }

        [Fact]
        public void ContactPhotosAreGuardedByTheContactTypeOfTheirRoute()
        {
            using (var service = new Service(data =>
            {
                // ContactCustomer:PUT covers customer contacts only. The same photo PUT on a
                // supplier route below is therefore refused, because the contact type in the route
                // picks the resource that is checked.
                data["Roles"]["CustomerEditor"] = new JArray("ContactCustomer:PUT");
                ((JArray)data["CompanyFiles"][0]["Users"]).Add(JObject.FromObject(new { Name = "Editor", Password = "e", Roles = new[] { "CustomerEditor" } }));
            }))
            {
                var editor = service.Client("admin", "Editor:e");
                var photo = new { Data = "iVBORw0=" };
                Assert.Equal(HttpStatusCode.OK, editor.Send(HttpMethod.Put, "Contact/Customer/20000000-0000-0000-0000-000000000001/Photo", photo).StatusCode);
                Assert.Equal(HttpStatusCode.Forbidden, editor.Send(HttpMethod.Put, "Contact/Supplier/20000000-0000-0000-0000-000000000002/Photo", photo).StatusCode);
            }
        }

        [Fact]
        public void SalesNeedTheSaleResource()
        {
            using (var service = new Service(data =>
            {
                data["Roles"]["InvoiceReader"] = new JArray("SaleInvoice:GET");
                ((JArray)data["CompanyFiles"][0]["Users"]).Add(JObject.FromObject(new { Name = "Clerk", Password = "c", Roles = new[] { "InvoiceReader" } }));
            }))
            {
                var clerk = service.Client("admin", "Clerk:c");
                Assert.Equal(HttpStatusCode.OK, clerk.GetAsync("Sale/Invoice").Result.StatusCode);
                // Holding SaleInvoice:GET opens the invoice list but not the Sale list above it,
                // so a permission on a sub-path does not reach its parent.
                Assert.Equal(HttpStatusCode.Forbidden, clerk.GetAsync("Sale").Result.StatusCode);
                Assert.Equal(HttpStatusCode.OK, service.Reader().GetAsync("Sale").Result.StatusCode);
            }
        }

        [Fact]
        public void CurrentUserListsTheActionsOfEachResourcePath()
        {
            using (var service = new Service())
            {
                var root = "http://backend.test/" + Service.CompanyFile + "/";
                // UserAccess holds one entry per resource path, each with an absolute ResourcePath
                // under the company file root and the methods allowed there.
                var admin = service.Client().GetJson("CurrentUser")["UserAccess"];
                var account = admin.Single(a => (string)a["ResourcePath"] == root + "GeneralLedger/Account");
                Assert.Equal(new[] { "GET", "POST", "PUT", "DELETE" }, account["Access"].Select(a => (string)a));
                var reader = service.Reader().GetJson("CurrentUser")["UserAccess"];
                // Every path the reader is shown allows GET and nothing else.
                Assert.All(reader, r => Assert.Equal(new[] { "GET" }, r["Access"].Select(a => (string)a)));
                // A company file id that the service does not hold answers 404, even to this
                // client.
                Assert.Equal(HttpStatusCode.NotFound, service.Client().GetAsync("http://backend.test/99999999-9999-9999-9999-999999999999/CurrentUser").Result.StatusCode);
            }
        }

        [Fact]
        public void LinksPointAtTheDataCentreOfTheCompanyFile()
        {
            // The DataCentre.AU1 setting maps the file's location code to a base address. From
            // then on, resource links and report links both start with it instead of the test
            // host.
            using (var service = new Service(data => data["CompanyFiles"][0]["DataCentreLocationCode"] = "AU1", new NameValueCollection { { "DataCentre.AU1", "https://au1.example.test/" } }))
            {
                var account = service.Client().GetJson(Account);
                Assert.Equal("https://au1.example.test/" + Service.CompanyFile + "/" + Account, (string)account["URI"]);
                Assert.StartsWith("https://au1.example.test/", (string)service.Client().GetJson("Report/TaxCodeSummary")["URI"]);
            }
        }
    }
}
