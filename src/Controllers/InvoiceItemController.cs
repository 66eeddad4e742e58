/*
 * Handles InvoiceItem contracts through DocumentMutableBaseController under the SaleInvoiceItem
 * resource key; unlike the plain mutable controllers it also needs an IPdfConverter, which it
 * takes and passes on.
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
    [AuthoriseResource("SaleInvoiceItem")]
    public class InvoiceItemController : DocumentMutableBaseController<InvoiceItem>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it adds nothing beyond
        /// forwarding info and context.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected InvoiceItemController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Takes an IPdfConverter alongside the usual four dependencies and forwards all five to
        /// the document base in the same order.
        /// </summary>
        public InvoiceItemController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    }
}
