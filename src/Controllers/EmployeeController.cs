/*
 * Handles Employee contracts through MutableBaseController paired with EmployeeControllerProxy
 * under the ContactEmployee resource key, and sets a page-size limit of its own.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
    using System.Runtime.Serialization;
    using System.Web.Http;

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

    [Serializable]
    [AuthoriseResource("ContactEmployee")]
    public class EmployeeController : MutableBaseController<Employee, EmployeeControllerProxy>
    {
        /// <summary>
        /// Serialization constructor that forwards info and context to the base and is marked as a
        /// null implementation kept out of coverage.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected EmployeeController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor; the four dependencies go to the base with no checks here.
        /// </summary>
        public EmployeeController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Overrides the inherited page-size limit with 5000, the value shared by every
        /// contact-card controller in this set.
        /// </summary>
        protected override int MaxPageSize => 5000;
    }
}
