using System;
using System.Net.Http;
using System.Web.Http;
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
    /// An OData controller for dealing with Profit Loss Distribution
    /// This API is available in all file types.
    /// This API is available in:  
    /// * 2014.3.1 and later.
    /// * All editions of AccessToVALNEVIK desktop software.
    /// * Via Company Details -> Sheets -> Profit Loss Reporting in AccessToVALNEVIK desktop software.
    /// </summary>
    [Serializable]
    [AuthoriseResource("GeneralLedgerAccount")]
    public class ProfitLossDistributionController : ReadOnlyControllerBase<ProfitLossDistribution>
    {
        /// <summary>
        /// Constructor for the ProfitLossDistributionController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public ProfitLossDistributionController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
		    
        }

        /// <summary>
        /// Provides the default id to be used when no id is sent
        /// </summary>
        protected override string DefaultId()
        {
            // The all-zero GUID string is the id used when none is sent, since this distribution
            // is read as one report. It is authorised under GeneralLedgerAccount rather than its
            // own resource name, so account permissions govern access.
            return Guid.Empty.ToString();
        }
    }
}
