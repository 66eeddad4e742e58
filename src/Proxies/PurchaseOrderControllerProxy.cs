/*
 * Builds the route values for a purchase order's own link so that the order type sits between the
 * action and the UID.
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

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
	public class PurchaseOrderControllerProxy : ReadableControllerProxy<PurchaseOrder>
	{
        public PurchaseOrderControllerProxy(IApiRequestContext requestContext,
			Func<IApiCompanyFile> createCompanyFileInstance,
			IReadableRepository<IApiCompanyFile, PurchaseOrder, string> repository)
			:
				base(requestContext, createCompanyFileInstance, repository)
		{
		}

        protected override object GetRouteValues(UriResourceRouteAttribute attribute, PurchaseOrder entity, HttpRequestMessage request)
        {
            // For example, the route gets action set to the attribute prefix, type set to the
            // OrderType enum name and uid set to the UID's string form.
            return new { action = attribute.Prefix, type = entity.OrderType.ToString(), uid = entity.UID.ToString() };
        }
	}
}
