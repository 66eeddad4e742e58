namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using System.Web.Http;
    using System.Web.Http.OData.Query;

    using VALNEVIK.AccountRight.API.Core.Base;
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

    /// <summary>
    /// The account budget controller.
    /// </summary>
    /// <remarks>
    /// Uses the Balance table in the repository with season = 4
    /// </remarks>
    [AuthoriseResource("GeneralLedgerAccountBudget")]
    [Serializable]
    public class AccountBudgetController : OperationController<AccountBudget, AccountBudget, AccountBudgetControllerProxy>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="AccountBudgetController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param>
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        public AccountBudgetController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Gets the specified entity.
        /// </summary>
        /// <param name="id">The identifier..</param>
        /// <param name="generateUris">if set to <c>true</c> [generate uris].</param>
        /// <returns>The requested entity.</returns>
        /// <remarks>
        /// 200 "OK"
        /// 400 "Invalid identifier"
        /// 401 "Unauthorised"
        /// 403 "Forbidden"
        /// 404 "Not found"
        /// 405 "Method not allowed"
        /// 503 "Temporarily Unable to Process Request"
        /// </remarks>
        [HttpGet]
        public Task<HttpResponseMessage> Get([FromUri]string id, [FromUri]bool generateUris = true)
        {
            // Authorisation and identifier validation run synchronously before the task starts, so
            // their exceptions surface on the request thread rather than inside the returned task.
            this.Authorise("GET");
            ValidateIdentifier(id);

            // The format is read on the request thread and captured by the lambda, so the
            // background task does not need to inspect request headers itself.
            var requestedFormat = this.RequestedEntityFormat();

            return Task.Factory.StartNew(() =>
            {
                // The profiling scope wraps both the proxy call and response creation, so the
                // logged time includes serialisation; the id and raw query string are part of the
                // log key.
                using (new StopwatchProfiling(this.RequestLogWriter, string.Format("AccountBudgetController::Get({0}, {1}, {2})", typeof(AccountBudget).Name, id, this.Request.RequestUri.Query)))
                {
                    var response = this.Proxy.Get(this.Request.RequestUri, id, generateUris, requestedFormat);

                    return CreateResponseMessage(response, GetMediaType(requestedFormat));
                }
            });
        }

        /// <summary>
        /// Gets the specified entity.
        /// </summary>
        /// <param name="options">The options..</param>
        /// <param name="generateUris">if set to <c>true</c> [generate uris].</param>
        /// <returns>The requested entity.</returns>
        /// <remarks>
        /// 200 "OK"
        /// 400 "Bad Request"
        /// 401 "Unauthorised"
        /// 403 "Forbidden"
        /// 503 "Temporarily Unable to Process Request"
        /// </remarks>
        [HttpGet]
        public virtual Task<HttpResponseMessage> Get(ODataQueryOptions<AccountBudget> options, [FromUri]bool generateUris = true)
        {
            this.Authorise("GET");

            var requestedFormat = this.RequestedEntityFormat();

            return Task.Factory.StartNew(() =>
            {
                using (new StopwatchProfiling(this.RequestLogWriter, string.Format("AccountBudgetController::Get({0})", typeof(AccountBudget).Name)))
                {
                    // Whether to wrap results must be decided before ApplyPaging runs, because
                    // ApplyPaging alters the request and would make every request look paged
                    // afterwards.
                    var returnWrappedResources = this.Request.IsPagedRequest();
                    // Paging is applied to the request URI in place, and GetRange then reads that
                    // adjusted URI; reversing these two lines would fetch an unpaged range.
                    this.Request.ApplyPaging(this.DefaultPageSize, this.MaxPageSize);
                    var response = Proxy.GetRange(this.Request.RequestUri, returnWrappedResources, generateUris, requestedFormat);

                    return CreateResponseMessage(response, GetMediaType(requestedFormat));
                }
            });
        }

        /// <summary>
        /// Write updates to an existing entity
        /// </summary>
        /// <param name="id">ID of entity being updated</param>
        /// <param name="generateUris">Generate URIs for linked resources</param>
        /// <param name="warningsAsErrors">Treat warnings as errors and aborts the request</param>
        /// <param name="returnBody">Return the message body of the response</param>
        /// <returns>
        /// Response message
        /// </returns>
        /// <remarks>
        /// 200 "OK"
        /// 202 "Accepted"
        /// 400 "Bad Request" | "Invalid identifier"
        /// 401 "Unauthorised"
        /// 403 "Forbidden"
        /// 404 "Not found"
        /// 405 "Method not allowed"
        /// 412 "Business validation errors" | "One or more business rule violations encountered"
        /// 503 "Temporarily Unable to Process Request"
        /// </remarks>
        [HttpPut]
        public virtual async Task<HttpResponseMessage> Put([FromUri]string id, [FromUri]bool generateUris = true, [FromUri]bool warningsAsErrors = false, [FromUri]bool returnBody = false)
        {
            this.Authorise("PUT");
            ValidateIdentifier(id);

            // The body is read as a raw string and parsed by the proxy according to the content
            // type, not bound by Web API model binding.
            var requestBody = await this.Request.Content.ReadAsStringAsync();

            var contentType = this.GetContentType();

            Uri location;
            // WarningsAsErrors lets business-rule warnings abort the update with 412 instead of
            // being returned alongside a successful response.
            var context = new OperationContext { WarningsAsErrors = warningsAsErrors, HttpMethod = "PUT" };
            // The proxy sets the location through the out parameter; it is copied onto the
            // response header afterwards, so a null value leaves Location unset.
            var response = this.Proxy.Put(this.Request.RequestUri, requestBody, generateUris, contentType, context, out location);

            // With returnBody false the response carries no message body, only status and headers.
            var responseMessage = CreateResponseMessage(response, GetMediaType(contentType), returnBody: returnBody);
            responseMessage.Headers.Location = location;

            return responseMessage;
        }

        /// <summary>
        /// Validates the identifier
        /// </summary>
        /// <param name="id">The entity identifier.</param>
        /// <exception cref="ValidationException">400 Bad Request</exception>
        protected static void ValidateIdentifier(string id)
        {
            int year;
            // Anything that is not an Int32 ends as a 400 before any repository access.
            if (!int.TryParse(id, out year))
            {
                throw new ValidationException(new[]
                {
                    new ValidationResult(ValidationErrorCodes.GlobalIdentifiersParseSuccess, string.Empty, Severity.CRITICAL, string.Format("'{0}' is not a valid identifier", id))
                });
            }

            // The identifier here is a year: it must lie in 1900..2100 inclusive, so "1899" and
            // "2101" fail while "2024" passes. Both failures raise the same message and code, so
            // callers cannot tell a non-number from an out-of-range year.
            if (year < 1900 || year > 2100)
            {
                throw new ValidationException(new[]
                {
                    new ValidationResult(ValidationErrorCodes.GlobalIdentifiersParseSuccess, string.Empty, Severity.CRITICAL, string.Format("'{0}' is not a valid identifier", id))
                });
            }
        }
    }
}
