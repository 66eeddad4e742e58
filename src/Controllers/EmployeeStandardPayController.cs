using System.Runtime.Serialization;

using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;

    /// <summary>
    /// The employee standard pay controller.
    /// </summary>
    /// <remarks>
    /// Uses the EmployeePayrollPayments table in the repository.
    /// </remarks>
    [AuthoriseResource("EmployeeStandardPay")]
    [Serializable]
    public class EmployeeStandardPayController : MutableBaseController<EmployeeStandardPay, EmployeeStandardPayControllerProxy>
    {
        /// <summary>
        /// Initialises a new instance of the <see cref="EmployeeStandardPayController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param>
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        public EmployeeStandardPayController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EmployeeStandardPayController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeeStandardPayController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
