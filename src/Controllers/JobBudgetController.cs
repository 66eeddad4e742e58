using System;
using System.Runtime.Serialization;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.AspNet;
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
    ///     An OData controller for dealing with Job Budget
    ///     This API is available in all file types.
    ///     This API is available in: 
    ///     * 2014.3.1 and later.
    ///     * All editions of AccessToVALNEVIK desktop software.
    ///     * Via Company Details -> Budgets -> Job Budgets In AccessToVALNEVIK desktop software.
    ///     * Via Company Details -> Worksheets -> Job Budget In AccessToVALNEVIK desktop software.
    /// </summary>
    [Serializable]
    [AuthoriseResource("GeneralLedgerJobBudget")]
    public class JobBudgetController : MutableBaseController<JobBudget>
    {
        /// <summary>
        /// Deserialisation constructor kept for the Serializable attribute. This controller derives
        /// from MutableBaseController, so unlike the read-only reports it accepts writes,
        /// authorised under the GeneralLedgerJobBudget resource.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected JobBudgetController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {

        }

        /// <summary>
        /// Constructor for the JobBudgetController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        /// <param name="requestLogWriter"></param>
        public JobBudgetController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {

        }
    }
}
