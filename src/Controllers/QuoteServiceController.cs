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
    ///     An OData controller for dealing with Quote Services
    ///     This API is available in Professional edition 2015.3 and later. 
    ///     Via Sales -> Quotes
    /// </summary>
    [Serializable]
    [AuthoriseResource("SaleQuoteService")]
    public class QuoteServiceController : DocumentOnlyController<QuoteService>
    {
        /// <summary>
        /// Deserialisation constructor required by the Serializable attribute; it forwards to the
        /// base and adds no state. Access is authorised against SaleQuoteService, so renaming that
        /// string changes who may call it.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected QuoteServiceController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }
        
        /// <summary>
        ///     Constructor for the QuoteServiceController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public QuoteServiceController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {

        }

    }
}
