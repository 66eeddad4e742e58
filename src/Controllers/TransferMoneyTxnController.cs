namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Runtime.Serialization;

    using VALNEVIK.AccountRight.API.Core.Configuration;
    using VALNEVIK.AccountRight.API.Core.Controllers;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.DomainMgmt;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;
    
    /// <summary>
    /// TransferMoneyTxnController
    /// </summary>
    [Serializable]
    [AuthoriseResource("BankingTransferMoneyTxn")]
    public class TransferMoneyTxnController
        : MutableBaseController<TransferMoneyTxn>
    {
        /// <summary>
        /// TransferMoneyTxnController Constructor
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The streaming context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected TransferMoneyTxnController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // some devs needed me to explicity provide a parameter constructor.
        }

        /// <summary>
        /// <para>
        /// Initializes a new instance of the TransferMoneyTxnController.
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
        public TransferMoneyTxnController(
            IApiConfiguration configuration, 
            IApiRequestContext requestContext, 
            IHuxleyDomainManager huxleyDomainManager, 
            IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
