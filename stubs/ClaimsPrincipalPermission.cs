// Stand-in for System.IdentityModel.Services.ClaimsPrincipalPermission (absent from Mono): checks the
// current principal against the service's authorisation policies.
using System.Security;
using System.Security.Claims;
using System.Threading;
using VALNEVIK.AccountRight.API.Core.Auth;

namespace System.IdentityModel.Services
{
    /// <summary>Demands that the current principal may carry out an action on a resource.</summary>
    public static class ClaimsPrincipalPermission
    {
        /// <summary>Throws a SecurityException unless a signed-in principal passes the policy for (resource, action).</summary>
        public static void CheckAccess(string resource, string action)
        {
            var principal = Thread.CurrentPrincipal as ClaimsPrincipal;
            if (principal?.Identity == null || !principal.Identity.IsAuthenticated)
            {
                throw new SecurityException("Nobody is signed in.");
            }

            if (!AuthorisationPolicy.GetInstance().Policies.TryGetValue((resource, action), out var allows) || allows == null || !allows(principal))
            {
                throw new SecurityException($"Access to {action} on {resource} is refused.");
            }
        }
    }
}
