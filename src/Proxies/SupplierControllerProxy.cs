/*
 * Gives suppliers their extra links during response link rewriting, and that work is limited to
 * building the photo link.
 */
using System;
using System.Net.Http;
using System.Web.Http.Routing;
using VALNEVIK.AccountRight.API.Core.Base;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Extensions;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    public class SupplierControllerProxy : MutableControllerProxy<Supplier>
    {
        public SupplierControllerProxy(IApiRequestContext requestContext,
                               Func<IApiCompanyFile> createCompanyFileInstance,
                               IReadableRepository<IApiCompanyFile, Supplier, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(Supplier entity, HttpRequestMessage request)
        {
            // The base UpdateOtherUris is not called, so building the photo link is all the extra
            // link work done for a supplier.
            entity.BuildPhotoUri();
        }
    }
}
