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
    /// The Employee Payment summaries are retrieved from the repository    
    /// </summary>
    [AuthoriseResource("EmployeePaymentSummaryINB")]
    [Serializable]
    public class EmployeePaymentSummaryINBController : DocumentOnlyController<EmployeePaymentSummaryINB>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeePaymentSummaryINBController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param> 
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        /// <param name="pdfConverter">The pdf converter.</param>
        [ExcludeFromCoverage("Null Implementation")]
        public EmployeePaymentSummaryINBController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EmployeePaymentSummaryINBController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePaymentSummaryINBController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }

    /// <summary>
    /// The Employee Payment Summary amendment is retrieved from the repository    
    /// </summary>
    [AuthoriseResource("EmployeePaymentSummaryLHAmended")]
    [Serializable]
    public class EmployeePaymentSummaryLHAmendedController : DocumentOnlyController<EmployeePaymentSummaryLHAmended>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeePaymentSummaryLHAmendedController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param> 
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        /// <param name="pdfConverter">The pdf converter.</param>
        [ExcludeFromCoverage("Null Implementation")]
        public EmployeePaymentSummaryLHAmendedController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="EmployeePaymentSummaryLHAmendedController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePaymentSummaryLHAmendedController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

    }

    /// <summary>
    /// The Employee Payment summaries are retrieved from the repository    
    /// </summary>
    [AuthoriseResource("EmployeePaymentSummaryLH")]
    [Serializable]
    public class EmployeePaymentSummaryLHController : DocumentOnlyController<EmployeePaymentSummaryLH>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EmployeePaymentSummaryLHController"/> class.
        /// </summary>
        /// <param name="configuration"> The configuration.  </param> 
        /// <param name="requestContext">The request context.  </param>
        /// <param name="huxleyDomainManager">The huxley domain manager</param>
        /// <param name="requestLogWriter">The request log writer.</param>
        /// <param name="pdfConverter">The pdf converter.</param>
        [ExcludeFromCoverage("Null Implementation")]
        public EmployeePaymentSummaryLHController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        {
        }
    
        /// <summary>Initializes a new instance of the <see cref="EmployeePaymentSummaryLHController"/> class for testing purposes.</summary>
        /// <param name="info">The config.</param>
        /// <param name="context">The request context.</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeePaymentSummaryLHController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
