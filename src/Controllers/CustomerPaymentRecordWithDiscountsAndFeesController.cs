/*
 * Wraps one operation in OperationController, typed by the
 * CustomerPaymentRecordWithDiscountsAndFees request and its response contract, under the
 * SaleCustomerPaymentRecordWithDiscountsAndFees resource key.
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
    [AuthoriseResource("SaleCustomerPaymentRecordWithDiscountsAndFees")]
    public class CustomerPaymentRecordWithDiscountsAndFeesController : OperationController<CustomerPaymentRecordWithDiscountsAndFees, CustomerPaymentRecordWithDiscountsAndFeesResponse>
    {
        /// <summary>
        /// Passes configuration, request context, domain manager and log writer to
        /// OperationController; the class declares no other constructor or member, so everything it
        /// does is inherited.
        /// </summary>
        public CustomerPaymentRecordWithDiscountsAndFeesController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
