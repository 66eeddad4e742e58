/*
 * Exposes InvoiceTimeBilling through DocumentMutableBaseController<InvoiceTimeBilling>, tagged
 * with the SaleInvoiceTimeBilling resource name. The class only forwards constructor arguments, so
 * all request handling lives in the base class.
 */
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

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("SaleInvoiceTimeBilling")]
    public class InvoiceTimeBillingController : DocumentMutableBaseController<InvoiceTimeBilling>
    {
        /// <summary>
        /// Serialization constructor for the Serializable class. It passes the data straight to the
        /// base and does nothing else.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected InvoiceTimeBillingController(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Also takes an IPdfConverter, which is forwarded to the base along with the usual four
        /// dependencies.
        /// </summary>
        public InvoiceTimeBillingController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        { }
    }
}
