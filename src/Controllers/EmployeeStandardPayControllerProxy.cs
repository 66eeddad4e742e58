/*
 * Sets the links on an employee standard pay entity before it is returned. The base class updates
 * the entity's own links first, and then each payroll category entry gets its link rebuilt for the
 * data centre of the current connection.
 */
using System;
using System.Linq;
using System.Net.Http;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
	using ValnevikID = String;

	public class EmployeeStandardPayControllerProxy : MutableControllerProxy<EmployeeStandardPay>
    {
        public EmployeeStandardPayControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, EmployeeStandardPay, ValnevikID> repository)
            : base(requestContext, createCompanyFileInstance, repository)
		{
        }

        protected override void UpdateOtherUris(EmployeeStandardPay entity, HttpRequestMessage request)
        {
            // The data centre code is read once here, and every payroll category link below uses
            // this same value.
            var dataCentreLocationCode = RequestContext
                .ConnectionContext
                .Maybe(c => c.DataCentreLocationCode, null);

            base.UpdateOtherUris(entity, request);

            // If there is no payroll category collection, no category links change. Each entry
            // must have a non-null PayrollCategory, because its Uri is assigned directly.
            if (entity.PayrollCategories != null)
            {
                // ToList builds a list from the collection so that List.ForEach can visit each
                // entry and overwrite its PayrollCategory.Uri.
                entity.PayrollCategories.ToList().ForEach(c =>
                    c.PayrollCategory.Uri = c.PayrollCategory.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode));
            }
        }
    }
}
