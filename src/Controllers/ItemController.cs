/*
 * Handles Item contracts through MutableBaseController paired with ItemControllerProxy under the
 * InventoryItem resource key, the same key ItemPhotoController carries.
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
    [AuthoriseResource("InventoryItem")]
    public class ItemController : MutableBaseController<Item, ItemControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it only forwards info and
        /// context to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected ItemController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor handing the four shared dependencies to the base; no page-size
        /// override is declared, so the inherited limit holds.
        /// </summary>
        public ItemController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
