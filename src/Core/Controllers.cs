/*
 * Gives resource controllers their request pipeline: an action authorises the caller against the
 * class's AuthoriseResource attribute, checks the id, then hands the request URI, body and content
 * type to a proxy. CreateProxy builds that proxy by reflection on first use, and the controller
 * instance keeps it. The generic bases add GET of a list and of one item, POST, PUT and DELETE,
 * PDF documents, a single resource per company file, and POST-only operations. Refusals and bad
 * input are thrown as SecurityException, ValidationException or ResourceNotFoundException, which
 * ApiExceptionHandler answers with 401/403, 400 and 404.
 */
using System;
using System.IdentityModel.Services;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Runtime.Serialization;
using System.Security;
using System.Threading.Tasks;
using System.Web.Http;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALNEVIK.AccountRight.API.Core.AspNet;
using VALNEVIK.AccountRight.API.Core.Base;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Domain.Exceptions;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Diagnostics;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;

namespace VALNEVIK.AccountRight.API.Core.Controllers.Version2
{
    /// <summary>What every resource controller has: its services, authorisation and responses.</summary>
    public abstract class ApiControllerBase : ApiController
    {
        protected const string JsonMediaType = "application/json";
        protected const string PdfMediaType = "application/pdf";

        protected ApiControllerBase(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
        {
            this.ApiConfiguration = configuration;
            this.ApiRequestContext = requestContext;
            this.HuxleyDomainManager = huxleyDomainManager;
            this.RequestLogWriter = requestLogWriter;
        }

        /// <summary>For testing: a controller without services.</summary>
        protected ApiControllerBase(SerializationInfo info, StreamingContext context)
        {
        }

        protected IApiConfiguration ApiConfiguration { get; }

        protected IApiRequestContext ApiRequestContext { get; }

        protected IHuxleyDomainManager HuxleyDomainManager { get; }

        protected IApiRequestLogWriter RequestLogWriter { get; }

        /// <summary>
        /// The default page size and the cap handed to ApplyPaging for list requests. They are
        /// virtual so a controller can set its own in place of the configuration's.
        /// </summary>
        protected virtual int DefaultPageSize => this.ApiConfiguration.DefaultPageSize;

        protected virtual int MaxPageSize => this.ApiConfiguration.MaxPageSize;

        /// <summary>
        /// Checks the caller against the policies of the class's resource for the verb (the request's
        /// own by default); a class without a resource is open to any signed-in caller.
        /// </summary>
        protected virtual void Authorise(string verb = null)
        {
            // Read from the runtime type, so the concrete controller's attribute, or one inherited
            // from a base class, decides the resource.
            var attribute = this.GetType().GetCustomAttribute<AuthoriseResourceAttribute>();
            if (attribute != null)
            {
                // Throws SecurityException when the configured claims authorisation manager
                // refuses the resource and verb. Every action here passes its verb explicitly, so
                // Authorise("POST") checks (resource, "POST") whatever the request method is.
                ClaimsPrincipalPermission.CheckAccess(attribute.Resource, verb ?? this.Request.Method.Method);
            }
            else if (this.User == null || !this.User.Identity.IsAuthenticated)
            {
                throw new SecurityException("Nobody is signed in");
            }
        }

        /// <summary>
        /// Always JSON, so GetMediaType(RequestedEntityFormat()) always yields application/json.
        /// </summary>
        protected string RequestedEntityFormat()
        {
            return JsonMediaType;
        }

        protected string GetMediaType(string format)
        {
            return format ?? JsonMediaType;
        }

        protected string GetContentType()
        {
            // The body's media type without parameters; for example, "application/json;
            // charset=utf-8" gives "application/json". A request with no content or no
            // Content-Type header counts as JSON.
            return this.Request.Content?.Headers.ContentType?.MediaType ?? JsonMediaType;
        }

        protected HttpResponseMessage CreateResponseMessage(object response, string mediaType, bool returnBody = true)
        {
            // With returnBody false the answer is an empty 200 whatever the proxy returned;
            // callers such as Post still change the status afterwards.
            return returnBody ? this.Request.CreateResponse(HttpStatusCode.OK, response, mediaType) : this.Request.CreateResponse(HttpStatusCode.OK);
        }

        protected HttpResponseMessage CreatePdfResponseMessage(byte[] pdf)
        {
            var response = new HttpResponseMessage(HttpStatusCode.OK) { Content = new ByteArrayContent(pdf) };
            response.Content.Headers.ContentType = new MediaTypeHeaderValue(PdfMediaType);
            return response;
        }

        /// <summary>Refuses (400) an identifier that is not a UID.</summary>
        protected static void ValidateIdentifier(string id)
        {
            Guid parsed;
            // Guid.TryParse accepts the usual GUID formats, with or without hyphens or braces.
            // Null, empty or "abc" fail; for "abc" the 400 says 'abc' is not a valid identifier.
            if (!Guid.TryParse(id, out parsed))
            {
                throw new ValidationException(new[]
                {
                    new ValidationResult(ValidationErrorCodes.GlobalIdentifiersParseSuccess, string.Empty, Severity.CRITICAL, string.Format("'{0}' is not a valid identifier", id))
                });
            }
        }

        /// <summary>Builds the proxy with the request context, its company file and the repository its constructor asks for.</summary>
        protected TProxy CreateProxy<TProxy>()
            where TProxy : ControllerProxyBase
        {
            // Single() requires exactly one public constructor on the proxy type, taking (request
            // context, company file factory, repository) in that order. The type of the third
            // parameter is what the domain manager is asked for.
            var constructor = typeof(TProxy).GetConstructors().Single();
            var repository = this.HuxleyDomainManager.GetRepository(constructor.GetParameters()[2].ParameterType);
            // The company file is looked up each time the proxy calls this factory, not now. A
            // null lookup becomes ResourceNotFoundException(CompanyFileInstance), which is
            // answered with 404.
            Func<IApiCompanyFile> companyFile = () => this.HuxleyDomainManager.GetCompanyFile(this.ApiRequestContext)
                ?? throw new ResourceNotFoundException(ResourceNotFoundErrorCode.CompanyFileInstance);
            var proxy = (TProxy)constructor.Invoke(new object[] { this.ApiRequestContext, companyFile, repository });
            // Set after construction, so the proxy builds its links with this controller's
            // UrlHelper.
            proxy.UrlHelper = this.Url;
            return proxy;
        }

        protected string ProfilingLabel(string method, params object[] arguments)
        {
            // For example, ProfilingLabel("Get", "Item", "42") in a class named FooController
            // gives "FooController::Get(Item, 42)".
            return string.Format("{0}::{1}({2})", this.GetType().Name, method, string.Join(", ", arguments));
        }
    }

    /// <summary>GET of a resource type: the list and one by id.</summary>
    public abstract class ReadableBaseController<T, TProxy> : ApiControllerBase
        where T : ResourceBase
        where TProxy : ReadableControllerProxy<T>
    {
        /// <summary>
        /// Built once per controller instance, through the Proxy property.
        /// </summary>
        private TProxy proxy;

        protected ReadableBaseController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        protected ReadableBaseController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Built only when an action first uses it, so the repository lookup and the constructor
        /// run after authorisation.
        /// </summary>
        protected TProxy Proxy => this.proxy ?? (this.proxy = this.CreateProxy<TProxy>());

        /// <summary>The list, ordered by $orderby and paged by $skip and $top; wrapped when the caller asked for a page.</summary>
        [HttpGet]
        public virtual Task<HttpResponseMessage> Get([FromUri] bool generateUris = true)
        {
            // Authorisation and the format are settled before the task starts, so a refusal is
            // thrown by the action itself rather than from inside the task.
            this.Authorise("GET");
            var requestedFormat = this.RequestedEntityFormat();
            // The proxy call runs as a task, and StopwatchProfiling times the whole proxy call and
            // response build.
            return Task.Factory.StartNew(() =>
            {
                using (new StopwatchProfiling(this.RequestLogWriter, this.ProfilingLabel("Get", typeof(T).Name)))
                {
                    // Taken before ApplyPaging receives the default and maximum page sizes; it
                    // decides whether GetRange wraps the items.
                    var returnWrappedResources = this.Request.IsPagedRequest();
                    this.Request.ApplyPaging(this.DefaultPageSize, this.MaxPageSize);
                    // The proxy reads query options such as $orderby, $skip and $top from the full
                    // request URI.
                    var response = this.Proxy.GetRange(this.Request.RequestUri, returnWrappedResources, generateUris, requestedFormat);
                    return this.CreateResponseMessage(response, this.GetMediaType(requestedFormat));
                }
            });
        }

        [HttpGet]
        public virtual Task<HttpResponseMessage> Get([FromUri] string id, [FromUri] bool generateUris = true)
        {
            this.Authorise("GET");
            // A bad id is refused before any task or proxy is created.
            ValidateIdentifier(id);
            var requestedFormat = this.RequestedEntityFormat();
            return Task.Factory.StartNew(() =>
            {
                using (new StopwatchProfiling(this.RequestLogWriter, this.ProfilingLabel("Get", typeof(T).Name, id)))
                {
                    var response = this.Proxy.Get(this.Request.RequestUri, id, generateUris, requestedFormat);
                    return this.CreateResponseMessage(response, this.GetMediaType(requestedFormat));
                }
            });
        }
    }

    /// <summary>GET of a resource type through the plain proxy.</summary>
    public abstract class ReadableBaseController<T> : ReadableBaseController<T, ReadableControllerProxy<T>>
        where T : ResourceBase
    {
        protected ReadableBaseController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        protected ReadableBaseController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>GET, POST, PUT and DELETE of a resource type.</summary>
    public abstract class MutableBaseController<T, TProxy> : ReadableBaseController<T, TProxy>
        where T : ResourceBase
        where TProxy : MutableControllerProxy<T>
    {
        protected MutableBaseController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        protected MutableBaseController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Creates a resource: 201 with its Location.</summary>
        [HttpPost]
        public virtual async Task<HttpResponseMessage> Post([FromUri] bool warningsAsErrors = false, [FromUri] bool returnBody = false, [FromUri] bool generateUris = true)
        {
            this.Authorise("POST");
            var requestBody = await this.Request.Content.ReadAsStringAsync();
            var contentType = this.GetContentType();
            Uri location;
            var context = new OperationContext { WarningsAsErrors = warningsAsErrors, HttpMethod = HttpMethod.Post.Method };
            // The proxy parses the body as contentType and reports the new resource's URI through
            // location.
            var response = this.Proxy.Post(this.Request.RequestUri, requestBody, generateUris, contentType, context, out location);
            // The answer uses the request's content type; returnBody=false, the default, leaves
            // only the status and Location.
            var responseMessage = this.CreateResponseMessage(response, this.GetMediaType(contentType), returnBody);
            // Changed after CreateResponseMessage, which always answers 200.
            responseMessage.StatusCode = HttpStatusCode.Created;
            responseMessage.Headers.Location = location;
            return responseMessage;
        }

        /// <summary>Writes the resource of the id.</summary>
        [HttpPut]
        public virtual async Task<HttpResponseMessage> Put([FromUri] string id, [FromUri] bool warningsAsErrors = false, [FromUri] bool returnBody = false, [FromUri] bool generateUris = true)
        {
            this.Authorise("PUT");
            // The id is only checked here; the proxy receives the full request URI, not the id.
            ValidateIdentifier(id);
            var requestBody = await this.Request.Content.ReadAsStringAsync();
            var contentType = this.GetContentType();
            Uri location;
            var context = new OperationContext { WarningsAsErrors = warningsAsErrors, HttpMethod = HttpMethod.Put.Method };
            var response = this.Proxy.Put(this.Request.RequestUri, requestBody, generateUris, contentType, context, out location);
            var responseMessage = this.CreateResponseMessage(response, this.GetMediaType(contentType), returnBody);
            // Unlike Post, the status stays 200.
            responseMessage.Headers.Location = location;
            return responseMessage;
        }

        [HttpDelete]
        public virtual HttpResponseMessage Delete([FromUri] string id)
        {
            this.Authorise("DELETE");
            ValidateIdentifier(id);
            // Deletes synchronously and answers 200 without a body.
            this.Proxy.Delete(this.Request.RequestUri, id);
            return this.Request.CreateResponse(HttpStatusCode.OK);
        }
    }

    /// <summary>GET, POST, PUT and DELETE of a resource type through the plain proxy.</summary>
    public abstract class MutableBaseController<T> : MutableBaseController<T, MutableControllerProxy<T>>
        where T : ResourceBase
    {
        protected MutableBaseController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        protected MutableBaseController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>A mutable resource type whose resources are also documents: GET one as application/pdf answers the PDF.</summary>
    public abstract class DocumentMutableBaseController<T, TProxy> : MutableBaseController<T, TProxy>
        where T : ResourceBase
        where TProxy : DocumentMutableControllerProxy<T>
    {
        protected DocumentMutableBaseController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter = null)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
            // Optional: without a converter, every GET of one resource answers the JSON resource.
            this.PdfConverter = pdfConverter;
        }

        protected DocumentMutableBaseController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>Null when the controller offers no PDF.</summary>
        protected IPdfConverter PdfConverter { get; }

        [HttpGet]
        public override Task<HttpResponseMessage> Get([FromUri] string id, [FromUri] bool generateUris = true)
        {
            if (this.PdfConverter == null || !this.Request.Headers.Accept.Any(a => a.MediaType == PdfMediaType))
            {
                return base.Get(id, generateUris);
            }

            // base.Get is skipped on this path, so its authorisation and id check are repeated
            // here.
            this.Authorise("GET");
            ValidateIdentifier(id);
            // This path has no profiling and ignores generateUris; the converter turns the proxy's
            // document for the id into the PDF bytes.
            return Task.Factory.StartNew(() => this.CreatePdfResponseMessage(this.PdfConverter.ConvertXpsToPdf(this.Proxy.GetDocument(id, this.Request.RequestUri))));
        }
    }

    /// <summary>A mutable document type through the plain document proxy.</summary>
    public abstract class DocumentMutableBaseController<T> : DocumentMutableBaseController<T, DocumentMutableControllerProxy<T>>
        where T : ResourceBase
    {
        protected DocumentMutableBaseController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter = null)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }

        protected DocumentMutableBaseController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// A document type: GET one answers the PDF, served by the class's [HttpGetDocument] method
    /// where it has one (its query object bound from the query string).
    /// </summary>
    public abstract class DocumentOnlyController<T> : ReadableBaseController<T, DocumentMutableControllerProxy<T>>
        where T : ResourceBase
    {
        /// <summary>
        /// The converter has no default here, because Get calls it whenever the class has no
        /// [HttpGetDocument] method.
        /// </summary>
        protected DocumentOnlyController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
            this.PdfConverter = pdfConverter;
        }

        protected DocumentOnlyController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        protected IPdfConverter PdfConverter { get; }

        /// <summary>
        /// The same cached Proxy, typed as the document proxy.
        /// </summary>
        protected DocumentMutableControllerProxy<T> MutableProxy => this.Proxy;

        [HttpGet]
        public override async Task<HttpResponseMessage> Get([FromUri] string id, [FromUri] bool generateUris = true)
        {
            // Searches the public methods of the runtime type, inherited ones included. With
            // several marked methods, which one comes first is not fixed, since GetMethods has no
            // set order.
            var documentMethod = this.GetType().GetMethods().FirstOrDefault(m => m.IsDefined(typeof(HttpGetDocumentAttribute)));
            if (documentMethod == null)
            {
                this.Authorise("GET");
                ValidateIdentifier(id);
                return this.CreatePdfResponseMessage(this.PdfConverter.ConvertXpsToPdf(this.MutableProxy.GetDocument(id, this.Request.RequestUri)));
            }

            // The document method must take (string id, query) and return Task<byte[]>; its second
            // parameter's type is what the query string is bound to. On this path Get neither
            // authorises nor checks the id itself: both are up to the document method.
            var query = this.BindQuery(documentMethod.GetParameters()[1].ParameterType);
            try
            {
                // Invoke wraps an exception thrown before the method returns its task in
                // TargetInvocationException; an exception from the awaited task arrives as it is.
                return this.CreatePdfResponseMessage(await (Task<byte[]>)documentMethod.Invoke(this, new[] { id, query }));
            }
            catch (TargetInvocationException exception)
            {
                // Rethrows the inner exception with its own stack, so ApiExceptionHandler sees,
                // for example, the ValidationException rather than the wrapper. The bare throw
                // that follows only meets C#'s rule that every path ends in a return or a throw.
                ExceptionDispatchInfo.Capture(exception.InnerException).Throw();
                throw;
            }
        }

        /// <summary>The query object of the query string's values; a value that does not convert leaves the object empty.</summary>
        private object BindQuery(Type queryType)
        {
            // Each query key becomes one string property, and a repeated key keeps its last value:
            // ?from=1&from=2 gives from "2". Json.NET then converts the strings to the property
            // types, matching names without regard to case.
            var values = new JObject(this.Request.RequestUri.QueryPairs().GroupBy(p => p.Key).Select(g => new JProperty(g.Key, g.Last().Value)));
            try
            {
                return values.ToObject(queryType);
            }
            catch (JsonException)
            {
                // Needs a parameterless constructor. One value that fails to convert discards the
                // rest: ?from=abc for a numeric property also drops a valid ?to=5.
                return Activator.CreateInstance(queryType);
            }
        }
    }

    /// <summary>GET of the single resource of a company file; without an id, DefaultId() names it.</summary>
    public abstract class ReadOnlyControllerBase<T, TProxy> : ApiControllerBase
        where T : ResourceBase
        where TProxy : ReadableControllerProxy<T>
    {
        private TProxy proxy;

        protected ReadOnlyControllerBase(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Built on first use and kept for this controller instance.
        /// </summary>
        protected TProxy Proxy => this.proxy ?? (this.proxy = this.CreateProxy<TProxy>());

        [HttpGet]
        public virtual Task<HttpResponseMessage> Get([FromUri] string id = null, [FromUri] bool generateUris = true)
        {
            this.Authorise("GET");
            var requestedFormat = this.RequestedEntityFormat();
            // An absent id means the company file's own resource; unlike in
            // ReadableBaseController, the id is not checked as a UID here.
            var resourceId = id ?? this.DefaultId();
            return Task.Factory.StartNew(() =>
            {
                using (new StopwatchProfiling(this.RequestLogWriter, this.ProfilingLabel("Get", typeof(T).Name, resourceId)))
                {
                    var response = this.Proxy.Get(this.Request.RequestUri, resourceId, generateUris, requestedFormat);
                    return this.CreateResponseMessage(response, this.GetMediaType(requestedFormat));
                }
            });
        }

        /// <summary>The id of the resource when the request names none: the company file's.</summary>
        protected virtual string DefaultId()
        {
            // The connection's company file id, as text.
            return this.ApiRequestContext.ConnectionContext.CompanyFileId.ToString();
        }
    }

    /// <summary>GET of the single resource of a company file through the plain proxy.</summary>
    public abstract class ReadOnlyControllerBase<T> : ReadOnlyControllerBase<T, ReadOnlyControllerProxy<T>>
        where T : ResourceBase
    {
        protected ReadOnlyControllerBase(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }

    /// <summary>An operation: POST a request, answer its response.</summary>
    public abstract class OperationController<TRequest, TResponse, TProxy> : ApiControllerBase
        where TResponse : class
        where TProxy : OperationControllerProxy<TRequest, TResponse>
    {
        private TProxy proxy;

        protected OperationController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        protected TProxy Proxy => this.proxy ?? (this.proxy = this.CreateProxy<TProxy>());

        [HttpPost]
        public virtual async Task<HttpResponseMessage> Post([FromUri] bool generateUris = true)
        {
            this.Authorise("POST");
            var requestBody = await this.Request.Content.ReadAsStringAsync();
            var contentType = this.GetContentType();
            Uri location;
            var context = new OperationContext { HttpMethod = HttpMethod.Post.Method };
            // The request goes through the proxy's Put, with POST as the operation's method;
            // WarningsAsErrors is left unset.
            var response = this.Proxy.Put(this.Request.RequestUri, requestBody, generateUris, contentType, context, out location);
            // Always 200, with the body in the request's content type; the location the proxy
            // reports is not used.
            return this.CreateResponseMessage(response, this.GetMediaType(contentType));
        }
    }

    /// <summary>An operation through the plain operation proxy.</summary>
    public abstract class OperationController<TRequest, TResponse> : OperationController<TRequest, TResponse, OperationControllerProxy<TRequest, TResponse>>
        where TResponse : class
    {
        protected OperationController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
