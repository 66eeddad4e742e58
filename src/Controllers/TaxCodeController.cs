namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Runtime.Serialization;

    using global::VALNEVIK.AccountRight.API.Core.Configuration;
    using global::VALNEVIK.AccountRight.API.Core.Controllers;
    using global::VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using global::VALNEVIK.AccountRight.API.Core.DomainMgmt;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using global::VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using global::VALNEVIK.AccountRight.API.Version2.Contracts;

    /// <summary>
    /// TaxCodeController
    /// </summary>
    [Serializable]
    [AuthoriseResource("GeneralLedgerTaxCode")]
    public class TaxCodeController
        : MutableBaseController<TaxCode>
    {
        /// <summary>
        /// TaxCodeController Constructor
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The streaming context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected TaxCodeController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // some devs needed me to explicity provide a parameter constructor.
        }

        /// <summary>
        /// <para>
        /// Initializes a new instance of the TaxCodeController.
        /// </para>
        /// </summary>
        /// <param name="configuration">
        ///     The configuration object.
        /// </param>
        /// <param name="requestContext">
        /// The api request context.
        /// </param>
        /// <param name="huxleyDomainManager">
        /// The Interface for creating a API Domain
        /// </param>
        /// <param name="requestLogWriter">
        /// The Interface for storing the Api Request Log to the consumer CompanyFile
        /// </param>
        public TaxCodeController(
            IApiConfiguration configuration,
            IApiRequestContext requestContext,
            IHuxleyDomainManager huxleyDomainManager,
            IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
