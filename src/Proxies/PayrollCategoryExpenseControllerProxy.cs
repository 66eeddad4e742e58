/*
 * Regenerates the payroll category links nested inside an expense after the base URI handling. The
 * exemption list, the calculation basis's category and the limit's category are updated. Each link
 * is built from the URL helper, the request context and a single data centre location code read
 * from the connection context.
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

    public class PayrollCategoryExpenseControllerProxy : ReadableControllerProxy<PayrollCategoryExpense>
    {
        public PayrollCategoryExpenseControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, PayrollCategoryExpense, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(PayrollCategoryExpense entity, HttpRequestMessage request)
        {
            // The location code is captured before the base call and shared across the collection
            // and both single-category links.
            var dataCentreLocationCode = this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);
            base.UpdateOtherUris(entity, request);

            // Each exemption's category link is rewritten by the shared collection extension.
            entity.Exemptions.UpdatePayrollCategoryCollectionLinkUris(this.UrlHelper, this.RequestContext, dataCentreLocationCode);
            // The calculation basis's category link is generated through nested Maybe calls and
            // assigned to its Uri.
            entity.CalculationBasis.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(this.UrlHelper, this.RequestContext, dataCentreLocationCode)));
            // The limit's category gets the same generated link format as the calculation basis.
            entity.Limit.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(this.UrlHelper, this.RequestContext, dataCentreLocationCode)));
        }
    }
}
