/*
 * Builds the HttpConfiguration that Program hosts. It stores the settings under the
 * IApiHostingConfiguration key, where UrlLinker reads them back, and adds the sign-in handler. It
 * then maps routes, swaps in an activator that builds each controller from a fixed set of
 * services, and sets up exception logging and JSON output. ApiConfiguration reads page sizes and
 * data-centre addresses from the app settings on every access. ApiRequestContext carries the
 * company file and data centre of one request, and ConsoleRequestLogWriter stamps each log line
 * with the UTC time.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Net.Http;
using System.Web.Http;
using System.Web.Http.Controllers;
using System.Web.Http.Dispatcher;
using System.Web.Http.ExceptionHandling;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using VALNEVIK.AccountRight.API.CompanyFileManager;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.AspNet;
using VALNEVIK.AccountRight.API.Core.Configuration;
using VALNEVIK.AccountRight.API.Core.DomainMgmt;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Stubs;
using VALNEVIK.AccountRight.API.Version2.Controllers.Properties;

namespace VALNEVIK.AccountRight.API.Version2.Controllers
{
    /// <summary>The Web API configuration of the service: routes, sign-in, controllers with their services, errors and JSON.</summary>
    public static class WebApiConfig
    {
        public static HttpConfiguration Create(IApiConfiguration configuration, CompanyFileEngine engine, IApiRequestLogWriter requestLogWriter)
        {
            var config = new HttpConfiguration();
            config.Properties[typeof(IApiHostingConfiguration)] = configuration;
            config.MessageHandlers.Add(new SignInHandler(engine));

            // The photo routes are mapped before the generic ones, so they take precedence over
            // any later route that would also fit.
            config.Routes.MapHttpRoute("ContactPhoto", "{companyFileId}/Contact/{contacttype}/{id}/Photo", new { controller = "ContactPhoto" });
            config.Routes.MapHttpRoute("ItemPhoto", "{companyFileId}/Inventory/Item/{id}/Photo", new { controller = "ItemPhoto" });
            // Paths with more slashes are mapped first. "X/Y/Z" goes before "X/Y", because
            // otherwise "cf/X/Y/Z" would match "{companyFileId}/X/Y/{id}" with id "Z".
            foreach (var path in RouteNames.ControllerPaths.OrderByDescending(p => p.Key.Count(c => c == '/')))
            {
                // The controller name is also the route name, and route names must be unique.
                // Because id is optional, one route serves both the list URL and the single-item
                // URL.
                config.Routes.MapHttpRoute(path.Value, "{companyFileId}/" + path.Key + "/{id}", new { controller = path.Value, id = RouteParameter.Optional });
            }

            // Controllers are built by ControllerActivator rather than the default activator,
            // which is how they receive the engine and settings.
            config.Services.Replace(typeof(IHttpControllerActivator), new ControllerActivator(configuration, engine, requestLogWriter));
            config.Services.Replace(typeof(IExceptionHandler), new ApiExceptionHandler(exception =>
            {
                // The setting is read each time an exception is handled, not once at startup.
                if (Settings.Default.EnableExceptionLogging)
                {
                    requestLogWriter.Write(Settings.Default.DefaultExceptionLogSource + " " + exception);
                }
            }));

            // With only the JSON formatter left, content negotiation falls back to JSON even when
            // the caller asks for XML.
            config.Formatters.Remove(config.Formatters.XmlFormatter);
            config.Formatters.JsonFormatter.SerializerSettings.Converters.Add(new StringEnumConverter());
            config.Formatters.JsonFormatter.SerializerSettings.NullValueHandling = NullValueHandling.Ignore;
            // Completes the configuration's setup now, before the first request is served.
            config.EnsureInitialized();
            return config;
        }

        /// <summary>Builds each controller with the services its constructor asks for, and a request context for the company file of the route.</summary>
        private class ControllerActivator : IHttpControllerActivator
        {
            private readonly IApiConfiguration configuration;
            private readonly CompanyFileEngine engine;
            private readonly IApiRequestLogWriter requestLogWriter;
            /// <summary>
            /// A single PdfConverter is shared by every controller this activator builds.
            /// </summary>
            private readonly IPdfConverter pdfConverter = new PdfConverter();

            public ControllerActivator(IApiConfiguration configuration, CompanyFileEngine engine, IApiRequestLogWriter requestLogWriter)
            {
                this.configuration = configuration;
                this.engine = engine;
                this.requestLogWriter = requestLogWriter;
            }

            public IHttpController Create(HttpRequestMessage request, HttpControllerDescriptor controllerDescriptor, Type controllerType)
            {
                // A route without a companyFileId that parses as a Guid gets Guid.Empty.
                var requestContext = new ApiRequestContext(this.configuration, new ConnectionContext { CompanyFileId = request.GetCompanyFileIdFromRoute().GetValueOrDefault() });
                // The code is null when the engine has no file with that id. GetDataCentreAddress
                // then returns null, so GetServiceRoot falls back to the request's own root.
                requestContext.ConnectionContext.DataCentreLocationCode = this.engine.GetCompanyFile(requestContext)?.DataCentreLocationCode;
                // The engine fills two service types, and each controller gets a new UrlLinker.
                var services = new Dictionary<Type, object>
                {
                    { typeof(IApiConfiguration), this.configuration },
                    { typeof(IApiRequestContext), requestContext },
                    { typeof(IHuxleyDomainManager), this.engine },
                    { typeof(IApiRequestLogWriter), this.requestLogWriter },
                    { typeof(IPdfConverter), this.pdfConverter },
                    { typeof(IUrlLinker), new UrlLinker() },
                    { typeof(ICompanyFileRepository), this.engine },
                };
                // Exactly one public constructor must take only services from the dictionary;
                // Single throws when there are none or several. A parameterless constructor counts
                // as a match, so a controller that has one beside a service constructor cannot be
                // built.
                var constructor = controllerType.GetConstructors().Single(c => c.GetParameters().All(p => services.ContainsKey(p.ParameterType)));
                // Arguments are passed in the constructor's declared order.
                return (IHttpController)constructor.Invoke(constructor.GetParameters().Select(p => services[p.ParameterType]).ToArray());
            }
        }
    }

    /// <summary>The settings of app.config: page sizes and the public address of each data centre ("DataCentre.{code}").</summary>
    public class ApiConfiguration : IApiConfiguration
    {
        private readonly NameValueCollection settings;

        public ApiConfiguration(NameValueCollection settings)
        {
            this.settings = settings;
        }

        /// <summary>
        /// The setting is parsed on every read. A missing key throws ArgumentNullException, and a
        /// value that is not a number throws FormatException.
        /// </summary>
        public int DefaultPageSize => int.Parse(this.settings["DefaultPageSize"]);

        public int MaxPageSize => int.Parse(this.settings["MaxPageSize"]);

        public Uri GetDataCentreAddress(string dataCentreLocationCode)
        {
            // The code "X" is looked up under the key "DataCentre.X". A null code or a missing key
            // gives null, and callers then keep the request's own root.
            var address = dataCentreLocationCode == null ? null : this.settings["DataCentre." + dataCentreLocationCode];
            // A relative address in the settings throws UriFormatException here.
            return address == null ? null : new Uri(address);
        }
    }

    /// <summary>The company file that one request works on.</summary>
    public class ApiRequestContext : IApiRequestContext
    {
        private readonly IApiHostingConfiguration configuration;

        public ApiRequestContext(IApiHostingConfiguration configuration, ConnectionContext connectionContext)
        {
            this.configuration = configuration;
            // ConnectionContext is shared, not copied: the activator sets its
            // DataCentreLocationCode after this constructor has run.
            this.ConnectionContext = connectionContext;
        }

        public ConnectionContext ConnectionContext { get; }

        public Uri GetDataCentreAddress(string dataCentreLocationCode)
        {
            return this.configuration.GetDataCentreAddress(dataCentreLocationCode);
        }
    }

    /// <summary>Writes the request log to the console.</summary>
    public class ConsoleRequestLogWriter : IApiRequestLogWriter
    {
        public void Write(string message)
        {
            // The "u" format writes the time in universal sortable form, such as "yyyy-MM-dd
            // HH:mm:ssZ".
            Console.WriteLine("{0:u} {1}", DateTime.UtcNow, message);
        }
    }
}
