// Stand-in for the sign-in service: a bearer token names a user of the data file, an optional
// company-file token (base64 "name:password") a user of the company file in the route.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Security.Claims;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json.Linq;
using VALNEVIK.AccountRight.API.Core.Auth;

namespace VALNEVIK.AccountRight.API.Stubs
{
    /// <summary>Signs in the caller of each request, or answers 401.</summary>
    public class SignInHandler : DelegatingHandler
    {
        private const string CompanyFileTokenHeader = "x-valnevik-cftoken";
        private readonly CompanyFileEngine _engine;

        public SignInHandler(CompanyFileEngine engine)
        {
            _engine = engine ?? throw new ArgumentNullException(nameof(engine));
        }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var authorization = request.Headers.Authorization;
            // The token text is taken as the user id as it stands and is only looked up among the
            // data file's users. A real bearer scheme validates an issued access token, which this
            // stub never does.
            var userId = authorization != null && string.Equals(authorization.Scheme, "Bearer", StringComparison.OrdinalIgnoreCase)
                ? authorization.Parameter?.Trim()
                : null;
            if (string.IsNullOrEmpty(userId) || !_engine.HasUser(userId))
            {
                return Task.FromResult(Unauthorised(request, "A bearer token naming a known user is required."));
            }

            var claims = new List<Claim> { new Claim(ClaimTypes.NameIdentifier, userId), new Claim(ClaimTypes.Name, userId) };
            if (request.Headers.TryGetValues(CompanyFileTokenHeader, out var tokens))
            {
                if (!TryReadToken(tokens.FirstOrDefault(), out var name, out var password))
                {
                    return Task.FromResult(Unauthorised(request, "The company file token is not base64 of name:password."));
                }

                var segment = request.RequestUri.AbsolutePath.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries).FirstOrDefault();
                if (!Guid.TryParse(segment, out var companyFileId))
                {
                    return Task.FromResult(Unauthorised(request, "The request names no company file."));
                }

                var permissions = _engine.GetCompanyFileUserPermissions(companyFileId, name, password);
                if (permissions == null)
                {
                    return Task.FromResult(Unauthorised(request, "The company file user name or password is wrong."));
                }

                claims.AddRange(permissions.Select(p => new Claim(AuthorisationPolicy.PermissionClaimType, p)));
            }

            var principal = new ClaimsPrincipal(new ClaimsIdentity(claims, "Bearer"));
            Thread.CurrentPrincipal = principal;
            var requestContext = request.GetRequestContext();
            if (requestContext != null)
            {
                requestContext.Principal = principal;
            }

            return base.SendAsync(request, cancellationToken);
        }

        private static bool TryReadToken(string token, out string name, out string password)
        {
            name = password = null;
            try
            {
                var text = Encoding.UTF8.GetString(Convert.FromBase64String(token ?? string.Empty));
                var colon = text.IndexOf(':');
                if (colon < 0)
                {
                    return false;
                }

                name = text.Substring(0, colon);
                password = text.Substring(colon + 1);
                return true;
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static HttpResponseMessage Unauthorised(HttpRequestMessage request, string message)
        {
            var body = new JObject
            {
                ["Errors"] = new JArray(new JObject { ["Name"] = "Unauthorised", ["Message"] = message }),
            };
            var response = new HttpResponseMessage(HttpStatusCode.Unauthorized)
            {
                RequestMessage = request,
                Content = new StringContent(body.ToString(Newtonsoft.Json.Formatting.None), Encoding.UTF8, "application/json"),
            };
            response.Headers.Add("x-valnevik-webapiexception", "V1.0");
            response.Headers.WwwAuthenticate.Add(new AuthenticationHeaderValue("Bearer"));
            return response;
        }
    }
}
