/*
 * Returns, for one company file, the resources the current user can reach and the actions allowed
 * on each. Get looks the file up for the calling user and rejects a missing file with a not-found
 * error. It then builds the file's base URI and asks the version map which resources exist for
 * this API version, product version and country. Each resource goes through MapVersionMap, which
 * checks it against the authorisation policy. That check reads Thread.CurrentPrincipal, so it only
 * gives a meaningful answer on a thread where the request's principal has been set.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Collections.Generic;
using VALNEVIK.AccountRight.API.CompanyFileManager;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Auth;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    /// Version 2 of the currentuser endpoints
    /// </summary>
    public class CurrentUserController : ApiController
    {
        private readonly IApiConfiguration _configuration;
        private ICompanyFileRepository _companyFileRepository;
        private readonly IUrlLinker _urlLinker;

        /// <summary>
        /// Version 2 of the currentuser endpoints
        /// </summary>
        public CurrentUserController(IApiConfiguration configuration,
            IUrlLinker urlLinker,
            ICompanyFileRepository companyFileRepository)
        {
            this._configuration = configuration;
            this._urlLinker = urlLinker;
            this._companyFileRepository = companyFileRepository;
        }

        /// <summary>
        /// <para>
        ///     Returns the current user access to the specified DataFile.
        /// </para>
        /// <para>Resource URI</para>
        /// <para>
        ///     <c>GET CurrentUser/{companyFileId}</c>
        /// </para>
        /// <example>
        /// <c>
        /// curl GET https://localhost/AccountRight/v2/CurrentUser/{companyFileId}
        /// </c>
        /// </example>
        /// </summary>
        /// <returns>
        /// <para>An IEnumerable of the CurrentUser resource.</para>
        /// <para>The response code indicates if the request was successful.</para>
        /// <para>
        /// Status Codes: 200 0K, 401 Unauthorized, 404 NotFound
        /// </para>
        /// </returns>
        [HttpGet]
        public CurrentUser Get(Guid companyFileId)
        {
            // The lookup is keyed by both the file id and the caller's user id, and a null result
            // becomes the not-found exception below.
            var companyFile = _companyFileRepository.GetCompanyFileById(companyFileId, Request.GetMyDotUserId());

            // One policy object is fetched here and handed to every MapVersionMap call, so all
            // resources are judged against the same rules.
            var authorisationPolicy = AuthorisationPolicy.GetInstance();

            if (companyFile == null)
            {
                throw new ResourceNotFoundException(Core.Domain.Exceptions.ResourceNotFoundErrorCode.CompanyFileInstance);
            }

            // The data centre location code feeds the link, and this URI is also the base that
            // every resource path is appended to.
            var resourceUri = new Uri(this._urlLinker.LinkCompanyFile(Request, companyFileId, companyFile.DataCentreLocationCode));
            companyFile.Uri = resourceUri;

            // A request without an API version is treated as version 1.
            int version = Request.GetApiVersion() ?? 1;
            // The Version constructor throws when ProductVersion is null or not in dotted numeric
            // form, which fails the whole request.
            Version productVersion = new Version(companyFile.ProductVersion);
            // Entries with a null Resource are dropped, because MapVersionMap matches policy keys
            // on Resource. ToList runs the mapping now, while the current principal is still the
            // caller's.
            var userAccess = VALNEVIK.AccountRight.API.Core.Controllers.Version0.VersionMapController.ResourceAvailabilitiesCheck(version, productVersion, companyFile.Country)
                .Where(r => r.Resource != null)
                .Select(x => MapVersionMap(resourceUri, authorisationPolicy, x))
                .ToList();

            return new CurrentUser
                       {
                           UserAccess = userAccess
                       };
        }

        /// <summary>
        /// MapVersionMap
        /// </summary>
        /// <param name="resourceUri"></param>
        /// <param name="authorisationPolicy"></param>
        /// <param name="versionmap"></param>
        /// <returns></returns>
        public UserAccess MapVersionMap(Uri resourceUri, AuthorisationPolicy authorisationPolicy, Core.Controllers.Version0.VersionMap versionmap)
        {
            // Keeps the policy entries whose key names this resource and whose predicate accepts
            // the current principal, then yields their action names. A principal that is not a
            // ClaimsPrincipal makes the cast throw.
            var actions = authorisationPolicy.Policies.
                            Where(p =>
                                p.Key.Resource == versionmap.Resource && p.Value((System.Security.Claims.ClaimsPrincipal)System.Threading.Thread.CurrentPrincipal)).
                                            Select(p => p.Key.Action);

            return new UserAccess
            {
                ResourcePath = new Uri(resourceUri + versionmap.ResourcePath),
                Access = actions.ToList()
            };
        }
    }
}
