/*
 * Smoke tests of the fixture: a signed-in client creates an account and reads it back through the
 * Location header, and a client sent with neither header gets 401.
 */
using System.Net;
using System.Net.Http;
using Xunit;

namespace Backend.Tests
{
    public class StartTests
    {
        [Fact]
        public void SignedInCallerCreatesAnAccountAndReadsItBack()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var created = client.Send(HttpMethod.Post, "GeneralLedger/Account", new { Name = "Cash at bank", Number = "1-1110" });
                Assert.Equal(HttpStatusCode.Created, created.StatusCode);

                var account = client.GetJson(created.Headers.Location.AbsoluteUri);
                Assert.Equal("Cash at bank", (string)account["Name"]);
                Assert.Equal("1-1110", (string)account["Number"]);
                // The URI field read back must equal the Location the POST answered.
                Assert.Equal(created.Headers.Location.AbsoluteUri, (string)account["URI"]);
            }
        }

        [Fact]
        public void UnsignedCallerIsRefused()
        {
            using (var service = new Service())
            {
                // Client(null, null) sends neither an Authorization nor a company-file header.
                var response = service.Client(null, null).GetAsync("GeneralLedger/Account").Result;
                Assert.Equal(HttpStatusCode.Unauthorized, response.StatusCode);
            }
        }
    }
}
