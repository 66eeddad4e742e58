using System;
using System.Net.Http;
using System.Runtime.Serialization;

using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    /// <summary>
    ///     InventoryAdjustmentController
    /// </summary>
    [AuthoriseResource(resource: "InventoryAdjustment")]
    [Serializable]
    public class InventoryAdjustmentController : MutableBaseController<InventoryAdjustment>
    {
        /// <summary>
        /// Initialise an instance of InventoryAdjustmentController from serialized data
        /// </summary>
        /// <param name="info">Serialization Info</param>
        /// <param name="context">Streaming Context</param>
        [ExcludeFromCoverage("Null Implementation")]
        protected InventoryAdjustmentController(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        /// <summary>
        /// Initialise an instance of InventoryAdjustmentController
        /// </summary>
        /// <param name="configuration">API Configuration Options</param>
        /// <param name="requestContext">Request Context</param>
        /// <param name="huxleyDomainManager">Domain Manager</param>
        /// <param name="requestLogWriter">RequestLogWriter</param>
        public InventoryAdjustmentController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        {
        }
    }
}
