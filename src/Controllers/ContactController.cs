/*
 * Serves Contact records through ReadableBaseController paired with ContactControllerProxy, tagged
 * with the Contact resource key, and sets its own page-size limit.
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
    [AuthoriseResource("Contact")]
    public class ContactController : ReadableBaseController<Contact, ContactControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the signature .NET serialization looks for; it only
        /// forwards info and context to the base, and the attribute marks it as a null
        /// implementation kept out of coverage.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected ContactController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor that passes the four shared dependencies straight to the base.
        /// </summary>
        public ContactController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Overrides the inherited page-size limit with 5000, the same value CustomerController,
        /// EmployeeController, PersonalController and SupplierController use.
        /// </summary>
        protected override int MaxPageSize => 5000;
    }
}
