/*
 * Exposes PurchaseOrderMiscellaneous through
 * DocumentMutableBaseController<PurchaseOrderMiscellaneous> under the PurchaseOrderMiscellaneous
 * resource name. It has no members beyond forwarding constructors.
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
    [AuthoriseResource("PurchaseOrderMiscellaneous")]
    public class PurchaseOrderMiscellaneousController : DocumentMutableBaseController<PurchaseOrderMiscellaneous>
    {
        /// <summary>
        /// Serialization constructor. It forwards the serialization data to the base and does
        /// nothing else.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PurchaseOrderMiscellaneousController(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Like OrderMiscellaneousController, and unlike the other purchase order line-type
        /// controllers, it takes no IPdfConverter and uses the four-argument base constructor.
        /// </summary>
        public PurchaseOrderMiscellaneousController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }
    }
}
