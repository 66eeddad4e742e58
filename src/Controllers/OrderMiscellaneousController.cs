/*
 * Exposes OrderMiscellaneous through DocumentMutableBaseController<OrderMiscellaneous> under the
 * SaleOrderMiscellaneous resource name. It adds nothing beyond constructors that forward to the
 * base.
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
    [AuthoriseResource("SaleOrderMiscellaneous")]
    public class OrderMiscellaneousController : DocumentMutableBaseController<OrderMiscellaneous>
    {
        /// <summary>
        /// Serialization constructor with an empty body. The base constructor receives the
        /// serialization data.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected OrderMiscellaneousController(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Unlike the Item, Professional, Service and TimeBilling order controllers, this one takes
        /// no IPdfConverter and calls the four-argument base constructor.
        /// </summary>
        public OrderMiscellaneousController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }
    }
}
