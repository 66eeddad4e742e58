/*
 * Sets the links of a profit and loss summary for the caller's data centre. Each account in the
 * breakdown points at its general ledger account route. The summary's own link is taken from the
 * incoming request URI.
 */
using System;
using System.Web.Http.Routing;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    public class ProfitAndLossSummaryControllerProxy : ReadableControllerProxy<ProfitAndLossSummary>
    {
        public ProfitAndLossSummaryControllerProxy(IApiRequestContext requestContext,
                                            Func<IApiCompanyFile> createCompanyFileInstance,
                                            IReadableRepository<IApiCompanyFile, ProfitAndLossSummary, String> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(ProfitAndLossSummary entity, System.Net.Http.HttpRequestMessage request)
        {
            var dataCentreLocationCode = RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);

            // AccountsBreakdown is enumerated without a null check, so it must be present; each
            // account's link uses action Account and that account's UID.
            foreach (var accountBreakdown in entity.AccountsBreakdown)
            {
                accountBreakdown.Account.Uri =
                    new Uri(UrlHelper.RewriteUrlLink(RequestContext,
                                                     RouteNames.GeneralLedgerSubRoute,
                                                     new { action = "Account", uid = accountBreakdown.Account.UID }, dataCentreLocationCode));
            }

            // The summary's own link is the request URI rewritten for the context, not a route
            // built from a UID.
            entity.Uri = request.RequestUri.RewriteUri(RequestContext, RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode));
        }
    }
}
