/*
 * Serves linked accounts and drops every entry whose description is null or empty before the list
 * is returned.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    public class LinkedAccountControllerProxy : ReadableControllerProxy<LinkedAccount>
    {
        public LinkedAccountControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, LinkedAccount, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// Filtering is deferred, so Where runs only when the caller enumerates the result. For
        /// descriptions "A", "" and null, only the entry with "A" is kept.
        /// </summary>
        public override IEnumerable<LinkedAccount> GetEntities(IEnumerable<LinkedAccount> entities)
        {
            return entities.Where(l => !string.IsNullOrEmpty(l.Description));
        }
    }
}
