/*
 * Handles ItemPhoto contracts through MutableBaseController paired with ItemPhotoControllerProxy
 * under the InventoryItem resource key, and adds a POST action that takes the same path as PUT.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Net.Http;
    using System.Runtime.Serialization;
    using System.Threading.Tasks;
    using System.Web.Http;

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
    public class ItemPhotoController : MutableBaseController<ItemPhoto, ItemPhotoControllerProxy>
    {
        /// <summary>
        /// Serialization constructor that passes info and context up and adds nothing.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected ItemPhotoController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Forwards the four shared dependencies to the base unchanged.
        /// </summary>
        public ItemPhotoController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Accepts POST for a photo by calling the inherited Put with the same id and flags, so
        /// both verbs give the same result; the flags bind from the query string and default to
        /// warningsAsErrors false, returnBody false and generateUris true.
        /// </summary>
        [HttpPost]
        public virtual Task<HttpResponseMessage> Post(string id, [FromUri]bool warningsAsErrors = false, [FromUri]bool returnBody = false, [FromUri]bool generateUris = true)
        {
            return this.Put(id, warningsAsErrors, returnBody, generateUris);
        }
    }
}
