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
    /// An OData controller for dealing with StatementInvoice
    /// This API is available in all file types. This API is available in:
    /// * All editions of VALNEVIK AccountRight desktop software.
    /// * Via Sales -> print sales -> statement
    /// * As OData only
    /// </summary>
    [Serializable]
    [AuthoriseResource("StatementInvoice")]
    public class StatementInvoiceController : DocumentOnlyController<StatementInvoice>
    {
        /// <summary>
        /// Static lock shared by all requests to this controller; it makes statement invoice PDF
        /// conversions run one at a time. It is separate from the statement activity lock, so the
        /// two kinds can still convert at the same time.
        /// </summary>
        private static object _lockObject = new object();

        /// <summary>
        /// Deserialisation constructor required by Serializable; forwards to the base unchanged.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected StatementInvoiceController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Constructor for the StatementInvoiceController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public StatementInvoiceController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {

        }

        /// <summary>
        /// Gets the PDF document representing the Statement Invoice identified by the argument
        /// 
        /// This functionality can also be accessed by specifying PDF in the Accept header.
        /// </summary>
        /// <param name="id">The id of the document required</param>
        /// <param name="query"> The StatementInvoiceQuery provides extra query parameters </param>
        /// <returns>The document - A pdf document representing the <see cref="StatementInvoice"/></returns>
        [NonAction]
        [HttpGetDocument]
        public Task<byte[]> GetDocument(string id, [FromUri] StatementInvoiceQuery query)
        {
            // Authorisation and identifier checks come first, so unauthorised or malformed
            // requests fail before any document work is queued.
            Authorise("GET");
            ValidateIdentifier(id);

            // Query validation runs synchronously so an invalid query gives a 400 response rather
            // than a faulted task.
            ValidateQueryParameters(query);

            return Task.Factory.StartNew(() =>
            {
                // The XPS fetch runs outside the lock so several fetches can overlap; only the
                // conversion below is serialised.
                var xpsBytes = MutableProxy.GetDocument(id, Request.RequestUri);

                lock (_lockObject)
                {
                    // Conversion is held under the static lock, so one statement invoice converts
                    // at a time and later requests wait here.
                    return PdfConverter.ConvertXpsToPdf(xpsBytes);
                }
            });
        }

        private void ValidateQueryParameters(StatementInvoiceQuery query)
        {
            // A valid query returns without side effects; anything else becomes a 400 response.
            if (query.IsValid())
            {
                return;
            }

            var response = new HttpResponseMessage(HttpStatusCode.BadRequest)
            {
                Content = new StringContent("Invalid query parameters")
            };

            // Custom header tags this 400 response as raised by the API, so clients can tell it
            // apart from other errors.
            response.Headers.Add("x-valnevik-webapiexception", "V1.0");

            throw new HttpResponseException(response);
        }
    }
}
