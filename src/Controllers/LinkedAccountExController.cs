/*
 * Handles the same LinkedAccount contract as LinkedAccountController under the same
 * GeneralLedgerLinkedAccount key, but through the single-type-argument MutableBaseController and
 * without a proxy type.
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

    [Serializable]
    [AuthoriseResource("GeneralLedgerLinkedAccount")]
    public class LinkedAccountExController : MutableBaseController<LinkedAccount>
    {
        /// <summary>
        /// Serialization constructor that forwards info and context to the base and is excluded
        /// from coverage as a null implementation.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected LinkedAccountExController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Passes the four shared dependencies to the mutable base unchanged; because the resource
        /// key matches LinkedAccountController, changes to that key affect both.
        /// </summary>
        public LinkedAccountExController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
