/*
 * Adds the item-specific links after the base proxy's own URI handling has run. Items with a photo
 * get a photo link resolved relative to the item's Uri and UID. Items with selling details get a
 * price matrix link. That link is generated from the InventorySubRoute route and rewritten with
 * the request context and the data centre location code taken from the connection context.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    public class ItemControllerProxy : MutableControllerProxy<Item>
    {
        public ItemControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, Item, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(Item entity, HttpRequestMessage request)
        {
            // Base handling runs first, so the item's own links are in place before the extra
            // links are added.
            base.UpdateOtherUris(entity, request);

            if (entity.HasPhoto)
            {
                // Uses standard relative URI resolution. If entity.Uri ends in a slash, such as
                // a/Item/, the result is a/Item/{UID}/Photo. Without a trailing slash, the last
                // segment of entity.Uri is replaced instead.
                entity.PhotoURI = new Uri(entity.Uri, $"{entity.UID}/Photo");
            }

            // Items with null SellingDetails get no price matrix link.
            if (entity.SellingDetails != null)
            {
                entity.SellingDetails.PriceMatrixURI = new Uri(
                    this.UrlHelper.RewriteUrlLink(
                        this.RequestContext,
                        "InventorySubRoute",
                        new { SubRoute = "ItemPriceMatrix", UID = entity.UID },
                        this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode)));
            }
        }
    }
}
