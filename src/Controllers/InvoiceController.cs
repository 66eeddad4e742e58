/*
 * Serves Invoice contracts read-only through ReadableBaseController paired with
 * InvoiceControllerProxy under the SaleInvoice resource key; the typed item, service, professional
 * and miscellaneous invoices have their own mutable controllers.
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
    using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

    [Serializable]
    [AuthoriseResource("SaleInvoice")]
    public class InvoiceController : ReadableBaseController<Invoice, InvoiceControllerProxy>
    {
        /// <summary>
        /// Serialization constructor that only forwards info and context to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected InvoiceController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor passing the four dependencies to the base; no page-size override
        /// follows, so the inherited limit applies.
        /// </summary>
        public InvoiceController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
