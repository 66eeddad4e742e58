using System;
using System.Net;
using System.Runtime.Serialization;
using System.Net.Http;
using System.Threading.Tasks;
using System.Web.Http;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.AspNet;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;
using VALNEVIK.AccountRight.API.Version2.Controllers.QueryEntity;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    /// An OData controller for dealing with StatementActivity
    /// This API is available in all file types. This API is available in:
    /// * All editions of VALNEVIK AccountRight desktop software.
    /// * Via Sales > StatementActivityChevron tab > PrintStatementActivity screen
    /// * As OData only
    /// </summary>
    [Serializable]
    [AuthoriseResource("StatementActivity")]
    public class StatementActivityController : DocumentOnlyController<StatementActivity>
    {
        /// <summary>
        /// One lock per controller type, shared by every request because it is static. It
        /// serialises the XPS to PDF conversion below, so only one statement activity conversion
        /// runs at a time in the process.
        /// </summary>
        private static object _lockObject = new object();

        /// <summary>
        /// Deserialisation constructor for the Serializable attribute; it forwards to the base and
        /// adds no state.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected StatementActivityController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Constructor for the StatementActivityController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public StatementActivityController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {

        }

        /// <summary>
        /// Gets the PDF document representing the Statement Activity identified by the argument
        /// 
        /// This functionality can also be accessed by specifying PDF in the Accept header.
        /// </summary>
        /// <param name="id">The id of the document required</param>
        /// <param name="query"> The StatementActivityQuery provides extra query parameters </param>
        /// <returns>The document - A pdf document representing the <see cref="StatementActivity"/></returns>
        [NonAction]
        [HttpGetDocument]
        public Task<byte[]> GetDocument(string id, [FromUri] StatementActivityQuery query)
        {
            // Authorisation and identifier checks run before query validation and before any work
            // is queued, so a rejected request fails synchronously and never starts a background
            // task.
            Authorise("GET");
            ValidateIdentifier(id);

            // Query validation happens on the request thread so a bad query throws an HTTP 400
            // directly instead of surfacing as a faulted task.
            ValidateQueryParameters(query);

            return Task.Factory.StartNew(() =>
            {
                // Fetching the XPS bytes stays outside the lock, so fetches for several requests
                // can overlap and only the conversion step is serialised.
                var xpsBytes = MutableProxy.GetDocument(id, Request.RequestUri);

                lock (_lockObject)
                {
                    // Conversion runs under the static lock, so concurrent requests queue here one
                    // by one; a slow conversion delays every other statement activity PDF waiting
                    // on it.
                    return PdfConverter.ConvertXpsToPdf(xpsBytes);
                }
            });
        }

        private void ValidateQueryParameters(StatementActivityQuery query)
        {
            // A valid query returns at once; every other case falls through to build a 400
            // response.
            if (query.IsValid())
            {
                return;
            }

            var response = new HttpResponseMessage(HttpStatusCode.BadRequest)
            {
                Content = new StringContent("Invalid query parameters")
            };

            // The custom header marks the response as an API-raised error so clients can tell it
            // from other 400 responses.
            response.Headers.Add("x-valnevik-webapiexception", "V1.0");

            throw new HttpResponseException(response);
        }
    }
}
