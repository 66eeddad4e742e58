namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Runtime.Serialization;

    using global::VALNEVIK.AccountRight.API.Core;
    using global::VALNEVIK.AccountRight.API.Core.Configuration;
    using global::VALNEVIK.AccountRight.API.Core.Controllers;
    using global::VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using global::VALNEVIK.AccountRight.API.Core.DomainMgmt;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using global::VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using global::VALNEVIK.AccountRight.API.Version2.Contracts;
    using global::VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

    /// <summary>
    /// SupplierPaymentController
    /// </summary>
    [Serializable]
    [AuthoriseResource("PurchaseSupplierPayment")]
    public class SupplierPaymentController
        : DocumentMutableBaseController<SupplierPayment, SupplierPaymentControllerProxy>
    {
        /// <summary>
        /// SupplierPaymentController Constructor
        /// </summary>
        /// <param name="info">The serialization info</param>
        /// <param name="context">The streaming context</param>
        [ExcludeFromCoverage("Null Implementation")]
        public SupplierPaymentController(SerializationInfo info, StreamingContext context)
        : base(info, context)
        {
            // some devs needed me to explicity provide a parameter constructor.
        }

        /// <summary>
        /// SupplierPaymentController Constructor
        /// </summary>
        /// <param name="configuration">
        /// The ApiConfiguration object
        /// </param>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="huxleyDomainManager">The Interface for creating a API Domain</param>
        /// <param name="requestLogWriter">The Interface for storing the Api Request Log to the consumer CompanyFile</param>
        /// <param name="pdfConverter">Converts the content retrieved from the string into the memory stream</param>
        public SupplierPaymentController(
            IApiConfiguration configuration, 
            IApiRequestContext requestContext, 
            IHuxleyDomainManager huxleyDomainManager,
            IApiRequestLogWriter requestLogWriter,
            IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    }
}
