/*
 * Rewrites the links inside a superannuation payroll category so they point at this API's payroll
 * category routes for the caller's data centre. The base proxy rewrites the standard links first.
 * Then the exemption collection and the optional calculation-basis and limit categories are
 * rewritten, all with one location code.
 */
using System;
using System.Net.Http;
using System.Web.Http.Routing;
using VALNEVIK.AccountRight.API.Core.Base;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    public class PayrollCategorySuperannuationControllerProxy : ReadableControllerProxy<PayrollCategorySuperannuation>
    {
        public PayrollCategorySuperannuationControllerProxy(IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, PayrollCategorySuperannuation, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(PayrollCategorySuperannuation entity, HttpRequestMessage request)
        {
            // Read once here so that every link rewritten below uses the same data centre location
            // code.
            var dataCentreLocationCode = RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);

            base.UpdateOtherUris(entity, request);

            entity.Exemptions.UpdatePayrollCategoryCollectionLinkUris(UrlHelper, RequestContext, dataCentreLocationCode);

            // Maybe is applied at each level, so the calculation basis link is set only when the
            // basis and its payroll category are both present.
            entity.CalculationBasis.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode)));

            // The same rule as the calculation basis applies: the limit's category link is set
            // only when the limit and its category exist.
            entity.Limit.Maybe(c => c.PayrollCategory.Maybe(p => p.Uri = p.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode)));
        }
    }
}
