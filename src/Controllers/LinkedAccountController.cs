/*
 * Serves LinkedAccount contracts read-only through ReadableBaseController paired with
 * LinkedAccountControllerProxy under the GeneralLedgerLinkedAccount resource key, the same key
 * LinkedAccountExController carries for its mutable access.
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
    [AuthoriseResource("GeneralLedgerLinkedAccount")]
    public class LinkedAccountController : ReadableBaseController<LinkedAccount, LinkedAccountControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape, forwarding info and context and
        /// nothing more.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected LinkedAccountController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor passing the four shared dependencies to the base; no page-size
        /// override is declared, so the inherited limit applies.
        /// </summary>
        public LinkedAccountController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
