using System.Runtime.Serialization;

using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;

    /// <summary>
    /// The account register controller.
    /// </summary>
    /// <remarks>
    /// Uses the AccountRegister table in the repository.
    /// </remarks>
    [AuthoriseResource("GeneralLedgerAccountRegister")]
    [Serializable]
    public class AccountRegisterController : ReadableBaseController<AccountRegister>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="AccountRegisterController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param>
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        public AccountRegisterController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="AccountRegisterController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected AccountRegisterController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
