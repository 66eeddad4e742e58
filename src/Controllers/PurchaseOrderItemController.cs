/*
 * Exposes PurchaseOrderItem through DocumentMutableBaseController<PurchaseOrderItem> under the
 * PurchaseOrderItem resource name. The class contributes only two constructors that forward to the
 * base, so every endpoint for this type behaves as the base defines it.
 */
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

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    [AuthoriseResource("PurchaseOrderItem")]
    public class PurchaseOrderItemController : DocumentMutableBaseController<PurchaseOrderItem>
    {
        /// <summary>
        /// Serialization constructor for the Serializable class. Its body is empty.
        /// </summary>
        [ExcludeFromCoverage("Null Implementation")]
        protected PurchaseOrderItemController(SerializationInfo info, StreamingContext context) : base(info, context)
        { }

        /// <summary>
        /// Hands the IPdfConverter and the four shared services to the base unchanged.
        /// </summary>
        public PurchaseOrderItemController(IApiConfiguration configuration, IApiRequestContext requestContext, IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter, IPdfConverter pdfConverter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter, pdfConverter)
        { }
    }
}
