using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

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
    ///     EmployeePayrollDetailsController
    /// </summary>
    [AuthoriseResource(resource: "EmployeePayrollDetails")]
    [Serializable]
    public class EmployeePayrollDetailsController : MutableBaseController<EmployeePayrollDetails, EmployeePayrollDetailsControllerProxy>
    {
        /// <summary>
        /// Initialise an instance of EmployeePayrollDetailsController from serialized data
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePayrollDetailsController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initialise an instance of EmployeePayrollDetailsController
        /// </summary>
        /// <param name="configuration">API Configuration Options</param>
        /// <param name="requestContext">Request Context</param>
        /// <param name="huxleyDomainManager">Domain Manager</param>
        /// <param name="requestLogWriter">RequestLogWriter</param>
        public EmployeePayrollDetailsController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
