/*
 * Runs the service's Web API configuration in memory over a per-instance copy of the stub company
 * data, and gives tests clients and JSON helpers for it. The constructor edits and loads the data
 * and fixes page sizes; Client builds HttpClients over the one HttpServer, and the extensions send
 * synchronously and throw on unexpected answers.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Web.Http;
using Newtonsoft.Json.Linq;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Stubs;
using VALNEVIK.AccountRight.API.Version2.Controllers;

namespace Backend.Tests
{
    /// <summary>The service's own configuration over a fresh copy of stubs/data.json, called in memory.</summary>
    public sealed class Service : IDisposable
    {
        public const string CompanyFile = "3f2c9a1e-5b7d-4c1a-9e8f-1a2b3c4d5e6f";

        private readonly HttpServer server;

        /// <summary>The service over stubs/data.json, changed by <paramref name="changeData"/> where given; page sizes 3 and at most 4.</summary>
        public Service(Action<JObject> changeData = null, NameValueCollection settings = null)
        {
            var data = JObject.Parse(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data.json")));
            changeData?.Invoke(data);
            var dataFile = Path.GetTempFileName();
            File.WriteAllText(dataFile, data.ToString());
            // The edited copy is loaded and deleted at once, so data.json itself is only read and
            // each Service starts from its own data.
            var engine = CompanyFileEngine.Load(dataFile);
            File.Delete(dataFile);
            settings = settings ?? new NameValueCollection();
            settings.Add("DefaultPageSize", "3");
            settings.Add("MaxPageSize", "4");
            this.server = new HttpServer(WebApiConfig.Create(new ApiConfiguration(settings), engine, new NullLogWriter()));
        }

        /// <summary>A client signed in as a bearer user and, optionally, a company-file user.</summary>
        public HttpClient Client(string user = "admin", string companyFileUser = "Administrator:")
        {
            // The client does not own the handler, so disposing it leaves the server for other
            // clients; the trailing slash keeps the company file segment when a relative path such
            // as GeneralLedger/Account is resolved.
            var client = new HttpClient(this.server, false) { BaseAddress = new Uri("http://backend.test/" + CompanyFile + "/") };
            if (user != null)
            {
                client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", user);
            }

            if (companyFileUser != null)
            {
                // The company-file user goes out as base64 of its UTF-8 text, Administrator: by
                // default; null for either argument omits that header.
                client.DefaultRequestHeaders.Add("x-valnevik-cftoken", Convert.ToBase64String(Encoding.UTF8.GetBytes(companyFileUser)));
            }

            return client;
        }

        public HttpClient Reader() => this.Client("reader", "Reader:read");

        public void Dispose() => this.server.Dispose();

        private sealed class NullLogWriter : IApiRequestLogWriter
        {
            public void Write(string message)
            {
            }
        }
    }

    /// <summary>Calls that answer JSON.</summary>
    public static class HttpClientExtensions
    {
        public static JToken GetJson(this HttpClient client, string path)
        {
            var response = client.GetAsync(path).Result;
            var body = response.Content.ReadAsStringAsync().Result;
            if (!response.IsSuccessStatusCode)
            {
                // A failing answer throws with its status code and body, so a test failure shows
                // the service's message.
                throw new InvalidOperationException($"GET {path}: {(int)response.StatusCode} {body}");
            }

            return JToken.Parse(body);
        }

        /// <summary>POSTs the body and answers the created resource as GET reads it.</summary>
        public static JToken Create(this HttpClient client, string path, object body)
        {
            var response = client.Send(HttpMethod.Post, path, body);
            // Only 201 Created counts; the Location is then read back so the caller gets
            // server-computed fields such as URI and links.
            if (response.StatusCode != System.Net.HttpStatusCode.Created)
            {
                throw new InvalidOperationException($"POST {path}: {(int)response.StatusCode} {response.Content.ReadAsStringAsync().Result}");
            }

            return client.GetJson(response.Headers.Location.AbsoluteUri);
        }

        public static HttpResponseMessage Send(this HttpClient client, HttpMethod method, string path, object body = null)
        {
            var request = new HttpRequestMessage(method, path);
            if (body != null)
            {
                // Strings are sent as given and other objects are serialized through JToken; a
                // null body sends no content.
                request.Content = new StringContent(body is string ? (string)body : JToken.FromObject(body).ToString(), Encoding.UTF8, "application/json");
            }

            return client.SendAsync(request).Result;
        }
    }
}
