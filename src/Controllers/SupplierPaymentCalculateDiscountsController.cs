/*
 * Wraps one operation in OperationController, typed by the SupplierPaymentCalculateDiscounts
 * request and its response contract, under the PurchaseSupplierPaymentCalculateDiscounts resource
 * key; it has no fees part, unlike the customer-side calculation.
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
    [AuthoriseResource("PurchaseSupplierPaymentCalculateDiscounts")]
    public class SupplierPaymentCalculateDiscountsController : OperationController<SupplierPaymentCalculateDiscounts, SupplierPaymentCalculateDiscountsResponse>
    {
        /// <summary>
        /// Passes the four shared dependencies to OperationController; this is the class's only
        /// constructor and member.
        /// </summary>
        public SupplierPaymentCalculateDiscountsController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
