using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace VALNEVIK.AccountRight.API.Core.Controllers
{
    /// <summary>The resource whose policies guard a controller.</summary>
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AuthoriseResourceAttribute : Attribute
    {
        public AuthoriseResourceAttribute(string resource)
        {
            this.Resource = resource;
        }

        public string Resource { get; }
    }

    /// <summary>Marks code that tests need not cover.</summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class ExcludeFromCoverageAttribute : Attribute
    {
        public ExcludeFromCoverageAttribute(string reason)
        {
        }
    }
}

namespace VALNEVIK.AccountRight.API.Core.AspNet
{
    /// <summary>Marks the method that serves a controller's document.</summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class HttpGetDocumentAttribute : Attribute
    {
    }
}

namespace VALNEVIK.AccountRight.API.Core.Base
{
    /// <summary>Where the resources of a contract are linked: the route and its path prefix.</summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public sealed class UriResourceRouteAttribute : Attribute
    {
        public UriResourceRouteAttribute(string prefix)
        {
            this.Prefix = prefix;
        }

        public string Prefix { get; }

        public string RouteName { get; set; } = RouteNames.Resource;
    }

    /// <summary>An object that keeps whatever JSON fields a client sent beyond the ones its contract names.</summary>
    public abstract class ExtensibleObject
    {
        [JsonExtensionData]
        public IDictionary<string, JToken> OtherFields { get; set; } = new Dictionary<string, JToken>();
    }

    /// <summary>The base of every resource: its id and its link.</summary>
    public abstract class ResourceBase : ExtensibleObject
    {
        /// <summary>Left out of the JSON when empty (a link or request without one).</summary>
        [JsonProperty(DefaultValueHandling = DefaultValueHandling.Ignore)]
        public Guid UID { get; set; }

        [JsonProperty("URI")]
        public Uri Uri { get; set; }
    }
}
