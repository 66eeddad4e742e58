using System;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Web.Http;

using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    ///     ContactPhotoController
    /// </summary>
    [Serializable]
    public class ContactPhotoController : MutableBaseController<ContactPhoto, ContactPhotoControllerProxy>
    {
        /// <summary>
        /// Initialise an instance of ContactPhotoController from serialized data
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected ContactPhotoController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initialise an instance of ContactPhotoController
        /// </summary>
        /// <param name="configuration">API Configuration Options</param>
        /// <param name="requestContext">Request Context</param>
        /// <param name="huxleyDomainManager">Domain Manager</param>
        /// <param name="requestLogWriter">RequestLogWriter</param>
        public ContactPhotoController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// POST uses the same logic as the PUT
        /// </summary>
        /// <param name="id">Contact identifier</param>
        /// <param name="warningsAsErrors">Treat warnings as errors</param>
        /// <param name="returnBody">Return the resource in the response body</param>
        /// <param name="generateUris">Generate resource URIs</param>
        /// <returns>The response of the PUT</returns>
        [HttpPost]
        public virtual Task<HttpResponseMessage> Post(
            string id,
            [FromUri] bool warningsAsErrors = false,
            [FromUri] bool returnBody = false,
            [FromUri] bool generateUris = true)
        {
            // A POST carries the same arguments and flags as a PUT, so creating or replacing a
            // photo runs through one path and the defaults must stay in step with Put's.
            return Put(id, warningsAsErrors, returnBody, generateUris);
        }

        /// <summary>
        /// This override replaces the resource check that other controllers declare with
        /// AuthoriseResource, because the resource name here depends on the route.
        /// </summary>
        protected override void Authorise(string verb)
        {
            //determine which type of contact the caller is trying to access
            string resource = "Contact";
            // Without a contacttype route value the check falls back to the plain "Contact"
            // resource, so a route that omits the segment is checked against general contact
            // access.
            var routeData = Request.GetRouteData();

            object contactTypeValue;
            if (routeData.Values.TryGetValue("contacttype", out contactTypeValue))
            {
                // The route value is appended as is, so a contacttype of "Customer" checks
                // "ContactCustomer"; a null value yields "Contact" again rather than throwing.
                resource = $"Contact{contactTypeValue ?? string.Empty}";
            }

            // Access is checked against the caller's claims for the derived resource and verb; a
            // denied check throws instead of returning, which stops the request before any work.
            System.IdentityModel.Services.ClaimsPrincipalPermission.CheckAccess(resource, verb);
        }
    }
}
