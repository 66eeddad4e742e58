/*
 * Serves Sale contracts through the single-type-argument ReadableBaseController with no proxy type
 * and no page-size override, so all reading and paging come from the base.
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

    /// <summary>
    /// Read-only sales, guarded by the Sale resource like the invoice controllers are by theirs.
    /// </summary>
    [Serializable]
    [AuthoriseResource("Sale")]
    public class SaleController : ReadableBaseController<Sale>
    {
        /// <summary>
        /// Serialization constructor that forwards info and context to the base and adds nothing,
        /// marked as a null implementation excluded from coverage.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected SaleController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor passing configuration, request context, domain manager and log
        /// writer to the base unchanged.
        /// </summary>
        public SaleController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
