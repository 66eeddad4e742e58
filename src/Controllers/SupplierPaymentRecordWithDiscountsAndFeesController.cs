namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using VALNEVIK.AccountRight.API.Core.Configuration;
    using VALNEVIK.AccountRight.API.Core.Controllers;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.DomainMgmt;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    /// <summary>
    /// SupplierPaymentRecordWithDiscountsAndFeesController
    /// </summary>
    [Serializable]
    [AuthoriseResource("PurchaseSupplierPaymentRecordWithDiscountsAndFees")]
    public class SupplierPaymentRecordWithDiscountsAndFeesController
        : OperationController<SupplierPaymentRecordWithDiscountsAndFees, SupplierPaymentRecordWithDiscountsAndFeesResponse>
    {
        /// <summary>
        /// SupplierPaymentRecordWithDiscountsAndFeesController Constructor
        /// </summary>
        /// <param name="configuration">
        /// The ApiConfiguration object
        /// </param>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="huxleyDomainManager">The Interface for creating a API Domain</param>
        /// <param name="requestLogWriter">The Interface for storing the Api Request Log to the consumer CompanyFile</param>
        public SupplierPaymentRecordWithDiscountsAndFeesController(
            IApiConfiguration configuration,
            IApiRequestContext requestContext,
            IHuxleyDomainManager huxleyDomainManager,
            IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
