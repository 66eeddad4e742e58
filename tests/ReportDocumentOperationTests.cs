/*
 * Checks single reports, documents answered as PDFs, budgets kept by year, timesheets kept by
 * employee, and an operation that answers its result. Each test starts a fresh Service and works
 * through its default client. The helpers Get and Pdf set the Accept header per request. Pdf also
 * decodes the answer as ASCII so the tests can search the text operators that PdfConverter writes.
 * The statement and budget tests also check that bad query strings and bad years are refused with
 * 400.
 */
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Single reports, documents and operations.</summary>
    public class ReportDocumentOperationTests
    {
        private const string Cf = "http://backend.test/" + Service.CompanyFile + "/";
        private const string Customer = "20000000-0000-0000-0000-000000000001";
        private const string Employee = "20000000-0000-0000-0000-000000000003";

        [Fact]
        public void SingleReportsAnswerWithoutIdAndLinkTheirBreakdown()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var summary = client.GetJson("Report/ProfitAndLossSummary?StartDate=2023-07-01");
                // A report has no id in its path, and its URI keeps the query string it was asked
                // with.
                Assert.Equal(Cf + "Report/ProfitAndLossSummary?StartDate=2023-07-01", (string)summary["URI"]);
                // Following the breakdown's account link gives the seed account named Sales.
                Assert.Equal("Sales", (string)client.GetJson((string)summary["AccountsBreakdown"][0]["Account"]["URI"])["Name"]);
                // Report links to payroll categories have no type segment.
                Assert.Equal(Cf + "Payroll/PayrollCategory/50000000-0000-0000-0000-000000000001", (string)client.GetJson("Report/PayrollCategorySummary")["PayrollCategoryBreakdown"][0]["PayrollCategory"]["URI"]);
                var company = client.GetJson("Company");
                // Company answers for the file itself: its UID is the company file id and its URI
                // sits directly under the root.
                Assert.Equal(Service.CompanyFile, (string)company["UID"]);
                Assert.Equal(Cf + "Company", (string)company["URI"]);
            }
        }

        [Fact]
        public void DocumentsAnswerPdfsOfTheirFields()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // PdfConverter writes each text line as a (text) Tj operator, so the document's
                // number field shows up as that exact operator.
                Assert.Contains("(Number: 00000001) Tj", Pdf(client, "Sale/Invoice/Service/40000000-0000-0000-0000-000000000001"));
                // The new invoice's Location is fetched asking for JSON, and JSON comes back.
                var withoutConverter = client.Send(HttpMethod.Post, "Sale/Invoice/Miscellaneous", new { Number = "9" }).Headers.Location;
                Assert.Equal("application/json", Get(client, withoutConverter.AbsoluteUri).Content.Headers.ContentType.MediaType);
                // Fetched with plain GetAsync rather than with the pdf Accept header of Pdf, the
                // employee payment still starts with the PDF 1.4 header.
                Assert.StartsWith("%PDF-1.4", Encoding.ASCII.GetString(client.GetAsync("Payroll/EmployeePayment/50000000-0000-0000-0000-000000000013").Result.Content.ReadAsByteArrayAsync().Result));
                // This id under a purchase quote route answers 404.
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync("Purchase/Quote/Item/40000000-0000-0000-0000-000000000003").Result.StatusCode);
            }
        }

        [Fact]
        public void StatementsNeedEveryFilter()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // StatementActivity is given three filters and StatementInvoice four. With all of
                // them present, each answers a PDF that carries the company name line.
                Assert.Contains("(CompanyName: Island Way Imports) Tj", Pdf(client, "Sale/StatementActivity/" + Customer + "?FromDate=2024-01-01&ToDate=2024-06-30&AddFinanceChargesToAmountDue=false"));
                Assert.Contains("(CompanyName: Island Way Imports) Tj", Pdf(client, "Sale/StatementInvoice/" + Customer + "?ToDate=2024-06-30&IncludeInvoicesUpToStatementDate=true&AddFinanceChargesToAmountDue=false&ItemizedPaymentDetailsForEachInvoice=true"));
                // Leaving out AddFinanceChargesToAmountDue and
                // ItemizedPaymentDetailsForEachInvoice gets a 400 with a plain message body and
                // the V1.0 error header.
                var missing = client.GetAsync("Sale/StatementInvoice/" + Customer + "?ToDate=2024-06-30&IncludeInvoicesUpToStatementDate=true").Result;
                Assert.Equal(HttpStatusCode.BadRequest, missing.StatusCode);
                Assert.Equal("Invalid query parameters", missing.Content.ReadAsStringAsync().Result);
                Assert.Contains("V1.0", missing.Headers.GetValues("x-valnevik-webapiexception"));
            }
        }

        /// <summary>
        /// Years from 1900 to 2100 inclusive are accepted. One year past either end, or a value
        /// that is not a number, gives 400.
        /// </summary>
        [Theory]
        [InlineData("1899", HttpStatusCode.BadRequest)]
        [InlineData("1900", HttpStatusCode.OK)]
        [InlineData("2100", HttpStatusCode.OK)]
        [InlineData("2101", HttpStatusCode.BadRequest)]
        [InlineData("abc", HttpStatusCode.BadRequest)]
        public void AccountBudgetsAreKeptByFinancialYear(string year, HttpStatusCode status)
        {
            using (var service = new Service())
            {
                var client = service.Client();
                Assert.Equal(status, client.Send(HttpMethod.Put, "GeneralLedger/AccountBudget/" + year, new { Budgets = new[] { new { Amount = 5 } } }).StatusCode);
                // Only accepted years are read back: the URI names the year and the amount written
                // comes back as 5.
                if (status == HttpStatusCode.OK)
                {
                    var budget = client.GetJson("GeneralLedger/AccountBudget/" + year);
                    Assert.Equal(Cf + "GeneralLedger/AccountBudget/" + year, (string)budget["URI"]);
                    Assert.Equal(5, (int)budget["Budgets"][0]["Amount"]);
                }
            }
        }

        [Fact]
        public void TimesheetsAreKeptByEmployeeAndOperationsAnswerTheirResponse()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var line = new { PayrollCategory = new { UID = "50000000-0000-0000-0000-000000000001", Type = "Wage" }, Hours = 8 };
                // StartDate carries a time of day and EndDate carries none.
                client.Send(HttpMethod.Put, "Payroll/Timesheet/" + Employee, new { Employee = new { UID = Employee }, StartDate = "2024-03-04T13:00:00", EndDate = "2024-03-10", Lines = new[] { line } });
                var timesheet = client.GetJson("Payroll/Timesheet/" + Employee);
                // The week is named in the query string, with both dates cut to midnight:
                // 2024-03-04T13:00:00 becomes 2024-03-04T00:00:00 and 2024-03-10 becomes
                // 2024-03-10T00:00:00.
                Assert.Equal(Cf + "Payroll/Timesheet/" + Employee + "?StartDate=2024-03-04T00:00:00&EndDate=2024-03-10T00:00:00", (string)timesheet["URI"]);
                // The line's category link takes the Wage type given in the line that was sent.
                Assert.Equal(Cf + "Payroll/PayrollCategory/Wage/50000000-0000-0000-0000-000000000001", (string)timesheet["Lines"][0]["PayrollCategory"]["URI"]);

                // The operation answers its computed response as the body, and the AmountPaid sent
                // in comes back as 10.
                var response = client.Send(HttpMethod.Post, "Sale/CustomerPayment/CalculateDiscountsFees", new { Customer = new { UID = Customer }, AmountPaid = 10 });
                Assert.Equal(10, (int)JToken.Parse(response.Content.ReadAsStringAsync().Result)["AmountPaid"]);
            }
        }

        /// <summary>
        /// Builds the request by hand because the Accept header is set per request, then blocks on
        /// the answer.
        /// </summary>
        private static HttpResponseMessage Get(HttpClient client, string path, string accept = "application/json")
        {
            var request = new HttpRequestMessage(HttpMethod.Get, path);
            request.Headers.Accept.Add(new MediaTypeWithQualityHeaderValue(accept));
            return client.SendAsync(request).Result;
        }

        /// <summary>
        /// Asks for application/pdf and checks that this is what came back. It then decodes the
        /// bytes as ASCII, which matches the ASCII-only file PdfConverter writes.
        /// </summary>
        private static string Pdf(HttpClient client, string path)
        {
            var response = Get(client, path, "application/pdf");
            Assert.Equal("application/pdf", response.Content.Headers.ContentType.MediaType);
            return Encoding.ASCII.GetString(response.Content.ReadAsByteArrayAsync().Result);
        }
    }
}
