using System;
using System.Net.Http;
using System.Web.Http;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.AspNet;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
	using ReadOnlyProxy = ReadOnlyControllerProxy<ProfitAndLossSummary>;

    /// <summary>
    /// An OData controller for dealing with Profit And Loss Summary
    /// This API is available in Consumer and Professional editions of AccessToVALNEVIK v2015.1 and later.
    /// Via General Ledger -> Profit &amp; Loss
    /// </summary>
	[Serializable]
    [AuthoriseResource("ProfitAndLossSummary")]
    public class ProfitAndLossSummaryController : ReadOnlyControllerBase<ProfitAndLossSummary, ProfitAndLossSummaryControllerProxy>
	{
        /// <summary>
        /// Constructor for the ProfitAndLossSummaryController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public ProfitAndLossSummaryController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
		{
		    
        }

        /// <summary>
        /// Provides the default id to be used when no id is sent
        /// </summary>
        protected override string DefaultId()
        {
            // The all-zero GUID string stands in for a missing id because this summary is fetched
            // as a single report. The base controller depends on this override to supply the id,
            // so it must not return null.
            return Guid.Empty.ToString();
        }
	}
}
