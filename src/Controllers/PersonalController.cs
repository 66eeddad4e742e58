/*
 * Handles PersonalCard contracts through MutableBaseController paired with
 * PersonalCardControllerProxy under the ContactPersonal resource key; the class name differs from
 * the contract name PersonalCard.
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
    [AuthoriseResource("ContactPersonal")]
    public class PersonalController : MutableBaseController<PersonalCard, PersonalCardControllerProxy>
    {
        /// <summary>
        /// Deserialization constructor in the standard .NET shape; it only passes info and context
        /// up.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PersonalController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Runtime constructor handing the four shared dependencies to the base.
        /// </summary>
        public PersonalController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }

        /// <summary>
        /// Overrides the inherited page-size limit with 5000, matching the other contact-card
        /// controllers so personal cards page like customers, suppliers and employees.
        /// </summary>
        protected override int MaxPageSize => 5000;
    }
}
