using System;
using System.Runtime.Serialization;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.AspNet;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    /// An OData controller for dealing with versionless Transaction Coding Summary
    /// This API is available in Consumer and Professional edition 2015.3 and later. 
    /// Via Spending -> Manage transactions -> Coding chevron
    /// </summary>
    [Serializable]
    [AuthoriseResource("TransactionCodingSummary")]
    public class TransactionCodingSummaryController : ReadableBaseController<TransactionCodingSummaryMonth>
    {
        /// <summary>
        /// Deserialisation constructor for Serializable; it forwards unchanged. The controller is
        /// typed on TransactionCodingSummaryMonth but authorised as TransactionCodingSummary, so
        /// the two names differ by design.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected TransactionCodingSummaryController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Constructor for the TransactionCodingSummaryController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public TransactionCodingSummaryController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {

        }
    }
}
