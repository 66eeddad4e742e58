using System.Runtime.Serialization;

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
    /// Payroll Category Entitlement controller
    /// </summary>
    [AuthoriseResource(resource: "PayrollCategoryEntitlement")]
    [System.Serializable]
    public class PayrollCategoryEntitlementController : ReadableBaseController<PayrollCategoryEntitlement, PayrollCategoryEntitlementControllerProxy>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollCategoryEntitlementController" /> from serialized data.
        /// </summary>
        /// <param name="info">the serialization info</param>
        /// <param name="context">the streaming context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected PayrollCategoryEntitlementController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="PayrollCategoryEntitlementController" />.
        /// </summary>
        /// <param name="configuration">the configuration</param>
        /// <param name="requestContext">the request context</param>
        /// <param name="huxleyDomainManager">the huxley domain manager</param>
        /// <param name="requestLogWriter">the request log writer</param>
        public PayrollCategoryEntitlementController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
