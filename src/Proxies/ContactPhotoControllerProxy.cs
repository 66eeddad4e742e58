namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;
    using System.Collections.Generic;
    
    using global::VALNEVIK.AccountRight.API.Core.Base;
    using global::VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using global::VALNEVIK.AccountRight.API.Core.Domain;
    using global::VALNEVIK.AccountRight.API.Core.Extensions;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using global::VALNEVIK.AccountRight.API.Version2.Contracts;

    /// <summary>
    /// ContactPhotoControllerProxy
    /// </summary>
    public class ContactPhotoControllerProxy : MutableControllerProxy<ContactPhoto>
    {
        /// <summary>
        /// ContactPhotoControllerProxy Constructor
        /// </summary>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="createCompanyFileInstance">The CompanyFile instantiation</param>
        /// <param name="repository">The repository called by the ControllerProxy</param>
        public ContactPhotoControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, ContactPhoto, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// UpdateOtherUris
        /// </summary>
        /// <param name="entity">The target entity to update</param>
        /// <param name="request">The incoming http request</param>
        protected override void UpdateOtherUris(ContactPhoto entity, HttpRequestMessage request)
        {
            // The base call sets the standard links first; the MIME type is then filled from the
            // photo bytes.
            base.UpdateOtherUris(entity, request);

            // Data is dereferenced here, so a photo entity without data cannot pass through this
            // step.
            entity.MimeType = entity.Data.GetMimeType();
        }

        /// <summary>
        /// GetRouteValues
        /// </summary>
        /// <param name="attribute">Resource URI Route attribute</param>
        /// <param name="entity">Entity to retrieve</param>
        /// <param name="request">The incoming http request</param>
        /// <returns>Returns the Route Values</returns>
        protected override object GetRouteValues(
            UriResourceRouteAttribute attribute, ContactPhoto entity, HttpRequestMessage request)
        {
            // IdPath fixes the link to the ContactPhoto segment, while type keeps the contact kind
            // in the URL.
            var routeValues = new
            {
                RoutePrefix = attribute.Prefix,
                IdPath = "ContactPhoto",
                type = entity.Type.ToString(),
                id = entity.UID.ToString()
            };

            return routeValues;
        }

        /// <summary>
        /// MapEntity
        /// </summary>
        /// <param name="entity">Entity to map</param>
        /// <param name="id">Id of the entity</param>
        protected override void MapEntity(ContactPhoto entity, Guid? id)
        {
            // A missing id becomes Guid.Empty rather than null.
            entity.UID = id.GetValueOrDefault();

            // get type from the url
            object inputTypeObj = null;
            
            // Without a contacttype route value the entity's Type is left untouched.
            if (!UrlHelper.Request.GetRouteData().Values.TryGetValue("contacttype", out inputTypeObj))
            {
                return;
            }

            // Parsing is case-insensitive; on failure Type is not assigned, so the Customer
            // default here never reaches the entity.
            var contactType = ContactType.Customer;

            if (Enum.TryParse(inputTypeObj.ToString(), true, out contactType))
            {
                // you have successfully fetch the record type from the url!
                entity.Type = contactType;
            }
        }
    }
}
