/*
 * Exposes EmployeePaymentDetails through a controller that adds nothing of its own. It derives
 * from MutableBaseController<EmployeePaymentDetails> and only forwards constructor arguments, so
 * all request handling comes from that base class.
 */
using System;
using System.Runtime.Serialization;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("EmployeePaymentDetails")]
    public class EmployeePaymentDetailsController : MutableBaseController<EmployeePaymentDetails>
    {
        /// <summary>
        /// Serialization constructor for the Serializable class. Its body is empty and it passes
        /// the serialization data straight to the base constructor.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePaymentDetailsController(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// The injected dependencies go to the base class unchanged, and this class keeps no field
        /// of its own.
        /// </summary>
        public EmployeePaymentDetailsController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }
    }
}
