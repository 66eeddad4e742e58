/*
 * Serves JobRegister contracts read-only through the single-type-argument ReadableBaseController
 * under the GeneralLedgerJobRegister resource key, beside the mutable JobController.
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
    [AuthoriseResource("GeneralLedgerJobRegister")]
    public class JobRegisterController : ReadableBaseController<JobRegister>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it adds nothing beyond passing
        /// info and context up.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected JobRegisterController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor forwarding the four shared dependencies to the readable base without
        /// checks; no page-size override is declared here.
        /// </summary>
        public JobRegisterController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
