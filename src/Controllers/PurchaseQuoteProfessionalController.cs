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
    /// An OData controller for dealing with versionless Purchase Quote Professional
    /// This API is available in Consumer and Professional edition 2015.3 and later. 
    /// Via Purchases -> Purchase Quote
    /// </summary>
    [Serializable]
    [AuthoriseResource("PurchaseQuoteProfessional")]
    public class PurchaseQuoteProfessionalController : DocumentOnlyController<PurchaseQuoteProfessional>
    {
        /// <summary>
        /// Deserialisation constructor that the Serializable attribute needs; it forwards to the
        /// base class and adds no state of its own. Keep the signature exactly as is, because
        /// deserialisation finds the constructor by its parameters.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PurchaseQuoteProfessionalController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Constructor for the PurchaseQuoteProfessionalController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        [ExcludeFromCoverage("Null Implementation")]
        public PurchaseQuoteProfessionalController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {

        }

    }
}
