/*
 * Handles CreditSettlement contracts through MutableBaseController, the changeable counterpart of
 * the readable base, paired with CreditSettlementControllerProxy and tagged with the
 * SaleCreditSettlement resource key; all request handling is inherited.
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
    [AuthoriseResource("SaleCreditSettlement")]
    public class CreditSettlementController : MutableBaseController<CreditSettlement, CreditSettlementControllerProxy>
    {
        /// <summary>
        /// Serialization constructor that forwards info and context to the base and adds nothing,
        /// hence its exclusion from coverage as a null implementation.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected CreditSettlementController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Forwards the four shared dependencies to the mutable base without inspecting them; no
        /// page-size override follows, so the inherited limit applies.
        /// </summary>
        public CreditSettlementController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
