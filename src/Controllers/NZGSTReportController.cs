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
	using ReadOnlyProxy = ReadOnlyControllerProxy<NZGSTReport>;

    /// <summary>
    /// An OData controller for dealing with NZ GST Reports
    /// This API is available in:
    /// * v2.1
    /// * As OData only
    /// * Via GST Report Details 201 Transaction Batch screen in VALNEVIK AccountRight
    /// </summary>
	[Serializable]
    [AuthoriseResource("NZGSTReport")]
    public class NZGSTReportController : ReadOnlyControllerBase<NZGSTReport, NZGSTReportControllerProxy>
	{
        /// <summary>
        /// Constructor for the NZGSTReportController class
        /// </summary>
        /// <param name="configuration"></param>
        /// <param name="requestContext"></param>
        /// <param name="huxleyDomainManager"></param>
        public NZGSTReportController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
		{
		    
        }

        /// <summary>
        /// Provides the default id to be used when no id is sent
        /// </summary>
        protected override string DefaultId()
        {
            // The all-zero GUID string stands in for an id when the request carries none, since
            // this report has a single instance per company file rather than one per record.
            // Changing this value changes which id the base controller passes on for id-less
            // requests, so any lookup keyed on it must change with it.
            return Guid.Empty.ToString();
        }
	}
}
