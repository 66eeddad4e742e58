using System;
using System.Runtime.Serialization;
using System.Net.Http;
using System.Web.Http;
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
    /// An OData controller for dealing with versionless Purchase Quote Item
    /// This API is available in Consumer and Professional edition 2015.3 and later. 
    /// Via Purchases -> Purchase Quote
    /// </summary>
    [Serializable]
    [AuthoriseResource("PurchaseQuoteItem")]
    public class PurchaseQuoteItemController : DocumentOnlyController<PurchaseQuoteItem>
    {
        /// <summary>
        /// Deserialisation constructor required because the class is marked Serializable; it only
        /// forwards the stream to the base class. Removing it would break deserialising this
        /// controller, since the runtime looks for this exact signature.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PurchaseQuoteItemController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Constructor for the PurchaseQuoteItemController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        [ExcludeFromCoverage("Null Implementation")]
        public PurchaseQuoteItemController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {

        }

    }
}
