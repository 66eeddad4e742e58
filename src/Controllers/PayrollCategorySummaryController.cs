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
	using ReadOnlyProxy = ReadOnlyControllerProxy<PayrollCategorySummary>;

    /// <summary>
    /// An OData controller for dealing with Payroll Category Summary
    /// This API is available in:
    /// * v2.1
    /// * As OData only
    /// * Via Payroll -> Setup -> Payroll Categories screen in VALNEVIK AccountRight
    /// </summary>
	[Serializable]
    [AuthoriseResource("PayrollCategorySummary")]
    public class PayrollCategorySummaryController : ReadOnlyControllerBase<PayrollCategorySummary, PayrollCategorySummaryControllerProxy>
	{
        /// <summary>
        /// Constructor for the PayrollCategorySummaryController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public PayrollCategorySummaryController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
		{
		    
        }

        /// <summary>
        /// Provides the default id to be used when no id is sent
        /// </summary>
        protected override string DefaultId()
        {
            // The all-zero GUID string is the id used when the request has none, as this summary
            // is fetched as a whole rather than by record. The base controller relies on this
            // override to fill in the missing id, so returning null or an empty string here would
            // leave id-less requests without a usable identifier.
            return Guid.Empty.ToString();
        }
	}
}
