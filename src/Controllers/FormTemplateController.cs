/*
 * Serves FormTemplate records read-only through ReadableBaseController<FormTemplate>. Unlike the
 * other controllers here, it carries no AuthoriseResource attribute. Its only override gives the
 * list request a default OData sort before deferring to the base Get.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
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

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Controllers
{
    [Serializable]
    public class FormTemplateController : ReadableBaseController<FormTemplate>
    {
        public FormTemplateController(
            IApiConfiguration configuration, IApiRequestContext requestContext, 
            IHuxleyDomainManager huxleyDomainManager, IApiRequestLogWriter requestLogWriter)
            : base(configuration, requestContext, huxleyDomainManager, requestLogWriter)
        { }
        
        public override Task<HttpResponseMessage> Get([FromUri] bool generateUris = true)
        {
            // This is set before base.Get runs. The default order is the Type property path with "
            // asc", so templates come back sorted by their FormTemplateType value in ascending
            // order.
            Request.SetDefaultODataOrderIfNone(string.Format("{0} asc", JSonPath.PathFor<FormTemplate, FormTemplateType>(o => o.Type)));
            return base.Get(generateUris);
        }
    }
}
