/*
 * Adjusts the purchase links on debit settlement lines after the base proxy has set its own links.
 * Each line is handled by its type: item lines link to a bill, service lines with a purchase UID
 * link to an order, and miscellaneous lines have their purchase link cleared.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
	using System;
	using System.Net.Http;


	using VALNEVIK.AccountRight.API.Core;
	using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
	using VALNEVIK.AccountRight.API.Core.Domain;
	using VALNEVIK.AccountRight.API.Core.Interfaces;
	using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
	using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
	using VALNEVIK.AccountRight.API.Version2.Contracts;

	public class DebitSettlementControllerProxy : MutableControllerProxy<DebitSettlement>
	{
		public DebitSettlementControllerProxy(IApiRequestContext requestContext, Func<IApiCompanyFile> createCompanyFileInstance, IReadableRepository<IApiCompanyFile, DebitSettlement, string> repository)
			: base(requestContext, createCompanyFileInstance, repository)
		{
		}

		protected override void UpdateOtherUris(DebitSettlement entity, HttpRequestMessage request)
		{
			// Base links are set first, so any purchase link changes made below come after them.
			base.UpdateOtherUris(entity, request);
			// A null Lines collection becomes an empty array, so the loop does nothing rather than
			// failing.
			foreach (var debitSettlementLine in entity.Lines.Maybe(c => c, new DebitSettlementLine[] { }))
			{
				// Line types other than the three cases below keep their purchase link as it is.
				switch (debitSettlementLine.Type)
				{
					case DebitSettlementLineType.Item:
						debitSettlementLine.Purchase.Do(c => c.Uri = RewriteUrlLink(typeof(PurchaseLink), c.UID.ToString(), () => "Bill"));
						break;
					case DebitSettlementLineType.Service:
						// A service line with no purchase or an empty purchase UID has no order to
						// point at, so its link is cleared.
						if (debitSettlementLine.Purchase.Maybe(c => c.UID, Guid.Empty) != Guid.Empty)
						{
							debitSettlementLine.Purchase.Do(
								c => c.Uri = RewriteUrlLink(typeof(PurchaseLink), c.UID.ToString(), () => "Order"));
						}
						else
						{
							debitSettlementLine.Purchase.Do(c => c.Uri = null);
						}

						break;
					case DebitSettlementLineType.Miscellaneous:
						debitSettlementLine.Purchase.Do(c => c.Uri = null);
						break;
				}
			}
		}
	}
}
