/*
 * Adjusts spend money transaction links after the base document-aware rewrite so the contact link
 * also carries the contact's type.
 */
using System;
using System.Net.Http;
using System.Web.Http.Routing;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    public class SpendMoneyTxnControllerProxy : DocumentMutableControllerProxy<SpendMoneyTxn>
    {
        public SpendMoneyTxnControllerProxy(IApiRequestContext requestContext,
                                      Func<IApiCompanyFile> createCompanyFileInstance,
                                      IDocumentMutableRepository<IApiCompanyFile, SpendMoneyTxn, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(SpendMoneyTxn entity, HttpRequestMessage request)
        {
            base.UpdateOtherUris(entity, request);
            // The base call must come first so that the contact Uri already exists. Then
            // ".../Contact/abc" with Type Supplier becomes ".../Contact/Supplier/abc"; every
            // "/Contact/" match is rewritten.
            entity.Contact.Maybe(t => t.Uri = new Uri(t.Uri.ToString().Replace("/Contact/", $"/Contact/{t.Type}/")));
        }
    }
}
