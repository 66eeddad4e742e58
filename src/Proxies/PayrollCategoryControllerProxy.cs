/*
 * Builds payroll category links with the category's Type name as the sub-route. The WagesGroup and
 * HourlyGroup path text is then stripped from the resulting Uri. Base UpdateOtherUris is not
 * called, so this string replacement is the only post-processing applied to the link.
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
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;
    using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

    public class PayrollCategoryControllerProxy : ReadableControllerProxy<PayrollCategory>
    {
        public PayrollCategoryControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, PayrollCategory, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// SubRoute is the enum name of Type, so each category type maps to its own route segment.
        /// </summary>
        protected override object GetRouteValues(UriResourceRouteAttribute attribute, PayrollCategory entity, HttpRequestMessage request)
        {
            return new
            {
                attribute.Prefix,
                SubRoute = entity.Type.ToString(),
                UID = entity.UID.ToString()
            };
        }

        protected override void UpdateOtherUris(PayrollCategory entity, HttpRequestMessage request)
        {
            // The WagesGroup text is removed first and HourlyGroup second, each at every
            // occurrence. For example, a/WagesGroup/b becomes a/b. The result must still parse as
            // an absolute URI, or the Uri constructor throws.
            entity.Uri = new Uri(
                entity.Uri.ToString()
                    .Replace("/WagesGroup", string.Empty)
                    .Replace("/HourlyGroup", string.Empty));
        }
    }
}
