/*
 * Rewrites the link on each line of a customer payment. Invoice lines link through the invoice
 * sub-route and order lines with a non-empty UID link through the sale order sub-route, both using
 * the line's layout type as a route value. For order layouts listed in NotImplementedLayoutTypes,
 * the layout segment is then cut out of the link. Any other line ends with a null Uri.
 */
namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    using System;
    using System.Collections.Generic;
    using System.Net.Http;

    using global::VALNEVIK.AccountRight.API.Core.Base;
    using global::VALNEVIK.AccountRight.API.Core.Controllers.Version2;
    using global::VALNEVIK.AccountRight.API.Core.Domain;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces;
    using global::VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
    using global::VALNEVIK.AccountRight.API.Version2.Contracts;
    
    /// <summary>
    /// CustomerPaymentControllerProxy
    /// </summary>
    public class CustomerPaymentControllerProxy : MutableControllerProxy<CustomerPayment>
    {
        /// <summary>
        /// CustomerPaymentControllerProxy Constructor
        /// </summary>
        /// <param name="requestContext">The Api Request Context</param>
        /// <param name="createCompanyFileInstance">The CompanyFile instantiation</param>
        /// <param name="repository">The repository called by the ControllerProxy</param>
        public CustomerPaymentControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, CustomerPayment, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        /// <summary>
        /// Only TimeBilling is listed, and the list is consulted for order lines only. Invoice
        /// lines keep their layout segment whatever the layout is.
        /// </summary>
        private static readonly List<InvoiceLayoutType> NotImplementedLayoutTypes = new List<InvoiceLayoutType>
                                                                                        {
                                                                                            InvoiceLayoutType.TimeBilling
                                                                                        };

        /// <summary>
        /// UpdateOtherUris
        /// </summary>
        /// <param name="entity">The target entity to update</param>
        /// <param name="request">The incoming http request</param>
        protected override void UpdateOtherUris(CustomerPayment entity, HttpRequestMessage request)
        {
            // The layout name serves both as a route value and as the segment stripped out below.
            string invoiceType;

            // Invoices is iterated directly, so a payment whose Invoices is null throws here.
            foreach (var invoice in entity.Invoices)
            {
                invoiceType = invoice.InvoiceType.ToString();

                if (invoice.Type == CustomerPaymentLineType.Invoice)
                {
                    // The continue statement skips the null assignment at the end of the loop.
                    invoice.Uri = this.RewriteUrlLink("InvoiceSubRoute", "Invoice", invoice.UID.ToString(), invoiceType);
                    continue;
                }

                // An order line with an empty UID fails this test and falls through to having its
                // Uri cleared.
                if (invoice.Type == CustomerPaymentLineType.Order && invoice.UID != Guid.Empty)
                {
                    invoice.Uri = this.RewriteUrlLink("SaleOrderSubRoute", "Order", invoice.UID.ToString(), invoiceType);

                    if (NotImplementedLayoutTypes.Contains(invoice.InvoiceType))
                    {
                        // Every "/TimeBilling/" in the link becomes "/", so a link such as
                        // ".../X/TimeBilling/Y" turns into ".../X/Y".
                        invoice.Uri =
                            new System.Uri(
                                invoice.Uri.AbsoluteUri.Replace(string.Format("/{0}/", invoiceType), "/"));
                    }
                    continue;
                }

                // Reached by any other line type and by order lines with an empty UID, which
                // leaves the line with no link.
                invoice.Uri = null;
            }
        }
    }
}
