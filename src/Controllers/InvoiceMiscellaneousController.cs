/*
 * Handles InvoiceMiscellaneous contracts through DocumentMutableBaseController under the
 * SaleInvoiceMiscellaneous resource key, with a constructor that takes no IPdfConverter.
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
    [AuthoriseResource("SaleInvoiceMiscellaneous")]
    public class InvoiceMiscellaneousController : DocumentMutableBaseController<InvoiceMiscellaneous>
    {
        /// <summary>
        /// Serialization constructor that only passes info and context to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected InvoiceMiscellaneousController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Accepts only the four shared dependencies and passes null in the base's fifth, converter
        /// position, where the item, service and professional invoice controllers pass a supplied
        /// IPdfConverter.
        /// </summary>
        public InvoiceMiscellaneousController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, null)
        {
        }
    }
}
