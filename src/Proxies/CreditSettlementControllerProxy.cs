/*
 * Sets the link on the sale referenced by each credit settlement line, after the base class has
 * done its own URI work. Invoice lines get an invoice link, sale order lines get a sale order link
 * only when they carry a non-empty UID, and bill lines have the link cleared. Lines of any other
 * type are left untouched.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Net.Http;

    using VALNEVIK.AccountRight.API.Core.Base;
    using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using VALNEVIK.AccountRight.API.Core.Domain;
    using VALNEVIK.AccountRight.API.Core.Interfaces;
    using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
    using VALNEVIK.AccountRight.API.Version2.Contracts;

    /// <summary>
    /// CreditSettlementControllerProxy
    /// </summary>
    public class CreditSettlementControllerProxy : MutableControllerProxy<CreditSettlement>
    {
        /// <summary>
        /// CreditSettlementControllerProxy Constructor
        /// </summary>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="createCompanyFileInstance">The CompanyFile instantiation</param>
        /// <param name="repository">The repository called by the ControllerProxy</param>
        public CreditSettlementControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, CreditSettlement, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// UpdateOtherUris
        /// </summary>
        /// <param name="entity">The target entity to update</param>
        /// <param name="request">The incoming http request</param>
        protected override void UpdateOtherUris(CreditSettlement entity, HttpRequestMessage request)
        {
            // The base update runs first, so the line links set below are not overwritten by it.
            base.UpdateOtherUris(entity, request);

            // An empty array is the fallback given to Maybe, so a settlement whose Lines is null
            // produces no iterations instead of throwing.
            foreach (var line in entity.Lines.Maybe(c => c, new CreditSettlementLine[] { }))
            {
                switch (line.Type)
                {
                    case CreditSettlementLineType.Invoice:
                        {
                            // Invoice lines get a link even when the UID is empty, unlike sale
                            // orders below. The empty-string fallback supplies the link's
                            // remaining part.
                            line.Sale.Do((c) => c.Uri = this.RewriteUrlLink(typeof(InvoiceLink), c.UID.ToString(), () => string.Empty));
                        }

                        break;

                    case CreditSettlementLineType.SaleOrder:
                        {
                            line.Sale.Do((c) =>
                            {
                                // A sale order with an empty UID keeps whatever Uri it already had
                                // rather than getting a link to Guid.Empty.
                                if (c.UID != Guid.Empty)
                                {
                                    c.Uri = this.RewriteUrlLink(typeof(SaleOrderLink), c.UID.ToString(), () => string.Empty);
                                }
                            });
                        }

                        break;

                    case CreditSettlementLineType.Bill:
                        {
                            // Bill lines get no sale link, so any Uri carried on the sale is
                            // cleared.
                            line.Sale.Do((c) => c.Uri = null);
                        }

                        break;
                }
            }
        }
    }
}
