/*
 * Builds the link for an account budget that an operation returns. The link points to the general
 * ledger budget sub-route, takes the financial year from the entity, and uses the data centre of
 * the current connection.
 */
using System;
using System.Net.Http;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
	public class AccountBudgetControllerProxy : OperationControllerProxy<AccountBudget, AccountBudget>
    {
        public AccountBudgetControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IOperationRepository<IApiCompanyFile, AccountBudget, AccountBudget> repository)
            : base(requestContext, createCompanyFileInstance, repository)
		{
        }

	    /// <summary>
	    /// Replaces entity.Uri with a new Uri each time it is called. Only the entity's own link is
	    /// set here.
	    /// </summary>
	    protected override void UpdateOtherResponseUris(AccountBudget entity)
	    {
	        var dataCentreLocationCode = RequestContext
	            .ConnectionContext
	            .Maybe(c => c.DataCentreLocationCode, null);

	        // The route values are a fixed id and the entity's year. For example, FinancialYear
	        // 2015 gives id "AccountBudget" and financialYear 2015. The Uri(string) constructor
	        // needs an absolute URI.
	        entity.Uri = new Uri(UrlHelper.RewriteUrlLink(RequestContext, "GeneralLedgerSubRouteACCOUNTBUDGET",
                new
                {
	                id = "AccountBudget",
                    financialYear = entity.FinancialYear
                }, 
                dataCentreLocationCode));
	    }
	}	
}
