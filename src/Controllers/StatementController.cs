/*
 * Exposes Statement records read-only through ReadableBaseController<Statement> under the
 * BankingStatement resource name. It overrides nothing, and its single constructor only forwards
 * the four injected services, so all behaviour comes from the base class.
 */
using System;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.OData.Query;
using VALNEVIK.AccountRight.API.Core;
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
    [Serializable]
    [AuthoriseResource("BankingStatement")]
    public class StatementController : ReadableBaseController<Statement>
    {
        /// <summary>
        /// The four services go to the base unchanged, and no state is kept on this class.
        /// </summary>
        public StatementController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }
    }
}
