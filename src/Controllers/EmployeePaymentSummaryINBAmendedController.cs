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
    using System;

    /// <summary>
    /// The Employee Payment summary amendment is retrieved from the repository    
    /// </summary>
    [AuthoriseResource("EmployeePaymentSummaryINBAmended")]
    [Serializable]
    public class EmployeePaymentSummaryINBAmendedController : DocumentOnlyController<EmployeePaymentSummaryINBAmended>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeePaymentSummaryINBAmendedController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param> 
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        /// <param name="pdfConverter">The pdf converter.</param>
        [ExcludeFromCoverage("Null Implementation")]
        public EmployeePaymentSummaryINBAmendedController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EmployeePaymentSummaryINBAmendedController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePaymentSummaryINBAmendedController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }

    /// <summary>
    /// The Employee Payment summaries are retrieved from the repository    
    /// </summary>
    [AuthoriseResource("EmployeePaymentSummaryFBT")]
    [Serializable]
    public class EmployeePaymentSummaryFBTController : DocumentOnlyController<EmployeePaymentSummaryFBT>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeePaymentSummaryFBTController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param> 
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        /// <param name="pdfConverter">The pdf converter.</param>
        [ExcludeFromCoverage("Null Implementation")]
        public EmployeePaymentSummaryFBTController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    
        /// <summary>Initializes a new instance of the <see cref="EmployeePaymentSummaryFBTController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePaymentSummaryFBTController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
