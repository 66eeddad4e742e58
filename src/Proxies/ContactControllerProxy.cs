namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;

    using global::VALNEVIK.AccountRight.API.Core.Base;
    using global::VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using global::VALNEVIK.AccountRight.API.Core.Domain;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using global::VALNEVIK.AccountRight.API.Version2.Contracts;
    using global::VALNEVIK.AccountRight.API.Version2.Controllers.Extensions;

    /// <summary>
    /// ContactControllerProxy
    /// </summary>
    public class ContactControllerProxy : ReadableControllerProxy<Contact>
    {
        /// <summary>
        /// ContactControllerProxy Constructor
        /// </summary>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="createCompanyFileInstance">The CompanyFile instantiation</param>
        /// <param name="repository">The repository called by the ControllerProxy</param>
        public ContactControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, Contact, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// GetRouteValues
        /// </summary>
        /// <param name="attribute">Resource URI Route attribute</param>
        /// <param name="entity">Entity to retrieve</param>
        /// <param name="request">The incoming http request</param>
        /// <returns>Returns the Route Values</returns>
        protected override object GetRouteValues(UriResourceRouteAttribute attribute, Contact entity, HttpRequestMessage request)
        {
            // The route key is lowercase "type", matching the contact route template; renaming it
            // changes which route the link resolves to.
            var routeValues = new
                                  {
                                      RoutePrefix = attribute.Prefix,
                                      type = entity.Type.ToString(),
                                      id = entity.UID.ToString()
                                  };

            return routeValues;
        }

        /// <summary>
        /// UpdateOtherUris
        /// </summary>
        /// <param name="entity">The target entity to update</param>
        /// <param name="request">The incoming http request</param>
        protected override void UpdateOtherUris(Contact entity, HttpRequestMessage request)
        {
            // The photo link is derived from entity.Uri, so it must run after the base has set the
            // resource link.
            entity.BuildPhotoUri();
        }
    }
}
