/*
 * Starts the service in-process: it takes the listen address and data file from the arguments or
 * app settings, loads the data file into memory and builds the Web API configuration around it. An
 * HttpListener accepts requests on the main thread and hands each one to a thread-pool task. That
 * task turns the listener request into an HttpRequestMessage, sends it through an
 * HttpMessageInvoker over an HttpServer, and copies the status, headers and body back to the
 * listener response. One console log writer is shared by the configuration and every request task.
 */
using System;
using System.Configuration;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Stubs;

namespace VALNEVIK.AccountRight.API.Version2.Controllers
{
    /// <summary>
    /// Serves the API on HttpListener until stopped: <c>Backend.exe [listenAddress] [dataFile]</c>,
    /// else ListenAddress and DataFile of app.config.
    /// </summary>
    public static class Program
    {
        public static void Main(string[] args)
        {
            var settings = ConfigurationManager.AppSettings;
            var listenAddress = args.Length > 0 ? args[0] : settings["ListenAddress"];
            // A data file given as an argument is resolved against the current directory, while
            // the app-setting one is resolved against the application's base directory, so
            // "data.json" can name two different files.
            var dataFile = args.Length > 1 ? Path.GetFullPath(args[1]) : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, settings["DataFile"]);
            var requestLogWriter = new ConsoleRequestLogWriter();
            // Load reads the whole data file before the listener starts, so a missing or malformed
            // file stops startup before any address is bound.
            var configuration = WebApiConfig.Create(new ApiConfiguration(settings), CompanyFileEngine.Load(dataFile), requestLogWriter);
            using (var server = new HttpServer(configuration))
            using (var invoker = new HttpMessageInvoker(server))
            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add(listenAddress);
                listener.Start();
                requestLogWriter.Write("Listening on " + listenAddress + " with " + dataFile);
                // GetContext blocks until a request arrives. Serve runs without being awaited and
                // catches its own exceptions, so a slow request does not hold up the next accept.
                while (listener.IsListening)
                {
                    var context = listener.GetContext();
                    Task.Run(() => Serve(invoker, context, requestLogWriter));
                }
            }
        }

        private static async Task Serve(HttpMessageInvoker invoker, HttpListenerContext context, IApiRequestLogWriter requestLogWriter)
        {
            try
            {
                var request = new HttpRequestMessage(new HttpMethod(context.Request.HttpMethod), context.Request.Url);
                // The body is wrapped rather than copied, so it is read only while the pipeline
                // runs, before the response is closed in the finally block.
                if (context.Request.HasEntityBody)
                {
                    request.Content = new StreamContent(context.Request.InputStream);
                }

                foreach (string name in context.Request.Headers)
                {
                    var values = context.Request.Headers.GetValues(name);
                    // Request headers refuse content headers such as Content-Type, and those go
                    // onto the content instead. On a request without a body there is no content,
                    // so they are dropped.
                    if (!request.Headers.TryAddWithoutValidation(name, values))
                    {
                        request.Content?.Headers.TryAddWithoutValidation(name, values);
                    }
                }

                // CancellationToken.None means a client that disconnects does not cancel the
                // pipeline.
                using (var response = await invoker.SendAsync(request, CancellationToken.None))
                {
                    context.Response.StatusCode = (int)response.StatusCode;
                    foreach (var header in response.Headers)
                    {
                        // A header with several values is written as one comma-joined line.
                        context.Response.Headers.Add(header.Key, string.Join(",", header.Value));
                    }

                    if (response.Content != null)
                    {
                        // The body is buffered in full so that ContentLength64 is known before the
                        // first byte is written.
                        var body = await response.Content.ReadAsByteArrayAsync();
                        context.Response.ContentType = response.Content.Headers.ContentType?.ToString();
                        context.Response.ContentLength64 = body.Length;
                        await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                    }

                    requestLogWriter.Write(string.Format("{0} {1} {2}", request.Method, request.RequestUri.PathAndQuery, (int)response.StatusCode));
                }
            }
            catch (Exception exception)
            {
                // Exceptions thrown while building the request, running the pipeline or writing
                // the reply are logged, and the status becomes 500 with no body.
                requestLogWriter.Write(exception.ToString());
                context.Response.StatusCode = (int)HttpStatusCode.InternalServerError;
            }
            finally
            {
                // Closing in every path ends the response and frees the connection; otherwise the
                // client would wait for a reply that never comes.
                context.Response.Close();
            }
        }
    }
}
