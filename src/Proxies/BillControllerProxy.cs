namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;
    using VALNEVIK.AccountRight.API.Core.Base;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    /// <summary>
    /// BillControllerProxy
    /// </summary>
    public class BillControllerProxy : ReadableControllerProxy<Bill>
    {
        /// <summary>
        /// BillControllerProxy Constructor
        /// </summary>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="createCompanyFileInstance">The CompanyFile instantiation</param>
        /// <param name="repository">The repository called by the ControllerProxy</param>
        public BillControllerProxy(
            IApiRequestContext requestContext, 
            Func<IApiCompanyFile> createCompanyFileInstance, 
            IReadableRepository<IApiCompanyFile, Bill, string> repository)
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
        protected override object GetRouteValues(UriResourceRouteAttribute attribute, Bill entity, HttpRequestMessage request)
        {
            // BillType is a nullable value, so a null type renders as an empty string in the route
            // rather than throwing.
            var routeValues = new
                                  {
                                      RoutePrefix = attribute.Prefix,
                                      BillType = entity.BillType.ToString(),
                                      id = entity.UID.ToString()
                                  };
            
            return routeValues;
        }

        /// <summary>
        /// UpdateOtherUris
        /// </summary>
        /// <param name="entity">The target entity to update</param>
        /// <param name="request">The incoming http request</param>
        protected override void UpdateOtherUris(Bill entity, HttpRequestMessage request)
        {
            if (entity.BillType == BillLayoutType.Item)
            {
                // Only Item bills have the "/PreConversion/" segment collapsed, e.g.
                // ".../Bill/PreConversion/Item/{id}" becomes ".../Bill/Item/{id}"; every other
                // layout keeps its link as built.
                entity.Uri = new System.Uri(entity.Uri.AbsoluteUri.Replace("/PreConversion/", "/"));
            }
        }
    }
}
