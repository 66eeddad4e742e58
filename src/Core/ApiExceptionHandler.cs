/*
 * Turns the exceptions of any request into JSON error responses. Handle unwraps an aggregate, then
 * picks a status and an error list by the exception's type. It sets context.Result to a body of
 * the form { Errors: [...] } that carries the version header. Exceptions of any other type go to
 * the logging action and get no response here.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Security;
using System.Web.Http;
using System.Web.Http.ExceptionHandling;
using System.Web.Http.Results;
using VALNEVIK.AccountRight.API.Core.Domain;

namespace VALNEVIK.AccountRight.API.Core.AspNet
{
    /// <summary>
    /// Answers the errors of the service, each with the x-valnevik-webapiexception header:
    /// ValidationException 400 with its results, a missing resource 404, refused access 403 (401
    /// when nobody is signed in).
    /// </summary>
    public class ApiExceptionHandler : ExceptionHandler
    {
        public const string ExceptionHeader = "x-valnevik-webapiexception";

        private readonly Action<Exception> logUnexpected;

        public ApiExceptionHandler(Action<Exception> logUnexpected)
        {
            this.logUnexpected = logUnexpected;
        }

        public override bool ShouldHandle(ExceptionHandlerContext context)
        {
            return true;
        }

        public override void Handle(ExceptionHandlerContext context)
        {
            // GetBaseException walks down AggregateExceptions that hold a single inner exception,
            // so a lone ValidationException wrapped this way still matches below. One that holds
            // several inner exceptions stays an AggregateException and reaches the last branch.
            var exception = context.Exception is AggregateException ? context.Exception.GetBaseException() : context.Exception;
            HttpStatusCode status;
            object errors;
            if (exception is ValidationException)
            {
                status = HttpStatusCode.BadRequest;
                errors = ((ValidationException)exception).Results;
            }
            else if (exception is ResourceNotFoundException)
            {
                status = HttpStatusCode.NotFound;
                errors = new[] { new { Name = ((ResourceNotFoundException)exception).ErrorCode.ToString(), exception.Message } };
            }
            else if (exception is SecurityException)
            {
                // The 401/403 choice comes from the request's principal: a missing principal or
                // identity counts as not signed in.
                var signedIn = context.RequestContext?.Principal?.Identity?.IsAuthenticated ?? false;
                status = signedIn ? HttpStatusCode.Forbidden : HttpStatusCode.Unauthorized;
                errors = new[] { new { Name = signedIn ? "Forbidden" : "Unauthorised", exception.Message } };
            }
            else
            {
                // Result stays unset, so this handler gives no answer for these.
                this.logUnexpected(exception);
                return;
            }

            var response = context.Request.CreateResponse(status, new { Errors = errors });
            response.Headers.Add(ExceptionHeader, "V1.0");
            context.Result = new ResponseMessageResult(response);
        }
    }
}
