/*
 * Regenerates the payroll category links nested inside an entitlement after the base URI handling.
 * The linked wage categories, the exemption list and the category referenced by the calculation
 * basis are updated. All of them use one data centre location code taken from the connection
 * context.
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

    public class PayrollCategoryEntitlementControllerProxy : ReadableControllerProxy<PayrollCategoryEntitlement>
    {
        public PayrollCategoryEntitlementControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, PayrollCategoryEntitlement, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(PayrollCategoryEntitlement entity, HttpRequestMessage request)
        {
            // The location code is looked up once and reused for every link below, so all nested
            // links agree.
            var dataCentreLocationCode = this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);

            // Base handling sets the entitlement's own links before the nested category links are
            // filled in.
            base.UpdateOtherUris(entity, request);

            // Linked wage categories and exemptions go through the same collection extension, so
            // both lists get identical link formats.
            entity.LinkedPayrollCategoryWages.UpdatePayrollCategoryCollectionLinkUris(this.UrlHelper, this.RequestContext, dataCentreLocationCode);
            entity.Exemptions.UpdatePayrollCategoryCollectionLinkUris(this.UrlHelper, this.RequestContext, dataCentreLocationCode);
            // Only the calculation basis is handled here; entitlements have no limit link, unlike
            // the deduction and expense proxies.
            entity.CalculationBasis.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(this.UrlHelper, this.RequestContext, dataCentreLocationCode)));
        }
    }
}
