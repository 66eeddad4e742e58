/*
 * Serves NZ GST reports and replaces the route-based self link with the incoming request URI,
 * rewritten for the request context and the data centre location code.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    public class NZGSTReportControllerProxy : ReadableControllerProxy<NZGSTReport>
    {
        public NZGSTReportControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, NZGSTReport, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(NZGSTReport entity, System.Net.Http.HttpRequestMessage request)
        {
            // The base method is not called, so the report's Uri comes only from the request. A
            // report read at a given address points back at that same address after rewriting,
            // with none of the base link handling applied.
            entity.Uri = request.RequestUri.RewriteUri(this.RequestContext, this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode));
        }
    }
}
