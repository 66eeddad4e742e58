/*
 * Rewrites the exemption links of a wage payroll category so they point at this API's payroll
 * category routes for the caller's data centre location.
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
    public class PayrollCategoryWageControllerProxy : MutableControllerProxy<PayrollCategoryWage>
    {
        public PayrollCategoryWageControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, PayrollCategoryWage, string> repository) : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(PayrollCategoryWage entity, HttpRequestMessage request)
        {
            // The base UpdateOtherUris is not called here, unlike the superannuation proxy, so the
            // exemption collection is the only thing this override changes.
            entity.Exemptions.UpdatePayrollCategoryCollectionLinkUris(UrlHelper, RequestContext, RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode));
        }
    }
}
