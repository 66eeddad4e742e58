/*
 * Sets the links in a timesheet response for the caller's data centre. Each line's payroll
 * category gets a payroll category link. The timesheet's own link is built from the employee UID
 * on the payroll route, with the period added as a query string.
 */
using System;
using System.Security.Cryptography.X509Certificates;
using System.Web.Http;
using System.Web.Http.Routing;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    public class TimesheetControllerProxy : OperationControllerProxy<Timesheet, Timesheet>
    {
        public TimesheetControllerProxy(IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IOperationRepository<IApiCompanyFile, Timesheet, Timesheet> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherResponseUris(Timesheet entity)
        {
            var dataCentreLocationCode = RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);

            // A timesheet without lines skips straight to its own link; when lines exist, each one
            // must have a PayrollCategory.
            if (entity.Lines != null)
            {
                foreach (var line in entity.Lines)
                {
                    line.PayrollCategory.Uri = line.PayrollCategory.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode);
                }
            }
            // Employee must be set. Both dates are cut to midnight and formatted with "s", so each
            // query value takes the form yyyy-MM-ddT00:00:00.
            entity.Uri = new Uri(UrlHelper.RewriteUrlLink(RequestContext, RouteNames.PayrollSubRoute, new { action = "Timesheet", type = "Timesheet", uid = entity.Employee.UID }, dataCentreLocationCode) + string.Format("?StartDate={0}&EndDate={1}", entity.StartDate.Date.ToString("s"), entity.EndDate.Date.ToString("s")));
        }
    }
}
