/*
 * Exposes CompanyPreferences through ReadOnlyControllerBase and adds no members, so every request
 * it serves is handled by inherited code; the class only fixes the contract type and wires in the
 * shared dependencies.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;

    using VALNEVIK.AccountRight.API.Core;
    using VALNEVIK.AccountRight.API.Core.Configuration;
    using VALNEVIK.AccountRight.API.Core.Controllers;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.DomainMgmt;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    [Serializable]
    public class CompanyPreferencesController : ReadOnlyControllerBase<CompanyPreferences>
    {
        /// <summary>
        /// Hands configuration, request context, domain manager and request log writer to the base
        /// constructor unchanged and does no checking or storing of its own.
        /// </summary>
        public CompanyPreferencesController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
