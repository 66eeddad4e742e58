/*
 * Exposes PurchaseOrder records read-only through ReadableBaseController, with
 * PurchaseOrderControllerProxy as the proxy type, under the PurchaseOrder resource name. It
 * mirrors OrderController on the purchase side. The purchase order line-type controllers here are
 * mutable document controllers, while this one only reads. Neither of its constructors does more
 * than forward its arguments.
 */
using System;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Web.Http;
using System.Web.Http.OData.Query;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("PurchaseOrder")]
    public class PurchaseOrderController : ReadableBaseController<PurchaseOrder, PurchaseOrderControllerProxy>
    {
        /// <summary>
        /// Serialization constructor. It is empty and forwards the data to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PurchaseOrderController(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// Dependency-injection constructor that passes the four services to the base without
        /// keeping any of them.
        /// </summary>
        public PurchaseOrderController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
