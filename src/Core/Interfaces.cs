using System;
using System.Collections.Generic;

namespace VALNEVIK.AccountRight.API.Core.Configuration
{
    /// <summary>Where the links of a data centre point to.</summary>
    public interface IApiHostingConfiguration
    {
        /// <summary>The public address of the data centre, or null to keep the request's own.</summary>
        Uri GetDataCentreAddress(string dataCentreLocationCode);
    }

    /// <summary>The settings of the service.</summary>
    public interface IApiConfiguration : IApiHostingConfiguration
    {
        int DefaultPageSize { get; }

        int MaxPageSize { get; }
    }
}

namespace VALNEVIK.AccountRight.API.Core.Interfaces.DTOs
{
    using VALNEVIK.AccountRight.API.Core.Configuration;

    /// <summary>What one request works on.</summary>
    public interface IApiRequestContext : IApiHostingConfiguration
    {
        ConnectionContext ConnectionContext { get; }
    }

    /// <summary>The company file that a request is connected to.</summary>
    public class ConnectionContext
    {
        public Guid CompanyFileId { get; set; }

        public string DataCentreLocationCode { get; set; }
    }

    /// <summary>How a write is carried out.</summary>
    public class OperationContext
    {
        public bool WarningsAsErrors { get; set; }

        public string HttpMethod { get; set; }
    }

    /// <summary>Writes the request log.</summary>
    public interface IApiRequestLogWriter
    {
        void Write(string message);
    }
}

namespace VALNEVIK.AccountRight.API.Core.Interfaces
{
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;

    /// <summary>An open company file.</summary>
    public interface IApiCompanyFile
    {
        Guid Id { get; }

        Uri Uri { get; set; }

        string ProductVersion { get; }

        string Country { get; }

        string DataCentreLocationCode { get; }
    }

    /// <summary>Turns a document into a PDF.</summary>
    public interface IPdfConverter
    {
        byte[] ConvertXpsToPdf(byte[] xpsDocument);
    }

    /// <summary>Reads the resources of one type of a company file.</summary>
    public interface IReadableRepository<in TCompanyFile, TEntity, TId>
    {
        /// <summary>The resource, or null when there is none with that id.</summary>
        TEntity Get(TCompanyFile companyFile, TId id);

        IEnumerable<TEntity> GetRange(TCompanyFile companyFile);
    }

    /// <summary>Reads and writes the resources of one type of a company file.</summary>
    public interface IMutableRepository<in TCompanyFile, TEntity, TId> : IReadableRepository<TCompanyFile, TEntity, TId>
    {
        /// <summary>Stores a new resource and answers its new id.</summary>
        TId Insert(TCompanyFile companyFile, TEntity entity, OperationContext context);

        /// <summary>Stores the resource under its id.</summary>
        void Update(TCompanyFile companyFile, TId id, TEntity entity, OperationContext context);

        /// <summary>Removes the resource; false when there was none.</summary>
        bool Delete(TCompanyFile companyFile, TId id);
    }

    /// <summary>A repository whose resources are also documents.</summary>
    public interface IDocumentMutableRepository<in TCompanyFile, TEntity, TId> : IMutableRepository<TCompanyFile, TEntity, TId>
    {
        /// <summary>The document of the resource with that id, or null when there is none.</summary>
        byte[] GetDocument(TCompanyFile companyFile, TId id);
    }

    /// <summary>Carries out an operation: a request in, a response out.</summary>
    public interface IOperationRepository<in TCompanyFile, TRequest, TResponse>
    {
        /// <summary>The stored response with that id, or null.</summary>
        TResponse Get(TCompanyFile companyFile, string id);

        IEnumerable<TResponse> GetRange(TCompanyFile companyFile);

        /// <summary>Carries out the request; a request with an id is kept under it.</summary>
        TResponse Execute(TCompanyFile companyFile, string id, TRequest request, OperationContext context);
    }
}

namespace VALNEVIK.AccountRight.API.Core.DomainMgmt
{
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;

    /// <summary>Opens company files and hands out their repositories.</summary>
    public interface IHuxleyDomainManager
    {
        /// <summary>The company file of the request, or null when there is none.</summary>
        IApiCompanyFile GetCompanyFile(IApiRequestContext requestContext);

        /// <summary>A repository of the given interface type (IReadableRepository, IMutableRepository, IDocumentMutableRepository or IOperationRepository).</summary>
        object GetRepository(Type repositoryType);
    }
}

namespace VALNEVIK.AccountRight.API.CompanyFileManager
{
    using VALNEVIK.AccountRight.API.Core.Interfaces;

    /// <summary>The company files that users may reach.</summary>
    public interface ICompanyFileRepository
    {
        /// <summary>The company file, or null when the user cannot reach it.</summary>
        IApiCompanyFile GetCompanyFileById(Guid companyFileId, string userId);
    }
}

namespace VALNEVIK.AccountRight.API.Core
{
    using System.Net.Http;

    /// <summary>Builds links to company files.</summary>
    public interface IUrlLinker
    {
        string LinkCompanyFile(HttpRequestMessage request, Guid companyFileId, string dataCentreLocationCode);
    }
}
