/*
 * Handles CustomerPayment contracts through MutableBaseController paired with
 * CustomerPaymentControllerProxy under the SaleCustomerPayment resource key; it keeps the
 * inherited page-size limit because it declares no override.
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
    [AuthoriseResource("SaleCustomerPayment")]
    public class CustomerPaymentController : MutableBaseController<CustomerPayment, CustomerPaymentControllerProxy>
    {
        /// <summary>
        /// Serialization constructor that only forwards info and context to the base, marked as a
        /// null implementation excluded from coverage.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected CustomerPaymentController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor that hands all four dependencies to the base unchanged.
        /// </summary>
        public CustomerPaymentController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
