using System;
using System.Net.Http;

using VALNEVIK.AccountRight.API.Core.Base;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    /// <summary>
    ///     Provides a controller proxy for a 'Invoice'.
    /// </summary>
    public class InvoiceControllerProxy : ReadableControllerProxy<Invoice>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="InvoiceControllerProxy" /> class.
        /// </summary>
        /// <param name="requestContext">The <see cref="IApiRequestContext" /> object.</param>
        /// <param name="createCompanyFileInstance">The create <see cref="IApiCompanyFile" /> factory method.</param>
        /// <param name="repository">The <see cref="IReadableRepository{IApiCompanyFile,TEntity,String}" /> object.</param>
        public InvoiceControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, Invoice, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        #region Implementation of ReadableControllerProxy<Sale.Invoice>

        /// <summary>
        ///     Gets the route values.
        /// </summary>
        /// <param name="attribute">The item uri resource route attribute.</param>
        /// <param name="entity">The Invoice entity.</param>
        /// <param name="request">The http request message.</param>
        /// <returns>
        /// An anonymous object holding the route values.
        /// </returns>
        protected override object GetRouteValues(UriResourceRouteAttribute attribute, Invoice entity,
            HttpRequestMessage request)
        {
            // InvoiceType and UID are passed as strings to fill the route template. A null
            // InvoiceType becomes an empty string through ToString on the nullable.
            return new
            {
                Controller = attribute.Prefix,
                InvoiceType = entity.InvoiceType.ToString(),
                UID = entity.UID.ToString()
            };
        }
        /// <summary>
        ///     Updates the other uris.
        /// </summary>
        /// <param name="entity">The Invoice entity.</param>
        /// <param name="request">The http request message.</param>
        protected override void UpdateOtherUris(Invoice entity, HttpRequestMessage request)
        {
            // Only the TimeBilling layout has its link changed. Every other layout keeps the Uri
            // built by the base class.
            if (entity.InvoiceType == InvoiceLayoutType.TimeBilling)
            {
                // This removes the "/PreConversion/" path segment from the existing link, for
                // example ".../PreConversion/Invoice/..." becomes ".../Invoice/...". It needs
                // entity.Uri to be set already and matches the segment case-sensitively.
                entity.Uri = new Uri(entity.Uri.AbsoluteUri.Replace("/PreConversion/", "/"));
            }
        }
        #endregion
    }
}
