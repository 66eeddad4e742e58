/*
 * Adapts repositories to HTTP requests. Each proxy keeps a request context and a factory for the
 * company file, passes a company file from that factory to its repository on every call, and turns
 * a missing resource into a 404 before linking what it answers. ControllerProxyBase holds the
 * shared steps: reading bodies with the request's JSON settings, and the $orderby, $skip and $top
 * paging that every list goes through. The readable proxy and its subclasses serve resource types
 * and link each entity and its nested resources from route attributes. The controller must set
 * UrlHelper before any call, because bodies, paging, route ids and links all read its request.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Web.Http;
using System.Web.Http.Routing;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using VALNEVIK.AccountRight.API.Core.Base;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Domain.Exceptions;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;

namespace VALNEVIK.AccountRight.API.Core.Controllers.Version2
{
    /// <summary>A page of resources, answered when the caller asked for one.</summary>
    public class PagedResult<T>
    {
        public IList<T> Items { get; set; }

        public Uri NextPageLink { get; set; }

        /// <summary>
        /// Number of entities before paging, not the size of Items: 25 entities read with $top=10
        /// give ten Items and a Count of 25.
        /// </summary>
        public int Count { get; set; }
    }

    /// <summary>What every proxy has: the request, its company file, and the links of this service.</summary>
    public abstract class ControllerProxyBase
    {
        protected ControllerProxyBase(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance)
        {
            this.RequestContext = requestContext;
            this.CreateCompanyFileInstance = createCompanyFileInstance;
        }

        /// <summary>
        /// Also serves as the hosting configuration that is handed to every link rewrite, together
        /// with DataCentreLocationCode.
        /// </summary>
        public IApiRequestContext RequestContext { get; }

        /// <summary>Set by the controller: builds links for its request.</summary>
        public UrlHelper UrlHelper { get; set; }

        /// <summary>
        /// The factory is kept instead of a company file, so it is invoked again for every
        /// repository call. A write followed by its read-back invokes it once per step.
        /// </summary>
        protected Func<IApiCompanyFile> CreateCompanyFileInstance { get; }

        protected string DataCentreLocationCode => this.RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);

        /// <summary>
        /// These are the JSON formatter settings of the request's configuration. Deserialize reads
        /// bodies with them and Order serializes entities with them, so $orderby paths use the same
        /// property names as the JSON the caller sees.
        /// </summary>
        protected JsonSerializerSettings SerializerSettings => this.UrlHelper.Request.GetConfiguration().Formatters.JsonFormatter.SerializerSettings;

        /// <summary>The id of the route.</summary>
        protected string RouteId => Convert.ToString(this.UrlHelper.Request.GetRouteData().Values["id"]);

        /// <summary>The value, or a ResourceNotFoundException (404) when there is none.</summary>
        protected static T Found<T>(T value)
            where T : class
        {
            // Repositories answer null for a missing id, so wrapping their result turns that null
            // into the 404 exception and passes any other value through unchanged.
            return value ?? throw new ResourceNotFoundException(ResourceNotFoundErrorCode.Resource);
        }

        protected T Deserialize<T>(string body)
        {
            return JsonConvert.DeserializeObject<T>(body, this.SerializerSettings);
        }

        /// <summary>Orders ($orderby) and pages ($skip, $top) the entities; wrapped, the page comes with its count and the link to the next.</summary>
        protected object Page<T>(IEnumerable<T> entities, Uri requestUri, bool returnWrappedResources, Action<T> link)
        {
            // Query pairs are grouped by key and the last value wins: "?$top=5&$top=10" reads as
            // $top=10.
            var query = this.UrlHelper.Request.RequestUri.QueryPairs().GroupBy(p => p.Key).ToDictionary(g => g.Key, g => g.Last().Value);
            // Ordering runs on the whole list before paging, so $skip and $top count positions in
            // the ordered list.
            var list = Order(entities, query.ContainsKey("$orderby") ? query["$orderby"] : null, JsonSerializer.Create(this.SerializerSettings)).ToList();
            int skip, top;
            // A missing or non-numeric $skip leaves skip at 0, because TryParse sets its out value
            // to 0 on failure.
            int.TryParse(query.ContainsKey("$skip") ? query["$skip"] : "0", out skip);
            // A missing or non-numeric $top means no limit: top becomes the full count, so the
            // page holds everything from skip onward.
            if (!query.ContainsKey("$top") || !int.TryParse(query["$top"], out top))
            {
                top = list.Count;
            }

            // For 25 entities with $skip=10 and $top=10, the page is the 11th to the 20th entity.
            var page = list.Skip(skip).Take(top).ToList();
            // Only the entities of the page are linked, not the whole list.
            page.ForEach(link);
            if (!returnWrappedResources)
            {
                return page;
            }

            Uri next = null;
            // A next link exists only while entities remain past this page. With skip 10 and top
            // 10 of 25 entities, 20 < 25 gives a next link with $skip=20. At skip 20 the sum 30 is
            // not below 25, so NextPageLink stays null.
            if (skip + top < list.Count)
            {
                // Every other pair, $top and $orderby included, is kept, so the next page has the
                // same size and order. Only $skip is replaced, and it moves to the end of the
                // query.
                var nextQuery = query.Where(p => p.Key != "$skip").Concat(new[] { new KeyValuePair<string, string>("$skip", (skip + top).ToString()) });
                // Keys and values are percent-escaped again and set as the query of the requestUri
                // argument, and the result is then rewritten for the request's data centre.
                next = new UriBuilder(requestUri) { Query = string.Join("&", nextQuery.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value))) }
                    .Uri.RewriteUri(this.RequestContext, this.DataCentreLocationCode);
            }

            return new PagedResult<T> { Items = page, NextPageLink = next, Count = list.Count };
        }

        /// <summary>
        /// Sorts by one or more comma-separated clauses, each a property path with an optional
        /// direction, such as "Contact/Name desc, Date".
        /// </summary>
        private static IEnumerable<T> Order<T>(IEnumerable<T> entities, string orderBy, JsonSerializer serializer)
        {
            // Without $orderby, the repository's order is kept and no entity is serialized.
            if (string.IsNullOrWhiteSpace(orderBy))
            {
                return entities;
            }

            // Each entity is serialized once and paired with its token, so keys are read from the
            // JSON form while the original objects are the ones answered.
            var rows = entities.Select(e => Tuple.Create(e, JToken.FromObject(e, serializer))).ToList();
            var comparer = Comparer<JToken>.Create(CompareValues);
            IOrderedEnumerable<Tuple<T, JToken>> ordered = null;
            // The first clause sets the primary order, and each later clause adds a ThenBy on top
            // of it, so earlier keys stay ahead.
            foreach (var clause in orderBy.Split(','))
            {
                // "Name desc" splits into "Name" and "desc"; repeated spaces give no empty parts.
                var parts = clause.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                // Slash paths become the dotted paths that SelectToken reads: "Contact/Name"
                // becomes "Contact.Name".
                var path = parts[0].Replace('/', '.');
                // Any second word other than desc, asc included, gives ascending order; words
                // after the second are ignored.
                var descending = parts.Length > 1 && parts[1].Equals("desc", StringComparison.OrdinalIgnoreCase);
                // SelectToken answers null when the path is absent, and CompareValues sorts that
                // null ahead of every value.
                Func<Tuple<T, JToken>, JToken> key = r => r.Item2.SelectToken(path);
                // LINQ sorting is stable, so entities whose keys tie keep the order of the
                // previous clause or of the repository.
                ordered = ordered == null
                    ? (descending ? rows.OrderByDescending(key, comparer) : rows.OrderBy(key, comparer))
                    : (descending ? ordered.ThenByDescending(key, comparer) : ordered.ThenBy(key, comparer));
            }

            return ordered.Select(r => r.Item1);
        }

        /// <summary>
        /// Tokens that are not plain values (an absent path, an object or an array) come first and
        /// tie with each other. An absent path against the value 5 gives 0 - 1 = -1.
        /// </summary>
        private static int CompareValues(JToken left, JToken right)
        {
            var leftValue = left as JValue;
            var rightValue = right as JValue;
            if (leftValue == null || rightValue == null)
            {
                return (leftValue == null ? 0 : 1) - (rightValue == null ? 0 : 1);
            }

            // Two plain values compare through JValue's own ordering. A JSON null present in the
            // entity is a JValue and takes this path, not the one above.
            return leftValue.CompareTo(rightValue);
        }
    }

    /// <summary>Reads a resource type through its repository and links what it answers.</summary>
    public class ReadableControllerProxy<T> : ControllerProxyBase
        where T : ResourceBase
    {
        public ReadableControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, T, string> repository)
            : base(requestContext, createCompanyFileInstance)
        {
            this.Repository = repository;
        }

        protected IReadableRepository<IApiCompanyFile, T, string> Repository { get; }

        public virtual object Get(Uri requestUri, string id, bool generateUris, string format)
        {
            // Found turns the repository's null for an unknown id into a 404 before any linking
            // happens.
            var entity = Found(this.Repository.Get(this.CreateCompanyFileInstance(), id));
            if (generateUris)
            {
                // Without generateUris, the entity keeps whatever Uri the repository gave it.
                this.UpdateUris(entity, this.UrlHelper.Request);
            }

            return entity;
        }

        public virtual object GetRange(Uri requestUri, bool returnWrappedResources, bool generateUris, string format)
        {
            // GetEntities filters before paging, so Count and the next link reflect only the
            // entities it kept.
            var entities = this.GetEntities(this.Repository.GetRange(this.CreateCompanyFileInstance()));
            return this.Page(entities, requestUri, returnWrappedResources, e =>
            {
                // The flag is checked for each entity inside the link action, so with the flag off
                // Page still runs but links nothing.
                if (generateUris)
                {
                    this.UpdateUris(e, this.UrlHelper.Request);
                }
            });
        }

        /// <summary>Filters the entities of a list.</summary>
        public virtual IEnumerable<T> GetEntities(IEnumerable<T> entities)
        {
            // Keeps every entity by default; an override can drop entities from lists. Get does
            // not pass through this method.
            return entities;
        }

        /// <summary>Sets the entity's own link from its contract's route, then the other links.</summary>
        protected void UpdateUris(T entity, HttpRequestMessage request)
        {
            // A type without the route attribute keeps its own Uri untouched, but its nested
            // resources are still linked below.
            var attribute = typeof(T).GetCustomAttribute<UriResourceRouteAttribute>();
            if (attribute != null)
            {
                // The route values come from GetRouteValues, which an override can change for
                // routes that need more segments.
                entity.Uri = new Uri(this.UrlHelper.RewriteUrlLink(this.RequestContext, attribute.RouteName, this.GetRouteValues(attribute, entity, request), this.DataCentreLocationCode));
            }

            // Nested links are set after the entity's own link, so an override of UpdateOtherUris
            // can still replace the entity's link, as ReadOnlyControllerProxy does.
            this.UpdateOtherUris(entity, request);
        }

        protected virtual object GetRouteValues(UriResourceRouteAttribute attribute, T entity, HttpRequestMessage request)
        {
            // The names RoutePrefix and id are the placeholders of the Resource template. The UID
            // is written in Guid's default hyphenated form.
            return new { RoutePrefix = attribute.Prefix, id = entity.UID.ToString() };
        }

        /// <summary>Links every nested object whose contract has a route and that has a UID.</summary>
        protected virtual void UpdateOtherUris(T entity, HttpRequestMessage request)
        {
            // Starts from the entity itself, but LinkNested links only the values of its
            // properties, so the entity's own Uri is left to UpdateUris.
            this.LinkNested(entity);
        }

        /// <summary>The link of a resource of the type's route, with a sub-route between the prefix and the id.</summary>
        protected Uri RewriteUrlLink(Type type, string uid, Func<string> subRoute)
        {
            // The type must carry the route attribute, since attribute.Prefix is read without a
            // null check; LinkNested checks for the attribute before calling.
            var attribute = type.GetCustomAttribute<UriResourceRouteAttribute>();
            // The value names Prefix, SubRoute and UID are the placeholders of the
            // ResourceSubRoute template.
            return new Uri(this.UrlHelper.RewriteUrlLink(this.RequestContext, RouteNames.ResourceSubRoute, new { attribute.Prefix, SubRoute = subRoute(), UID = uid }, this.DataCentreLocationCode));
        }

        /// <summary>The link of a named route from a controller, id and sub-route.</summary>
        protected Uri RewriteUrlLink(string routeName, string controller, string uid, string subRoute)
        {
            // The value names controller, uid and subRoute are exactly the placeholders of the
            // InvoiceSubRoute and SaleOrderSubRoute templates.
            return new Uri(this.UrlHelper.RewriteUrlLink(this.RequestContext, routeName, new { controller, uid, subRoute }, this.DataCentreLocationCode));
        }

        private void LinkNested(object parent)
        {
            // Indexers are skipped because GetValue on them would need index arguments.
            foreach (var property in parent.GetType().GetProperties().Where(p => p.GetIndexParameters().Length == 0))
            {
                var value = property.GetValue(parent);
                // A property holds either one extensible object or a sequence of them; any other
                // value, strings and numbers included, yields no children.
                var children = value is ExtensibleObject ? new[] { (ExtensibleObject)value } : value as IEnumerable<ExtensibleObject>;
                foreach (var child in (children ?? Enumerable.Empty<ExtensibleObject>()).Where(c => c != null))
                {
                    var resource = child as ResourceBase;
                    // Only a resource with a non-empty UID whose own type has the route attribute
                    // gets a link; one with Guid.Empty keeps its Uri.
                    if (resource != null && resource.UID != Guid.Empty && child.GetType().GetCustomAttribute<UriResourceRouteAttribute>() != null)
                    {
                        // The sub-route is empty here, so the link is built from the type's prefix
                        // and the UID alone.
                        resource.Uri = this.RewriteUrlLink(child.GetType(), resource.UID.ToString(), () => string.Empty);
                    }

                    // Every child is walked whether or not it was linked, so resources nested at
                    // any depth are reached.
                    this.LinkNested(child);
                }
            }
        }
    }

    /// <summary>Reads the single resource of a company file; its link is the request's own.</summary>
    public class ReadOnlyControllerProxy<T> : ReadableControllerProxy<T>
        where T : ResourceBase
    {
        public ReadOnlyControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, T, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(T entity, HttpRequestMessage request)
        {
            base.UpdateOtherUris(entity, request);
            // This runs after the base linking, so the request's own URI, rewritten for the data
            // centre, replaces any link set from the route attribute.
            entity.Uri = request.RequestUri.RewriteUri(this.RequestContext, this.DataCentreLocationCode);
        }
    }

    /// <summary>Reads and writes a resource type.</summary>
    public class MutableControllerProxy<T> : ReadableControllerProxy<T>
        where T : ResourceBase
    {
        /// <summary>
        /// Takes a readable repository, and writes cast it through WritableRepository. A repository
        /// that is not also mutable serves reads but throws InvalidCastException on writes.
        /// </summary>
        public MutableControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, T, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected IMutableRepository<IApiCompanyFile, T, string> WritableRepository => (IMutableRepository<IApiCompanyFile, T, string>)this.Repository;

        /// <summary>Creates the resource of the body; the location is its link.</summary>
        public virtual object Post(Uri requestUri, string requestBody, bool generateUris, string contentType, OperationContext context, out Uri location)
        {
            var entity = this.Deserialize<T>(requestBody);
            // Passing null clears the UID to Guid.Empty, so a UID sent in the body never reaches
            // Insert.
            this.MapEntity(entity, null);
            var id = this.WritableRepository.Insert(this.CreateCompanyFileInstance(), entity, context);
            // The stored resource is read back by its new id instead of answering the body as it
            // was sent.
            return this.Written(id, generateUris, out location);
        }

        /// <summary>Writes the body to the resource of the route's id; the location is its link.</summary>
        public virtual object Put(Uri requestUri, string requestBody, bool generateUris, string contentType, OperationContext context, out Uri location)
        {
            Guid id;
            // A route id that is not a Guid fails validation before the body is read.
            if (!Guid.TryParse(this.RouteId, out id))
            {
                throw new ValidationException(new[] { new ValidationResult(ValidationErrorCodes.GlobalIdentifiersParseSuccess, string.Empty, Severity.CRITICAL, string.Format("'{0}' is not a valid identifier", this.RouteId)) });
            }

            var entity = this.Deserialize<T>(requestBody);
            // The route's id overwrites any UID in the body, so the body cannot point the update
            // at another resource.
            this.MapEntity(entity, id);
            this.WritableRepository.Update(this.CreateCompanyFileInstance(), this.RouteId, entity, context);
            return this.Written(this.RouteId, generateUris, out location);
        }

        public virtual void Delete(Uri requestUri, string id)
        {
            // The repository answers false when nothing had that id, and that becomes a 404.
            if (!this.WritableRepository.Delete(this.CreateCompanyFileInstance(), id))
            {
                throw new ResourceNotFoundException(ResourceNotFoundErrorCode.Resource);
            }
        }

        /// <summary>Puts the id of the route onto the entity before it is written.</summary>
        protected virtual void MapEntity(T entity, Guid? id)
        {
            entity.UID = id.GetValueOrDefault();
        }

        private object Written(string id, bool generateUris, out Uri location)
        {
            // The resource is always read once with links, because location needs the entity's
            // link even when the caller asked for none.
            var entity = (T)this.Get(this.UrlHelper.Request.RequestUri, id, true, null);
            location = entity.Uri;
            // With generateUris off, the resource is read a second time without links. The body
            // then carries the repository's own Uri, while location still holds the built link.
            return generateUris ? entity : this.Get(this.UrlHelper.Request.RequestUri, id, false, null);
        }
    }

    /// <summary>Reads and writes a resource type whose resources are also documents.</summary>
    public class DocumentMutableControllerProxy<T> : MutableControllerProxy<T>
        where T : ResourceBase
    {
        public DocumentMutableControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IMutableRepository<IApiCompanyFile, T, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        public byte[] GetDocument(string id, Uri requestUri)
        {
            // The repository must also implement IDocumentMutableRepository or the cast throws; a
            // null document becomes a 404.
            return Found(((IDocumentMutableRepository<IApiCompanyFile, T, string>)this.Repository).GetDocument(this.CreateCompanyFileInstance(), id));
        }
    }

    /// <summary>Carries out an operation: a request in, its response out.</summary>
    public class OperationControllerProxy<TRequest, TResponse> : ControllerProxyBase
        where TResponse : class
    {
        public OperationControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IOperationRepository<IApiCompanyFile, TRequest, TResponse> repository)
            : base(requestContext, createCompanyFileInstance)
        {
            this.Repository = repository;
        }

        protected IOperationRepository<IApiCompanyFile, TRequest, TResponse> Repository { get; }

        public virtual object Get(Uri requestUri, string id, bool generateUris, string format)
        {
            // A missing stored response becomes a 404 before linking.
            return this.Linked(Found(this.Repository.Get(this.CreateCompanyFileInstance(), id)), generateUris);
        }

        public virtual object GetRange(Uri requestUri, bool returnWrappedResources, bool generateUris, string format)
        {
            // The link action's return value is dropped, since Linked changes the response in
            // place. No GetEntities-style filter runs on operation lists.
            return this.Page(this.Repository.GetRange(this.CreateCompanyFileInstance()), requestUri, returnWrappedResources, r => this.Linked(r, generateUris));
        }

        /// <summary>Carries out the request of the body for the route's id (none for a POST); the location is the response's link.</summary>
        public virtual object Put(Uri requestUri, string requestBody, bool generateUris, string contentType, OperationContext context, out Uri location)
        {
            // Only a route that defines id supplies one. An empty id is passed on as null, so the
            // request runs without being kept under an id.
            var id = this.UrlHelper.Request.GetRouteData().Values.ContainsKey("id") ? this.RouteId : null;
            var response = this.Linked(this.Repository.Execute(this.CreateCompanyFileInstance(), string.IsNullOrEmpty(id) ? null : id, this.Deserialize<TRequest>(requestBody), context), generateUris);
            // Location is set only for a response that is a ResourceBase; any other response type
            // leaves it null.
            location = (response as ResourceBase)?.Uri;
            return response;
        }

        /// <summary>Sets the links of a response.</summary>
        protected virtual void UpdateOtherResponseUris(TResponse entity)
        {
        }

        /// <summary>
        /// Links the response through UpdateOtherResponseUris, which does nothing unless
        /// overridden, and answers the same object.
        /// </summary>
        private TResponse Linked(TResponse response, bool generateUris)
        {
            if (generateUris)
            {
                this.UpdateOtherResponseUris(response);
            }

            return response;
        }
    }
}
