/*
 * Handles InvoiceProfessional contracts through DocumentMutableBaseController under the
 * SaleInvoiceProfessional resource key, built in the same way as InvoiceItemController and
 * InvoiceServiceController.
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
    [AuthoriseResource("SaleInvoiceProfessional")]
    public class InvoiceProfessionalController : DocumentMutableBaseController<InvoiceProfessional>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape, marked as a null implementation
        /// and excluded from coverage.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected InvoiceProfessionalController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Forwards the four shared dependencies and the supplied IPdfConverter to the document
        /// base; the converter is passed through, not held here.
        /// </summary>
        public InvoiceProfessionalController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    }
}
