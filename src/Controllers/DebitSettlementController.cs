/*
 * Handles DebitSettlement contracts through MutableBaseController paired with
 * DebitSettlementControllerProxy, under the PurchaseDebitSettlement resource key, the
 * purchase-side mirror of CreditSettlementController.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Runtime.Serialization;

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

    [Serializable]
    [AuthoriseResource("PurchaseDebitSettlement")]
    public class DebitSettlementController : MutableBaseController<DebitSettlement, DebitSettlementControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it adds nothing beyond passing
        /// info and context to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected DebitSettlementController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Forwards the shared dependencies to the base; with no MaxPageSize override the inherited
        /// page-size limit stays in force.
        /// </summary>
        public DebitSettlementController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
