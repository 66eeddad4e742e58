using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.AccountRight.API.Core.Domain
{
    /// <summary>How grave a validation result is.</summary>
    public enum Severity
    {
        CRITICAL
    }

    /// <summary>The codes of validation results.</summary>
    public enum ValidationErrorCodes
    {
        GlobalIdentifiersParseSuccess
    }

    /// <summary>One rule that a request broke.</summary>
    public class ValidationResult
    {
        public ValidationResult(ValidationErrorCodes errorCode, string additionalDetails, Severity severity, string message)
        {
            this.Name = errorCode.ToString();
            this.AdditionalDetails = additionalDetails;
            this.Severity = severity.ToString();
            this.Message = message;
        }

        public string Name { get; }

        public string Message { get; }

        public string AdditionalDetails { get; }

        public string Severity { get; }
    }

    /// <summary>A request that breaks rules: answered with 400 and the results.</summary>
    public class ValidationException : Exception
    {
        public ValidationException(IEnumerable<ValidationResult> results)
            : base(string.Join("; ", results.Select(r => r.Message)))
        {
            this.Results = results.ToList();
        }

        public IList<ValidationResult> Results { get; }
    }
}

namespace VALNEVIK.AccountRight.API.Core.Domain.Exceptions
{
    /// <summary>What could not be found.</summary>
    public enum ResourceNotFoundErrorCode
    {
        CompanyFileInstance,
        Resource
    }
}

namespace VALNEVIK.AccountRight.API.Core
{
    using VALNEVIK.AccountRight.API.Core.Domain.Exceptions;

    /// <summary>A resource or company file that is not there: answered with 404.</summary>
    public class ResourceNotFoundException : Exception
    {
        public ResourceNotFoundException(ResourceNotFoundErrorCode errorCode)
            : base(errorCode == ResourceNotFoundErrorCode.CompanyFileInstance ? "The company file was not found" : "The resource was not found")
        {
            this.ErrorCode = errorCode;
        }

        public ResourceNotFoundErrorCode ErrorCode { get; }
    }
}
