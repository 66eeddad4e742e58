/*
 * Handles InvoiceService contracts through DocumentMutableBaseController under the
 * SaleInvoiceService resource key, receiving an IPdfConverter like the item and professional
 * invoice controllers.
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
    [AuthoriseResource("SaleInvoiceService")]
    public class InvoiceServiceController : DocumentMutableBaseController<InvoiceService>
    {
        /// <summary>
        /// Serialization constructor that forwards info and context and does nothing else.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected InvoiceServiceController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Passes the five dependencies, converter last, to the document base in the order its
        /// constructor takes them.
        /// </summary>
        public InvoiceServiceController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    }
}
