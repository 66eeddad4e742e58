/*
 * Serves EmployeePayrollAdvice records read-only through ReadableBaseController, with
 * EmployeePayrollAdviceControllerProxy as the proxy type argument. Its one override affects only
 * the list request: it sets a default OData sort on the incoming request and then defers to the
 * base Get.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using System.Web.Http.OData.Query;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("PayrollAdvice")]
    public class EmployeePayrollAdviceController : ReadableBaseController<EmployeePayrollAdvice, EmployeePayrollAdviceControllerProxy>
    {

        public EmployeePayrollAdviceController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }

        public override Task<HttpResponseMessage> Get([FromUri] bool generateUris = true)
        {
            // This must run before base.Get, so the default order is already on the request when
            // the base action runs. The order string is the PaymentDate property path followed by
            // " desc", which puts the latest payments first.
            Request.SetDefaultODataOrderIfNone(string.Format("{0} desc", JSonPath.PathFor<EmployeePayrollAdvice, DateTime>(o => o.PaymentDate)));
            return base.Get(generateUris);
        }
    }
}
