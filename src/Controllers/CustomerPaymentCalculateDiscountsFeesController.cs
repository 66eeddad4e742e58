/*
 * Wraps a single operation, typed by its CustomerPaymentCalculateDiscountsFees request and
 * CustomerPaymentCalculateDiscountsFeesResponse result, in OperationController under the
 * SaleCustomerPaymentCalculateDiscountsFees resource key.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Configuration;
    using VALNEVIK.AccountRight.API.Core.Controllers;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.DomainMgmt;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    [Serializable]
    [AuthoriseResource("SaleCustomerPaymentCalculateDiscountsFees")]
    public class CustomerPaymentCalculateDiscountsFeesController : OperationController<CustomerPaymentCalculateDiscountsFees, CustomerPaymentCalculateDiscountsFeesResponse>
    {
        /// <summary>
        /// Passes the shared dependencies to OperationController; unlike the record controllers
        /// this class declares no serialization constructor, so only this constructor exists.
        /// </summary>
        public CustomerPaymentCalculateDiscountsFeesController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
