/*
 * Exposes Order records read-only through ReadableBaseController, with OrderControllerProxy as the
 * proxy type, under the SaleOrder resource name. Unlike the order line-type controllers here, it
 * derives from the readable base and takes no IPdfConverter. Both of its constructors only forward
 * their arguments.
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
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("SaleOrder")]
    public class OrderController : ReadableBaseController<Order, OrderControllerProxy>
    {
        /// <summary>
        /// Serialization constructor with an empty body. All of the serialization data goes to the
        /// base constructor.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected OrderController(SerializationInfo info, StreamingContext context) : base(info, context)
        {
        }

        /// <summary>
        /// The four injected services are passed through unchanged, and nothing is stored on this
        /// class.
        /// </summary>
        public OrderController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
