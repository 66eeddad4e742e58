/*
 * Exposes PayrollEmploymentClassification read-only through
 * ReadableBaseController<PayrollEmploymentClassification>, under a resource name identical to the
 * entity name. It overrides no action, so list and item requests behave exactly as the base
 * defines them.
 */
using System;
using System.Runtime.Serialization;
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
    [AuthoriseResource("PayrollEmploymentClassification")]
    public class PayrollEmploymentClassificationController : ReadableBaseController<PayrollEmploymentClassification>
    {
        /// <summary>
        /// Serialization constructor whose body is empty; the data goes straight to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PayrollEmploymentClassificationController(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Forwards the four injected services to the base. No IPdfConverter is taken for this
        /// read-only type.
        /// </summary>
        public PayrollEmploymentClassificationController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }
    }
}
