/*
 * Sets links on employee payroll advice entities, which are served through the readable proxy
 * base. The employer link points at the company file named in the route. Each line's payroll
 * category link is built from the URL helper and the request context. Both links pass the
 * connection's data centre code when a connection context exists.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
	using System;
	using System.Net.Http;

	using VALNEVIK.AccountRight.API.Core;
	using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
	using VALNEVIK.AccountRight.API.Core.Domain;
	using VALNEVIK.AccountRight.API.Core.Interfaces;
	using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
	using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
	using VALNEVIK.AccountRight.API.Version2.Contracts;
	using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

	public class EmployeePayrollAdviceControllerProxy : ReadableControllerProxy<EmployeePayrollAdvice>
	{
		public EmployeePayrollAdviceControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, EmployeePayrollAdvice, string> repository)
			: base(requestContext, createCompanyFileInstance, repository)
		{
		}

		/// <summary>
		/// The base UpdateOtherUris is not called, so only the employer and category links are set
		/// here.
		/// </summary>
		protected override void UpdateOtherUris(EmployeePayrollAdvice entity, HttpRequestMessage request)
		{
			var cfId = request.GetCompanyFileIdFromRoute();
			// When the route has no company file id, the employer link is left unchanged.
			if (cfId.HasValue)
			{
				entity.Employer.Do(t => t.URI = new Uri(new UrlLinker().LinkCompanyFile(request, cfId.Value, RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode, null))));
			}

			// A null Lines collection becomes an empty array, so no category links are built.
			foreach (var line in entity.Lines.Maybe(c => c, new EmployeePayrollAdviceLine[] { }))
			{
				line.PayrollCategory.Do(t => t.Uri = t.GeneratePayrollCategoryLink(UrlHelper, RequestContext, RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode, null)));
			}
		}
	}
}
