/*
 * Handles Supplier contracts through MutableBaseController paired with SupplierControllerProxy
 * under the ContactSupplier resource key, the purchase-side counterpart of CustomerController with
 * the same page-size limit.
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
    [AuthoriseResource("ContactSupplier")]
    public class SupplierController : MutableBaseController<Supplier, SupplierControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it only forwards info and
        /// context.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected SupplierController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor that hands the four dependencies to the base without checks.
        /// </summary>
        public SupplierController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Sets the page-size limit to 5000, the same value CustomerController uses, so supplier
        /// and customer lists page alike.
        /// </summary>
        protected override int MaxPageSize => 5000;
    }
}
