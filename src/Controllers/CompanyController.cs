using System;

using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    ///     CompanyController
    /// </summary>
    [Serializable]
    public class CompanyController : ReadOnlyControllerBase<Company>
    {
        /// <summary>
        /// Initialise an instance of CompanyController
        /// </summary>
        /// <param name="configuration">API Configuration Options</param>
        /// <param name="requestContext">Request Context</param>
        /// <param name="huxleyDomainManager">Domain Manager</param>
        /// <param name="requestLogWriter">RequestLogWriter</param>
        public CompanyController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
