using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Web.Http;
using System.Web.Http.Routing;

using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    ///     PayrollCategoryController
    /// </summary>
    [AuthoriseResource(resource: "PayrollCategory")]
    [Serializable]
    public class PayrollCategoryController : ReadableBaseController<PayrollCategory, PayrollCategoryControllerProxy>
    {
        /// <summary>
        /// Initialise an instance of PayrollCategoryController from serialized data
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected PayrollCategoryController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initialise an instance of PayrollCategoryController
        /// </summary>
        /// <param name="configuration">API Configuration Options</param>
        /// <param name="requestContext">Request Context</param>
        /// <param name="huxleyDomainManager">Domain Manager</param>
        /// <param name="requestLogWriter">RequestLogWriter</param>
        public PayrollCategoryController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }

    /// <summary>
    ///     Link helpers for payroll categories
    /// </summary>
    internal static class PayrollCategoryControllerExtensions
    {
        /// <summary>
        /// Generate links for PayrollCategory/WagesGroup/HourlyGroup.
        /// </summary>
        /// <param name="links">PayrollCategory links (Wage/Expense/Deduction/Tax/Super/Entitlement)</param>
        /// <param name="urlHelper">Uri helper to do the heavy lifting</param>
        /// <param name="apiConfiguration">Provides abstraction for web configuration required to do custom URL rewrite</param>
        /// <param name="dataCentreLocationCode">the data centre location code</param>
        public static void UpdatePayrollCategoryCollectionLinkUris(
            this IEnumerable<PayrollCategoryLink> links,
            UrlHelper urlHelper,
            IApiHostingConfiguration apiConfiguration,
            string dataCentreLocationCode)
        {
            // A null collection is treated as empty, so callers may pass a missing link list and
            // nothing is written.
            foreach (var resource in links ?? new PayrollCategoryLink[0])
            {
                // Each link's Uri is overwritten in place, so any value already set on it is lost.
                resource.Uri = GeneratePayrollCategoryLink(
                    resource,
                    urlHelper,
                    apiConfiguration,
                    dataCentreLocationCode);
            }
        }

        /// <summary>
        /// Generate links for PayrollCategory/WagesGroup/HourlyGroup.
        /// </summary>
        /// <param name="payrollCategoryLink">PayrollCategory link (Wage/Expense/Deduction/Tax/Super/Entitlement)</param>
        /// <param name="urlHelper">Uri helper to do the heavy lifting</param>
        /// <param name="apiConfiguration">Provides abstraction for web configuration required to do custom URL rewrite</param>
        /// <param name="dataCentreLocationCode">the data centre location code</param>
        /// <returns>The link to the payroll category</returns>
        public static Uri GeneratePayrollCategoryLink(
            this PayrollCategoryLink payrollCategoryLink,
            UrlHelper urlHelper,
            IApiHostingConfiguration apiConfiguration,
            string dataCentreLocationCode)
        {
            // The link type becomes the "type" route segment and the UID the "id" segment, always
            // under the PayrollCategory controller, whatever the link's concrete category.
            var routeParameters = new { controller = "PayrollCategory", type = payrollCategoryLink.Type.ToString(), id = payrollCategoryLink.UID };
            // The rewrite applies hosting configuration and the data centre code so the link
            // points at the public address, not the internal route.
            var link = urlHelper.RewriteUrlLink(
                apiConfiguration,
                "PayrollCategorySubRoute",
                routeParameters,
                dataCentreLocationCode);

            // Group types are not resources of their own, so their segment is dropped:
            // ".../PayrollCategory/WagesGroup/{id}" becomes ".../PayrollCategory/{id}". Replace
            // removes every occurrence, including any inside the rest of the path. The Uri
            // constructor throws if the rewritten result is not absolute.
            return new Uri(
                link.Replace("/WagesGroup", string.Empty)
                    .Replace("/HourlyGroup", string.Empty));
        }
    }
}
