/*
 * Handles GeneralJournal contracts through the single-type-argument MutableBaseController, with no
 * proxy type, under the GeneralLedgerGeneralJournal resource key, and allows larger pages than any
 * other controller here.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Runtime.Serialization;
    using System.Web.Http;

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
    [AuthoriseResource("GeneralLedgerGeneralJournal")]
    public class GeneralJournalController : MutableBaseController<GeneralJournal>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape, only passing info and context
        /// up.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected GeneralJournalController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Hands the shared dependencies to the base unchanged.
        /// </summary>
        public GeneralJournalController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Sets the page-size limit to 10000, twice the 5000 used by the contact-card controllers,
        /// so a single page can hold up to 10000 journal entries.
        /// </summary>
        protected override int MaxPageSize => 10000;
    }
}
