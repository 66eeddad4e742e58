/*
 * Serves JournalTransaction contracts read-only through the single-type-argument
 * ReadableBaseController under the GeneralLedgerJournalTransaction resource key, with no proxy and
 * no page-size override.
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
    [AuthoriseResource("GeneralLedgerJournalTransaction")]
    public class JournalTransactionController : ReadableBaseController<JournalTransaction>
    {
        /// <summary>
        /// Serialization constructor marked as a null implementation; it only forwards info and
        /// context to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected JournalTransactionController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Hands configuration, request context, domain manager and log writer to the base
        /// unchanged; all reading behaviour is inherited.
        /// </summary>
        public JournalTransactionController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
