using System;
using System.Net.Http;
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

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    ///     CreditRefundController
    /// </summary>
    [AuthoriseResource(resource: "SaleCreditRefund")]
    [Serializable]
    public class CreditRefundController : DocumentMutableBaseController<CreditRefund>
    {
        /// <summary>
        /// Initialise an instance of CreditRefundController from serialized data
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected CreditRefundController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initialise an instance of CreditRefundController
        /// </summary>
        /// <param name="configuration">API Configuration Options</param>
        /// <param name="requestContext">Request Context</param>
        /// <param name="huxleyDomainManager">Domain Manager</param>
        /// <param name="requestLogWriter">RequestLogWriter</param>
        /// <param name="pdfConverter">Pdf Converter</param>
        public CreditRefundController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    }
}
