using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Linq.Expressions;
using System.Net.Http;
using System.Net.Http.Formatting;
using System.Reflection;
using System.Security.Claims;
using System.Text.RegularExpressions;
using System.Web.Http;
using System.Web.Http.Routing;
using Newtonsoft.Json;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;

namespace VALNEVIK.AccountRight.API.Core.Utilities.Extensions
{
    /// <summary>Null-tolerant calls and the request's URI rewrites.</summary>
    public static class UtilityExtensions
    {
        /// <summary>The function of the object, or the default when the object is null.</summary>
        public static TResult Maybe<T, TResult>(this T source, Func<T, TResult> func, TResult defaultValue = default(TResult))
            where T : class
        {
            return source == null ? defaultValue : func(source);
        }

        /// <summary>Runs the action on the object unless it is null.</summary>
        public static void Do<T>(this T source, Action<T> action)
            where T : class
        {
            if (source != null)
            {
                action(source);
            }
        }

        /// <summary>The URI with its root replaced by the data centre's public address, where one is set.</summary>
        public static Uri RewriteUri(this Uri uri, IApiHostingConfiguration configuration, string dataCentreLocationCode)
        {
            var address = configuration.GetDataCentreAddress(dataCentreLocationCode);
            return address == null ? uri : new Uri(address, uri.PathAndQuery.TrimStart('/'));
        }

        /// <summary>Whether the caller asked for a page ($top).</summary>
        public static bool IsPagedRequest(this HttpRequestMessage request)
        {
            return request.RequestUri.QueryPairs().Any(p => p.Key == "$top");
        }

        /// <summary>Rewrites the request URI so that $top is set: the default page size when missing, never past the maximum.</summary>
        public static void ApplyPaging(this HttpRequestMessage request, int defaultPageSize, int maxPageSize)
        {
            int top;
            var given = request.RequestUri.QueryPairs().Where(p => p.Key == "$top").Select(p => p.Value).FirstOrDefault();
            if (!int.TryParse(given, out top) || top < 0)
            {
                top = defaultPageSize;
            }

            request.SetQueryValue("$top", Math.Min(top, maxPageSize).ToString());
        }

        /// <summary>Sets $orderby when the request has none.</summary>
        public static void SetDefaultODataOrderIfNone(this HttpRequestMessage request, string orderBy)
        {
            if (!request.RequestUri.QueryPairs().Any(p => p.Key == "$orderby"))
            {
                request.SetQueryValue("$orderby", orderBy);
            }
        }

        /// <summary>The company file id of the route, or null.</summary>
        public static Guid? GetCompanyFileIdFromRoute(this HttpRequestMessage request)
        {
            object value;
            Guid id;
            var routeData = request.GetRouteData();
            return routeData != null && routeData.Values.TryGetValue("companyFileId", out value) && Guid.TryParse(Convert.ToString(value), out id) ? id : (Guid?)null;
        }

        /// <summary>The query values of the URI, read afresh (the request's own cache misses rewrites).</summary>
        public static IEnumerable<KeyValuePair<string, string>> QueryPairs(this Uri uri)
        {
            return new FormDataCollection(uri);
        }

        /// <summary>Replaces (or adds) one query value of the request URI.</summary>
        public static void SetQueryValue(this HttpRequestMessage request, string name, string value)
        {
            var pairs = request.RequestUri.QueryPairs().Where(p => p.Key != name)
                .Concat(new[] { new KeyValuePair<string, string>(name, value) });
            request.RequestUri = new UriBuilder(request.RequestUri)
            {
                Query = string.Join("&", pairs.Select(p => Uri.EscapeDataString(p.Key) + "=" + Uri.EscapeDataString(p.Value)))
            }.Uri;
        }
    }
}

namespace VALNEVIK.AccountRight.API.Core.Extensions
{
    /// <summary>What the bytes of a file are.</summary>
    public static class ByteArrayExtensions
    {
        private static readonly KeyValuePair<string, byte[]>[] Signatures =
        {
            new KeyValuePair<string, byte[]>("image/jpeg", new byte[] { 0xFF, 0xD8, 0xFF }),
            new KeyValuePair<string, byte[]>("image/png", new byte[] { 0x89, 0x50, 0x4E, 0x47 }),
            new KeyValuePair<string, byte[]>("image/gif", new byte[] { 0x47, 0x49, 0x46, 0x38 }),
            new KeyValuePair<string, byte[]>("image/bmp", new byte[] { 0x42, 0x4D }),
        };

        /// <summary>The MIME type read from the leading bytes; application/octet-stream when none fits.</summary>
        public static string GetMimeType(this byte[] data)
        {
            var match = Signatures.FirstOrDefault(s => data.Length >= s.Value.Length && data.Take(s.Value.Length).SequenceEqual(s.Value));
            return match.Key ?? "application/octet-stream";
        }
    }
}

namespace VALNEVIK.AccountRight.API.Core.Utilities.Diagnostics
{
    /// <summary>Writes a label and the time it took to the request log when disposed.</summary>
    public sealed class StopwatchProfiling : IDisposable
    {
        private readonly IApiRequestLogWriter writer;
        private readonly string label;
        private readonly Stopwatch stopwatch = Stopwatch.StartNew();

        public StopwatchProfiling(IApiRequestLogWriter writer, string label)
        {
            this.writer = writer;
            this.label = label;
        }

        public void Dispose()
        {
            this.writer.Write(string.Format("{0} took {1} ms", this.label, this.stopwatch.ElapsedMilliseconds));
        }
    }
}

namespace VALNEVIK.AccountRight.API.Core
{
    /// <summary>The JSON path of a property, as $orderby names it.</summary>
    public static class JSonPath
    {
        public static string PathFor<T, TProperty>(Expression<Func<T, TProperty>> property)
        {
            var names = new List<string>();
            for (var member = property.Body as MemberExpression; member != null; member = member.Expression as MemberExpression)
            {
                var jsonProperty = member.Member.GetCustomAttribute<JsonPropertyAttribute>();
                names.Insert(0, jsonProperty?.PropertyName ?? member.Member.Name);
            }

            return string.Join("/", names);
        }
    }

    /// <summary>The caller and the API version of a request, and the links of this service.</summary>
    public static class RequestExtensions
    {
        /// <summary>The id of the signed-in user, or null.</summary>
        public static string GetMyDotUserId(this HttpRequestMessage request)
        {
            var principal = request.GetRequestContext()?.Principal as ClaimsPrincipal;
            return principal?.FindFirst(ClaimTypes.NameIdentifier)?.Value;
        }

        /// <summary>The API version the caller asked for in the x-valnevik-api-version header, or null.</summary>
        public static int? GetApiVersion(this HttpRequestMessage request)
        {
            IEnumerable<string> values;
            int version;
            return request.Headers.TryGetValues("x-valnevik-api-version", out values) && int.TryParse(values.First(), out version) ? version : (int?)null;
        }

        /// <summary>The root of this service for the data centre: its public address where one is set, else the request's own.</summary>
        public static Uri GetServiceRoot(this HttpRequestMessage request, IApiHostingConfiguration configuration, string dataCentreLocationCode)
        {
            return configuration?.GetDataCentreAddress(dataCentreLocationCode) ?? new Uri(request.RequestUri.GetLeftPart(UriPartial.Authority) + "/");
        }
    }

    /// <summary>Builds links to company files.</summary>
    public class UrlLinker : IUrlLinker
    {
        public string LinkCompanyFile(HttpRequestMessage request, Guid companyFileId, string dataCentreLocationCode)
        {
            var configuration = request.GetConfiguration()?.Properties[typeof(IApiHostingConfiguration)] as IApiHostingConfiguration;
            return new Uri(request.GetServiceRoot(configuration, dataCentreLocationCode), companyFileId + "/").AbsoluteUri;
        }
    }
}

namespace VALNEVIK.AccountRight.API.Core.Controllers.Version2
{
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;

    /// <summary>Links of this service built from the named routes.</summary>
    public static class UrlHelperExtensions
    {
        /// <summary>
        /// The absolute link of the route with the values, below the company file of the request,
        /// for the data centre; empty segments are dropped.
        /// </summary>
        public static string RewriteUrlLink(this UrlHelper urlHelper, IApiHostingConfiguration configuration, string routeName, object routeValues, string dataCentreLocationCode)
        {
            var values = new HttpRouteValueDictionary(routeValues);
            object value;
            var path = Regex.Replace(RouteNames.Templates[routeName], @"\{(\w+)\}", m => values.TryGetValue(m.Groups[1].Value, out value) ? Convert.ToString(value) : string.Empty);
            path = Regex.Replace(path, "/{2,}", "/").Trim('/');
            var root = urlHelper.Request.GetServiceRoot(configuration, dataCentreLocationCode);
            return new Uri(root, urlHelper.Request.GetCompanyFileIdFromRoute() + "/" + path).AbsoluteUri;
        }
    }
}
