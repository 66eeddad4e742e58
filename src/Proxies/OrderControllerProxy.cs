/*
 * Builds order links that use the order's layout type as the sub-route. For time billing invoices
 * in a file without time billing support, the link is then adjusted by removing the TimeBilling
 * path segment. Base UpdateOtherUris is not called, so the only change made after the route values
 * are built is this segment removal.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Base;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    public class OrderControllerProxy : ReadableControllerProxy<Order>
    {
        public OrderControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, Order, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// SubRoute is the enum name of OrderType. For example, an order of type TimeBillingInvoice
        /// produces the segment TimeBillingInvoice.
        /// </summary>
        protected override object GetRouteValues(UriResourceRouteAttribute attribute, Order entity, HttpRequestMessage request)
        {
            return new
                       {
                           attribute.Prefix,
                           SubRoute = entity.OrderType.ToString(),
                           UID = entity.UID.ToString()
                       };
        }

        protected override void UpdateOtherUris(Order entity, HttpRequestMessage request)
        {
            // When time billing is supported, the link built from the route values is kept
            // unchanged.
            if (entity.IsTimeBillingSupported)
            {
                return;
            }

            switch (entity.OrderType)
            {
                case OrderLayoutType.TimeBillingInvoice:
                    // Replace removes every "/TimeBilling/" occurrence and keeps the surrounding
                    // slashes joined, so a/TimeBilling/b becomes a/b.
                    entity.Uri = new Uri(entity.Uri.AbsoluteUri.Replace("/TimeBilling/", "/"));
                    break;
                default:
                    // Every other order type keeps its link as built.
                    return;
            }
        }
    }
}
