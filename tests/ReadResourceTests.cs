/*
 * Reads seeded resources of the company file and checks the links they carry, the order of lists
 * and the way lists are paged. Each test starts a fresh Service and reads through its default
 * client with GetJson. Several tests follow a returned link back through the same client, so a
 * link must both look right and resolve. The paging test first adds records and then compares
 * counts against the seed data.
 */
using System.Linq;
using System.Net.Http;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Resources of the data file read back with their links, in order and in pages.</summary>
    public class ReadResourceTests
    {
        /// <summary>
        /// Expected root of every link: the test host followed by the company file id.
        /// </summary>
        private const string Cf = "http://backend.test/" + Service.CompanyFile + "/";

        [Fact]
        public void DocumentsAndContactsLinkToThePathOfTheirLayoutAndType()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // A bill or invoice link carries its layout (Item or Service) between the document
                // kind and the UID, even though the list was read without it.
                Assert.Equal(Cf + "Purchase/Bill/Item/30000000-0000-0000-0000-000000000001", (string)client.GetJson("Purchase/Bill")[0]["URI"]);
                Assert.Equal(Cf + "Sale/Invoice/Service/40000000-0000-0000-0000-000000000001", (string)client.GetJson("Sale/Invoice")[0]["URI"]);
                Assert.Equal(Cf + "Sale/Order/Item/40000000-0000-0000-0000-000000000002", (string)client.GetJson("Sale/Order")[0]["URI"]);
                Assert.Equal(Cf + "Purchase/Order/Item/30000000-0000-0000-0000-000000000002", (string)client.GetJson("Purchase/Order")[0]["URI"]);
                var contacts = client.GetJson("Contact");
                // Contact links carry the contact's Type. Following each link gives back the same
                // contact.
                Assert.All(contacts, c => Assert.Equal(Cf + "Contact/" + c["Type"] + "/" + c["UID"], (string)c["URI"]));
                Assert.All(contacts, c => Assert.Equal((string)c["UID"], (string)client.GetJson((string)c["URI"])["UID"]));
            }
        }

        [Fact]
        public void PayrollCategoriesLinkTheirRelatedCategories()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // Read from the plain list, the wages group links without a type segment. The
                // links inside categories below carry the type of their target, such as Tax or
                // Wage.
                Assert.Equal(Cf + "Payroll/PayrollCategory/50000000-0000-0000-0000-000000000002", (string)client.GetJson("Payroll/PayrollCategory").Single(c => (string)c["Type"] == "WagesGroup")["URI"]);
                var deduction = client.GetJson("Payroll/PayrollCategory/Deduction")[0];
                Assert.Equal(Cf + "Payroll/PayrollCategory/Tax/50000000-0000-0000-0000-000000000007", (string)deduction["Exemptions"][0]["URI"]);
                Assert.Equal(Cf + "Payroll/PayrollCategory/Wage/50000000-0000-0000-0000-000000000001", (string)deduction["CalculationBasis"]["PayrollCategory"]["URI"]);
                Assert.Equal(Cf + "Payroll/PayrollCategory/Wage/50000000-0000-0000-0000-000000000001", (string)deduction["Limit"]["PayrollCategory"]["URI"]);
                var entitlement = client.GetJson("Payroll/PayrollCategory/Entitlement")[0];
                Assert.Equal(Cf + "Payroll/PayrollCategory/Wage/50000000-0000-0000-0000-000000000001", (string)entitlement["LinkedPayrollCategoryWages"][0]["URI"]);
                // The typed link is fetched back through the same client.
                client.GetJson((string)deduction["Limit"]["PayrollCategory"]["URI"]);
            }
        }

        [Fact]
        public void ListsAreOrderedAndFilteredAsTheirControllersSay()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // Advices come newest first by default and oldest first under $orderby asc. Dates
                // are compared as their JSON text, because casting a date token to string would
                // give culture-formatted text rather than the ISO form the answer carries.
                Assert.Equal(new[] { "2024-03-14T00:00:00", "2024-03-07T00:00:00" }, client.GetJson("Payroll/Advice").Select(a => a["PaymentDate"].ToString(Newtonsoft.Json.Formatting.None).Trim('"')));
                Assert.Equal(new[] { "2024-03-07T00:00:00", "2024-03-14T00:00:00" }, client.GetJson("Payroll/Advice?$orderby=PaymentDate asc").Select(a => a["PaymentDate"].ToString(Newtonsoft.Json.Formatting.None).Trim('"')));
                // The employer link is the company file root itself.
                Assert.Equal(Cf, (string)client.GetJson("Payroll/Advice")[0]["Employer"]["URI"]);
                // Form templates come back in this order: Bill, Invoice, Statement.
                Assert.Equal(new[] { "Bill", "Invoice", "Statement" }, client.GetJson("FormTemplate").Select(t => (string)t["Type"]));
                Assert.Equal(2, client.GetJson("GeneralLedger/LinkedAccount").Count());
            }
        }

        [Fact]
        public void ListsArePagedWhenAskedAndCutToTheirMaximum()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // Adds four accounts and four customers to the seed data; the answers to these
                // posts are not checked.
                for (var i = 0; i < 4; i++)
                {
                    client.Send(HttpMethod.Post, "GeneralLedger/Account", new { Name = "Account " + i });
                    client.Send(HttpMethod.Post, "Contact/Customer", new { Name = "Customer " + i });
                }

                // With $top the answer is a page object. Its Count of 6 covers all accounts, so
                // the seed holds 2. Its NextPageLink leads to a second page that also holds 2.
                var page = client.GetJson("GeneralLedger/Account?$top=2");
                Assert.Equal(2, page["Items"].Count());
                Assert.Equal(6, (int)page["Count"]);
                Assert.Equal(2, client.GetJson((string)page["NextPageLink"])["Items"].Count());
                // Without $top the answer is a bare array, cut to 3 of the 6 accounts.
                Assert.Equal(3, client.GetJson("GeneralLedger/Account").Count());
                // Asking for 6 of the 6 accounts still gives only 4 items. Asking for 6 customers
                // gives 5.
                Assert.Equal(4, client.GetJson("GeneralLedger/Account?$top=6")["Items"].Count());
                Assert.Equal(5, client.GetJson("Contact/Customer?$top=6")["Items"].Count());
            }
        }
    }
}
