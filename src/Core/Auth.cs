using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Web.Http;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version0;

namespace VALNEVIK.AccountRight.API.Core.Controllers.Version0
{
    /// <summary>A resource of the service and its path below the company file.</summary>
    public class VersionMap
    {
        public string Resource { get; set; }

        public string ResourcePath { get; set; }
    }

    /// <summary>Which resources a company file offers.</summary>
    public static class VersionMapController
    {
        /// <summary>
        /// Every path of the service with the resource that guards its controller (null for a
        /// controller open to any signed-in caller); every resource is available to every API
        /// version, product version and country.
        /// </summary>
        public static IEnumerable<VersionMap> ResourceAvailabilitiesCheck(int apiVersion, Version productVersion, string country)
        {
            var controllers = typeof(VersionMapController).Assembly.GetTypes()
                .Where(t => typeof(ApiController).IsAssignableFrom(t) && t.Name.EndsWith("Controller"))
                .ToDictionary(t => t.Name.Substring(0, t.Name.Length - "Controller".Length));
            Type controller;
            return RouteNames.ControllerPaths.Select(p => new VersionMap
            {
                Resource = controllers.TryGetValue(p.Value, out controller) ? controller.GetCustomAttribute<AuthoriseResourceAttribute>()?.Resource : null,
                ResourcePath = p.Key
            }).ToList();
        }
    }
}

namespace VALNEVIK.AccountRight.API.Core.Auth
{
    /// <summary>
    /// For each resource and action, the test that a caller passes: a permission claim naming the
    /// resource and the action, or any resource ("*") and the action.
    /// </summary>
    public sealed class AuthorisationPolicy
    {
        public const string PermissionClaimType = "http://schemas.valnevik.com/claims/permission";

        private static readonly Lazy<AuthorisationPolicy> Instance = new Lazy<AuthorisationPolicy>(() => new AuthorisationPolicy());

        private AuthorisationPolicy()
        {
            var actions = new[] { "GET", "POST", "PUT", "DELETE" };
            this.Policies = VersionMapController.ResourceAvailabilitiesCheck(2, null, null)
                .Select(m => m.Resource)
                .Where(r => r != null)
                .Distinct()
                .SelectMany(r => actions, (resource, action) => new { resource, action })
                .ToDictionary(
                    p => (Resource: p.resource, Action: p.action),
                    p => (Func<ClaimsPrincipal, bool>)(principal => principal.HasClaim(PermissionClaimType, p.resource + ":" + p.action) || principal.HasClaim(PermissionClaimType, "*:" + p.action)));
        }

        public IDictionary<(string Resource, string Action), Func<ClaimsPrincipal, bool>> Policies { get; }

        public static AuthorisationPolicy GetInstance()
        {
            return Instance.Value;
        }
    }
}
