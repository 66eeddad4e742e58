// Stand-in for System.Web.Http.OData.Query.ODataQueryOptions<T> (package Microsoft.AspNet.WebApi.OData,
// not served here): the request's query options, bound from the request itself.
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http.Controllers;
using System.Web.Http.Metadata;

namespace System.Web.Http.OData.Query
{
    /// <summary>The OData query options of a request (read from <see cref="Request"/>).</summary>
    [ODataQueryOptionsBinding]
    public class ODataQueryOptions<TEntity>
    {
        public ODataQueryOptions(HttpRequestMessage request)
        {
            Request = request ?? throw new ArgumentNullException(nameof(request));
        }

        public HttpRequestMessage Request { get; }
    }

    /// <summary>Binds a parameter of type ODataQueryOptions from the request rather than from the body.</summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Parameter)]
    public sealed class ODataQueryOptionsBindingAttribute : ParameterBindingAttribute
    {
        public override HttpParameterBinding GetBinding(HttpParameterDescriptor parameter)
        {
            return new RequestBinding(parameter);
        }

        /// <summary>Builds the parameter's value from the request.</summary>
        private sealed class RequestBinding : HttpParameterBinding
        {
            public RequestBinding(HttpParameterDescriptor descriptor)
                : base(descriptor)
            {
            }

            public override Task ExecuteBindingAsync(ModelMetadataProvider metadataProvider, HttpActionContext actionContext, CancellationToken cancellationToken)
            {
                SetValue(actionContext, Activator.CreateInstance(Descriptor.ParameterType, actionContext.Request));
                return Task.FromResult(0);
            }
        }
    }
}
