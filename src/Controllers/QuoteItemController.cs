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
    ///     An OData controller for dealing with versionless Quote Item.
    ///     This API is available in Professional edition 2015.3 and later. 
    ///     Via Sales -> Quotes
    /// </summary>
    [Serializable]
    [AuthoriseResource("SaleQuoteItem")]
    public class QuoteItemController : DocumentOnlyController<QuoteItem>
    {
        /// <summary>
        /// Deserialisation constructor kept for Serializable; it passes straight through to the
        /// base. Access is checked against the SaleQuoteItem resource, not against the class name.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected QuoteItemController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        ///     Constructor for the QuoteItemController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public QuoteItemController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {

        }

    }
}
