/*
 * Drives writes against an in-memory Service and checks the URIs the service builds into resources
 * from the UIDs and types that were written. Each test posts through Create, which re-reads the
 * created resource with GET, so the asserted links are those a later read returns. Expected links
 * are built from Cf and the fixed Uid; a line whose type maps to no resource, or whose UID is
 * missing or empty, is expected to carry a null URI.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Resources that clients write, and the links computed from what was written.</summary>
    public class WrittenResourceTests
    {
        /// <summary>
        /// Base address every client uses, and the prefix of each expected link.
        /// </summary>
        private const string Cf = "http://backend.test/" + Service.CompanyFile + "/";
        private const string Uid = "22222222-2222-2222-2222-222222222222";

        [Fact]
        public void AResourceIsCreatedListedChangedAndDeleted()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                // Send does not check the status; a POST answered without a Location throws here
                // instead.
                var location = client.Send(HttpMethod.Post, "TimeBilling/Activity", new { Name = "Design" }).Headers.Location.AbsoluteUri;
                Assert.Contains(client.GetJson("TimeBilling/Activity"), a => (string)a["URI"] == location);

                // returnBody=true makes the PUT answer with the updated resource, which is then
                // compared with a separate GET.
                var changed = client.Send(HttpMethod.Put, location + "?returnBody=true", new { Name = "Drawing" });
                Assert.Equal("Drawing", (string)JToken.Parse(changed.Content.ReadAsStringAsync().Result)["Name"]);
                Assert.Equal("Drawing", (string)client.GetJson(location)["Name"]);

                Assert.Equal(HttpStatusCode.OK, client.Send(HttpMethod.Delete, location).StatusCode);
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(location).Result.StatusCode);
                // An id that is not a GUID is refused with 400 and a body naming
                // GlobalIdentifiersParseSuccess, unlike the 404 for a deleted but well-formed id.
                var notUid = client.GetAsync("TimeBilling/Activity/abc").Result;
                Assert.Equal(HttpStatusCode.BadRequest, notUid.StatusCode);
                Assert.Contains("GlobalIdentifiersParseSuccess", notUid.Content.ReadAsStringAsync().Result);
            }
        }

        [Fact]
        public void CardsAndItemsWithPhotosLinkTheirPhotosAndPriceMatrix()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var customer = client.Create("Contact/Customer", new { Name = "Acme", HasPhoto = true });
                // PhotoURI is the resource URI plus /Photo when HasPhoto is written true; the
                // supplier written without it gets null.
                Assert.Equal((string)customer["URI"] + "/Photo", (string)customer["PhotoURI"]);
                Assert.Null(client.Create("Contact/Supplier", new { Name = "Paper Co" })["PhotoURI"]);

                var item = client.Create("Inventory/Item", new { Name = "Widget", HasPhoto = true, SellingDetails = new { Price = 3 } });
                Assert.Equal(Cf + "Inventory/Item/" + item["UID"] + "/Photo", (string)item["PhotoURI"]);
                // The price matrix link reuses the item's UID under Inventory/ItemPriceMatrix
                // rather than nesting under the item.
                Assert.Equal(Cf + "Inventory/ItemPriceMatrix/" + item["UID"], (string)item["SellingDetails"]["PriceMatrixURI"]);
            }
        }

        [Fact]
        public void TransactionsAndPaymentsLinkTheirContactsAndInvoices()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var receipt = client.Create("Banking/ReceiveMoneyTxn", new { Contact = new { UID = Uid, Type = "Customer" } });
                // The contact's Type picks the path segment, so Customer gives
                // Contact/Customer/{Uid}.
                Assert.Equal(Cf + "Contact/Customer/" + Uid, (string)receipt["Contact"]["URI"]);

                var payment = client.Create("Sale/CustomerPayment", new
                {
                    Invoices = new object[]
                    {
                        new { UID = Uid, Type = "Invoice", InvoiceType = "Service" },
                        new { UID = Uid, Type = "Order", InvoiceType = "TimeBilling" },
                        new { Type = "Order", InvoiceType = "Item" },
                    }
                });
                var lines = payment["Invoices"].Select(l => (string)l["URI"]).ToList();
                // For an invoice the InvoiceType becomes a path segment (Sale/Invoice/Service),
                // for an order it does not (Sale/Order), and a line without UID links nothing.
                Assert.Equal(new[] { Cf + "Sale/Invoice/Service/" + Uid, Cf + "Sale/Order/" + Uid, null }, lines);
            }
        }

        [Fact]
        public void SettlementAndSupplierPaymentLinesLinkByTheirType()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var credit = client.Create("Sale/CreditSettlement", new
                {
                    Lines = new object[]
                    {
                        new { Type = "Invoice", Sale = new { UID = Uid } },
                        new { Type = "SaleOrder", Sale = new { UID = Uid } },
                        new { Type = "SaleOrder", Sale = new { UID = Guid.Empty } },
                        new { Type = "Bill", Sale = new { UID = Uid, URI = "http://elsewhere/" } },
                    }
                });
                // Sale lines map Invoice to Sale/Invoice and SaleOrder to Sale/Order with no
                // layout segment; an empty Guid gives null, and so does a Bill line even with a
                // URI written, so the written URI is not kept.
                Assert.Equal(new[] { Cf + "Sale/Invoice/" + Uid, Cf + "Sale/Order/" + Uid, null, null }, credit["Lines"].Select(l => (string)l["Sale"]["URI"]));

                var debit = client.Create("Purchase/DebitSettlement", new
                {
                    Lines = new object[]
                    {
                        new { Type = "Item", Purchase = new { UID = Uid } },
                        new { Type = "Service", Purchase = new { UID = Uid } },
                        new { Type = "Miscellaneous", Purchase = new { UID = Uid } },
                        new { Type = "Service" },
                    }
                });
                // Purchase lines resolve by Type as listed and Miscellaneous links nothing; the
                // last line has no Purchase object, so ?[] keeps the selector from indexing null.
                Assert.Equal(new[] { Cf + "Purchase/Bill/" + Uid, Cf + "Purchase/Order/" + Uid, null, null }, debit["Lines"].Select(l => (string)l["Purchase"]?["URI"]));

                var payment = client.Create("Purchase/SupplierPayment", new
                {
                    Lines = new object[]
                    {
                        new { Purchase = new { UID = Uid, Type = "ExistingBill", LayoutType = "Service" } },
                        new { Purchase = new { UID = Uid, Type = "PurchaseOrder", LayoutType = "Item" } },
                    }
                });
                // Supplier payment lines add the LayoutType as a segment: ExistingBill gives
                // Purchase/Bill/Service and PurchaseOrder gives Purchase/Order/Item.
                Assert.Equal(new[] { Cf + "Purchase/Bill/Service/" + Uid, Cf + "Purchase/Order/Item/" + Uid }, payment["Lines"].Select(l => (string)l["Purchase"]["URI"]));
            }
        }

        [Fact]
        public void PayrollDetailsLinkEveryCategoryAndPaymentSummary()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var details = client.Create("Contact/EmployeePayrollDetails", new
                {
                    Wage = new { WageCategories = new[] { new { UID = Uid, Type = "Wage" }, new { UID = Uid, Type = "WagesGroup" } } },
                    Entitlements = new object[] { new { EntitlementCategory = new { UID = Uid, Type = "Entitlement" } }, new { } },
                    EmployeePaymentSummary = new { Status = "Original", Types = new[] { new { UID = Uid, Type = "INB" } } },
                });
                // A Wage category links under PayrollCategory/Wage while WagesGroup drops the type
                // segment; the empty second entitlement is written but not asserted.
                Assert.Equal(new[] { Cf + "Payroll/PayrollCategory/Wage/" + Uid, Cf + "Payroll/PayrollCategory/" + Uid }, details["Wage"]["WageCategories"].Select(c => (string)c["URI"]));
                Assert.Equal(Cf + "Payroll/PayrollCategory/Entitlement/" + Uid, (string)details["Entitlements"][0]["EntitlementCategory"]["URI"]);
                Assert.Equal(Cf + "Payroll/EmployeePaymentSummaryINB/" + Uid, (string)details["EmployeePaymentSummary"]["Types"][0]["URI"]);

                var amended = client.Create("Contact/EmployeePayrollDetails", new { EmployeePaymentSummary = new { Status = "Amended", Types = new[] { new { UID = Uid, Type = "INB" } } } });
                // The summary's Status changes the path: Original gives EmployeePaymentSummaryINB,
                // Amended appends Amended to it.
                Assert.Equal(Cf + "Payroll/EmployeePaymentSummaryINBAmended/" + Uid, (string)amended["EmployeePaymentSummary"]["Types"][0]["URI"]);

                var standardPay = client.Create("Contact/EmployeeStandardPay", new { PayrollCategories = new[] { new { PayrollCategory = new { UID = Uid, Type = "Deduction" } } } });
                Assert.Equal(Cf + "Payroll/PayrollCategory/Deduction/" + Uid, (string)standardPay["PayrollCategories"][0]["PayrollCategory"]["URI"]);

                var wage = client.Create("Payroll/PayrollCategory/Wage", new { Exemptions = new[] { new { UID = Uid, Type = "Tax" } } });
                // Exemptions on a wage category link by their own Type, here PayrollCategory/Tax.
                Assert.Equal(Cf + "Payroll/PayrollCategory/Tax/" + Uid, (string)wage["Exemptions"][0]["URI"]);
            }
        }

        [Fact]
        public void PhotosAreWrittenReadAndDeleted()
        {
            using (var service = new Service())
            {
                var client = service.Client();
                var customer = (string)client.Create("Contact/Customer", new { Name = "Acme" })["URI"];
                var png = Convert.ToBase64String(new byte[] { 0x89, 0x50, 0x4E, 0x47, 1, 2 });
                // The photo is written as base64 in Data; its bytes start like the png row in
                // RulesTests, so the stored MIME type is detected from them.
                Assert.Equal(HttpStatusCode.OK, client.Send(HttpMethod.Put, customer + "/Photo", new { Data = png }).StatusCode);
                var photo = client.GetJson(customer + "/Photo");
                Assert.Equal(png, (string)photo["Data"]);
                Assert.Equal("image/png", (string)photo["MimeType"]);
                // A photo carries the UID of its owner, the last segment of the customer URI.
                Assert.Equal(customer.Split('/').Last(), (string)photo["UID"]);
                client.Send(HttpMethod.Delete, customer + "/Photo");
                Assert.Equal(HttpStatusCode.NotFound, client.GetAsync(customer + "/Photo").Result.StatusCode);

                var item = (string)client.Create("Inventory/Item", new { Name = "Widget" })["URI"];
                // The item photo is sent with POST rather than PUT; its status is not asserted, so
                // the MIME type read back is what shows the write took.
                client.Send(HttpMethod.Post, item + "/Photo", new { Data = Convert.ToBase64String(new byte[] { 0xFF, 0xD8, 0xFF, 1 }) });
                Assert.Equal("image/jpeg", (string)client.GetJson(item + "/Photo")["MimeType"]);
            }
        }
    }
}
