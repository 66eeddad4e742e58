/*
 * Serves employee entities through the mutable proxy base, with link handling reduced to the
 * employee's photo link.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
	using System;
	using System.Net.Http;

	using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
	using VALNEVIK.AccountRight.API.Core.Domain;
	using VALNEVIK.AccountRight.API.Core.Interfaces;
	using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
	using VALNEVIK.AccountRight.API.Version2.Contracts;
	using VALNEVIK.AccountRight.API.Version2.Controllers.Extensions;

	public class EmployeeControllerProxy : MutableControllerProxy<Employee>
	{
		/// <summary>
		/// All arguments pass straight to the base class with no extra setup.
		/// </summary>
		public EmployeeControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, Employee, string> repository)
			: base(requestContext, createCompanyFileInstance, repository)
		{
		}

		/// <summary>
		/// Only the photo link is set here; this override does not call the base method.
		/// </summary>
		protected override void UpdateOtherUris(Employee entity, HttpRequestMessage request)
		{
			// The photo link is built from the entity alone, and the request argument goes unused.
			entity.BuildPhotoUri();
		}
	}
}
