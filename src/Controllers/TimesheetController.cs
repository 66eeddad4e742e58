/*
 * Handles timesheet reads and updates by delegating to TimesheetControllerProxy through
 * OperationController<Timesheet, Timesheet, TimesheetControllerProxy>. Both Get actions authorise
 * and capture the requested entity format on the calling thread. Each then runs its proxy call in
 * a Task.Factory.StartNew task, inside a StopwatchProfiling scope that is given the request log
 * writer. Put authorises for PUT, awaits the body and sends it to the proxy with an
 * OperationContext.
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
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Diagnostics;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("PayrollTimesheet")]
    public class TimesheetController : OperationController<Timesheet, Timesheet, TimesheetControllerProxy>
    {
        public TimesheetController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }

        /// <summary>
        /// Single-timesheet read. The format captured before the task starts is used both for the
        /// proxy call and for the response media type, so the two always agree.
        /// </summary>
        [HttpGet]
        public Task<HttpResponseMessage> Get([FromUri] string id, [FromUri] bool generateUris = true)
        {
            Authorise();
            var requestedFormat = RequestedEntityFormat();
            return Task.Factory.StartNew(() =>
            {
                // The using scope covers both the proxy call and building the response. The label
                // records the type name, the id and the raw query string.
                using (new StopwatchProfiling(RequestLogWriter, string.Format("TimesheetController::Get({0}, {1}, {2})", typeof(Timesheet).Name, id, Request.RequestUri.Query)))
                {
                    var timesheet = Proxy.Get(Request.RequestUri, id, generateUris, requestedFormat);

                    return CreateResponseMessage(timesheet, GetMediaType(requestedFormat));
                }
            });
        }

        [HttpGet]
        public virtual Task<HttpResponseMessage> Get(ODataQueryOptions<Timesheet> options, [FromUri] bool generateUris = true)
        {
            Authorise();
            var requestedFormat = RequestedEntityFormat();
            return Task.Factory.StartNew(() =>
            {
                using (new StopwatchProfiling(RequestLogWriter, string.Format("TimesheetController::Get({0})", typeof(Timesheet).Name)))
                {
                    // The paged flag is read before ApplyPaging, which receives DefaultPageSize
                    // and MaxPageSize. Both the flag and Request.RequestUri then go to GetRange.
                    var paged = Request.IsPagedRequest();
                    Request.ApplyPaging(DefaultPageSize, MaxPageSize);

                    var resourceRange = Proxy.GetRange(Request.RequestUri, paged, generateUris, requestedFormat);

                    return CreateResponseMessage(resourceRange, GetMediaType(requestedFormat));
                }
            });
        }

        /// <summary>
        /// Unlike the Get actions, Put works directly after awaiting the body rather than in a
        /// StartNew task, and it has no profiling scope.
        /// </summary>
        [HttpPut]
        public async virtual Task<HttpResponseMessage> Put([FromUri] string id, [FromUri] bool generateUris = true, [FromUri] bool warningsAsErrors = false, [FromUri] bool returnBody = false)
        {
            Authorise(HttpMethod.Put.Method);
            var payload = await Request.Content.ReadAsStringAsync();
            var contentType = GetContentType();

            Uri location;
            // warningsAsErrors and the PUT method name reach the proxy inside the
            // OperationContext. The proxy fills location, and the code copies it into the Location
            // header after the response is built.
            var putResult = Proxy.Put(Request.RequestUri, payload, generateUris, contentType, new OperationContext{ WarningsAsErrors = warningsAsErrors, HttpMethod = HttpMethod.Put.Method }, out location);
            var message = CreateResponseMessage(putResult, GetMediaType(contentType), returnBody: returnBody);

            message.Headers.Location = location;
            return message;
        }
    }
}
