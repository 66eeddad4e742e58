/*
 * Handles ItemPriceMatrix contracts through the single-type-argument MutableBaseController, with
 * no proxy type, under the InventoryItemPriceMatrix resource key.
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

    [Serializable]
    [AuthoriseResource("InventoryItemPriceMatrix")]
    public class ItemPriceMatrixController : MutableBaseController<ItemPriceMatrix>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape, marked as a null implementation
        /// kept out of coverage.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected ItemPriceMatrixController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor passing configuration, request context, domain manager and log
        /// writer straight to the base; with no override the inherited page-size limit applies.
        /// </summary>
        public ItemPriceMatrixController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
