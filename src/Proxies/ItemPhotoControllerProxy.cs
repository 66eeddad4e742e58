/*
 * Prepares item photo resources for responses. After the base URI handling, the photo's MIME type
 * is derived from its data. The photo's route values always point at the ItemPhoto sub-route with
 * the entity's UID. An incoming id is mapped onto the entity's UID before the entity is used.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Base;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Extensions;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    public class ItemPhotoControllerProxy : MutableControllerProxy<ItemPhoto>
    {
        public ItemPhotoControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, ItemPhoto, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(ItemPhoto entity, HttpRequestMessage request)
        {
            base.UpdateOtherUris(entity, request);
            // The MIME type is recomputed from the photo's Data on every URI update, so it follows
            // the stored bytes rather than any previously held value.
            entity.MimeType = entity.Data.GetMimeType();
        }

        protected override object GetRouteValues(UriResourceRouteAttribute attribute, ItemPhoto entity, HttpRequestMessage request)
        {
            // Prefix comes from the route attribute and SubRoute is fixed. Every photo link is
            // therefore built on the ItemPhoto sub-route, with the UID formatted as a Guid string.
            return new
                       {
                           attribute.Prefix,
                           SubRoute = "ItemPhoto",
                           UID = entity.UID.ToString()
                       };
        }

        protected override void MapEntity(ItemPhoto entity, Guid? id)
        {
            // A null id becomes Guid.Empty through GetValueOrDefault, so a missing id does not
            // throw.
            entity.UID = id.GetValueOrDefault();
        }
    }
}
