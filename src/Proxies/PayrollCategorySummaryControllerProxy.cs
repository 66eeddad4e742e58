/*
 * Sets links on a payroll category summary. Every breakdown row's payroll category gets a link
 * generated on PayrollCategoryRoute from its UID. The summary's own Uri becomes the incoming
 * request URI rewritten for the request context and the data centre location code. Base
 * UpdateOtherUris is not called, so only these links are set.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Base;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    public class PayrollCategorySummaryControllerProxy : ReadableControllerProxy<PayrollCategorySummary>
    {
        public PayrollCategorySummaryControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, PayrollCategorySummary, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(PayrollCategorySummary entity, HttpRequestMessage request)
        {
            // Read once and reused for each breakdown row's link.
            var dataCentreLocationCode = this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);
            // Each breakdown row is processed, so its PayrollCategory must be non-null for the UID
            // and Uri accesses below.
            foreach (var breakdownEntity in entity.PayrollCategoryBreakdown)
            {
                // The link uses the fixed PayrollCategory sub-route rather than the category's
                // type, so every row gets the same link shape keyed only by its UID.
                breakdownEntity.PayrollCategory.Uri = new Uri(
                    this.UrlHelper.RewriteUrlLink(
                        this.RequestContext, 
                        "PayrollCategoryRoute", 
                        new { SubRoute = "PayrollCategory", UID = breakdownEntity.PayrollCategory.UID }, 
                        dataCentreLocationCode));
            }

            // The summary's self link is the incoming request URI rewritten for the request
            // context and the data centre location code; this is the same rule that the NZ GST
            // report proxy applies.
            entity.Uri = request.RequestUri.RewriteUri(this.RequestContext, this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode));
        }
    }
}
