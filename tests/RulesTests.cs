/*
 * Checks rules that run without the service: which filters make a statement query valid, how
 * leading bytes choose a MIME type, and how OData paging options are detected, defaulted and
 * capped on a request.
 */
using System;
using System.Net.Http;
using VALNEVIK.AccountRight.API.Core.Extensions;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Controllers.QueryEntity;
using Xunit;

namespace Backend.Tests
{
    /// <summary>Rules that need no service.</summary>
    public class RulesTests
    {
        [Fact]
        public void StatementQueriesAreValidOnlyWithEveryFilter()
        {
            var date = new DateTime(2024, 6, 30);
            Assert.True(new StatementActivityQuery { ToDate = date, FromDate = date, AddFinanceChargesToAmountDue = false }.IsValid());
            Assert.False(new StatementActivityQuery { ToDate = date, AddFinanceChargesToAmountDue = false }.IsValid());
            Assert.True(new StatementInvoiceQuery { ToDate = date, IncludeInvoicesUpToStatementDate = true, AddFinanceChargesToAmountDue = false, ItemizedPaymentDetailsForEachInvoice = false }.IsValid());
            // Only ItemizedPaymentDetailsForEachInvoice is left unset here, and false passes
            // above, so validity depends on the flag being given, not on its value.
            Assert.False(new StatementInvoiceQuery { ToDate = date, IncludeInvoicesUpToStatementDate = true, AddFinanceChargesToAmountDue = false }.IsValid());
        }

        /// <summary>
        /// The last row holds just the first two bytes of the png row and falls back to
        /// application/octet-stream, so a partial prefix does not match.
        /// </summary>
        [Theory]
        [InlineData(new byte[] { 0xFF, 0xD8, 0xFF, 0xE0 }, "image/jpeg")]
        [InlineData(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D }, "image/png")]
        [InlineData(new byte[] { 0x47, 0x49, 0x46, 0x38, 0x39 }, "image/gif")]
        [InlineData(new byte[] { 0x42, 0x4D, 0x00 }, "image/bmp")]
        [InlineData(new byte[] { 0x89, 0x50 }, "application/octet-stream")]
        public void MimeTypeComesFromTheLeadingBytes(byte[] data, string mimeType)
        {
            Assert.Equal(mimeType, data.GetMimeType());
        }

        [Theory]
        [InlineData("http://h/x", false, "$top=10")]
        [InlineData("http://h/x?$top=2&$skip=4", true, "$skip=4&$top=2")]
        [InlineData("http://h/x?$top=99", true, "$top=50")]
        public void PagingIsAskedForByTopAndDefaultedAndCapped(string uri, bool paged, string query)
        {
            var request = new HttpRequestMessage(HttpMethod.Get, uri);
            Assert.Equal(paged, request.IsPagedRequest());
            // ApplyPaging(10, 50) adds $top=10 when no $top is given, rewrites given options with
            // $skip before $top, and lowers $top=99 to the cap of 50.
            request.ApplyPaging(10, 50);
            // The query is compared in its encoded form, with each $ written as %24.
            Assert.Equal("?" + query.Replace("$", "%24"), request.RequestUri.Query);
        }
    }
}
