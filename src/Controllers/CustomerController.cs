/*
 * Handles Customer contracts through MutableBaseController paired with CustomerControllerProxy,
 * under the ContactCustomer resource key, and overrides the page-size limit like the other
 * contact-card controllers here.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    using System;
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
    using VALNEVIK.AccountRight.API.Version2.Controllers.Proxies;

    [Serializable]
    [AuthoriseResource("ContactCustomer")]
    public class CustomerController : MutableBaseController<Customer, CustomerControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it only passes info and context
        /// up to the base.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected CustomerController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor; the dependencies go to the base untouched.
        /// </summary>
        public CustomerController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Sets the page-size limit to 5000, matching ContactController, so customer lists page at
        /// the same size as the general contact list.
        /// </summary>
        protected override int MaxPageSize => 5000;
    }
}
