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
    /// CustomerControllerProxy
    /// </summary>
    public class CustomerControllerProxy : MutableControllerProxy<Customer>
    {
        /// <summary>
        /// CustomerControllerProxy Constructor
        /// </summary>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="createCompanyFileInstance">The CompanyFile instantiation</param>
        /// <param name="repository">The repository called by the ControllerProxy</param>
        public CustomerControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, Customer, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// UpdateOtherUris
        /// </summary>
        /// <param name="entity">The target entity to update</param>
        /// <param name="request">The incoming http request</param>
        protected override void UpdateOtherUris(Customer entity, HttpRequestMessage request)
        {
            // Unlike the contact proxy, the base link step is not called here, so the photo link
            // relies on Uri already being set.
            entity.BuildPhotoUri();
        }
    }
}
