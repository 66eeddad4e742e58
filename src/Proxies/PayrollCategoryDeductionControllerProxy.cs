/*
 * Regenerates the payroll category links nested inside a deduction after the base URI handling.
 * The exemption collection is updated, and so are the categories referenced by the calculation
 * basis and by the limit. Each of these uses the URL helper, the request context and one data
 * centre location code.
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
    using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

    public class PayrollCategoryDeductionControllerProxy : ReadableControllerProxy<PayrollCategoryDeduction>
    {
        public PayrollCategoryDeductionControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, PayrollCategoryDeduction, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(PayrollCategoryDeduction entity, HttpRequestMessage request)
        {
            // The location code is read once, before the base call, and then shared by every
            // nested link built below.
            var dataCentreLocationCode = this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);
            base.UpdateOtherUris(entity, request);

            // The shared collection extension rewrites each exemption's category link with the
            // same helper, context and location code as the single links.
            entity.Exemptions.UpdatePayrollCategoryCollectionLinkUris(this.UrlHelper, this.RequestContext, dataCentreLocationCode);
            // The calculation basis's category gets its Uri from GeneratePayrollCategoryLink,
            // reached through nested Maybe calls.
            entity.CalculationBasis.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(this.UrlHelper, this.RequestContext, dataCentreLocationCode)));
            // The limit's category is handled the same way as the calculation basis, so both
            // references use the same link format.
            entity.Limit.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(this.UrlHelper, this.RequestContext, dataCentreLocationCode)));
        }
    }
}
