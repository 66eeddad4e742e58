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
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
	using ReadOnlyProxy = ReadOnlyControllerProxy<TaxCodeSummary>;

    /// <summary>
    /// An OData controller for dealing with TaxCodeSummary
    /// This API is available in all file types.
    /// This API is available in all editions of the AccessToValnevik desktop software version 20.1 or later.
    /// Via Company Details -> Sheets -> Tax Codes in the VALNEVIK AccountRight desktop software
    /// </summary>
	[Serializable]
    [AuthoriseResource("TaxCodeSummary")]
    public class TaxCodeSummaryController : ReadOnlyControllerBase<TaxCodeSummary, TaxCodeSummaryControllerProxy>
	{
        /// <summary>
        /// Constructor for the TaxCodeSummaryController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public TaxCodeSummaryController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
		{
		    
        }

        /// <summary>
        /// Provides the default id to be used when no id is sent
        /// </summary>
        protected override string DefaultId()
        {
            // The all-zero GUID string is the id applied when the request has none, as the tax
            // code summary is read as a whole. Changing it changes the id that id-less requests
            // resolve to.
            return Guid.Empty.ToString();
        }
	}
}
