/*
 * Holds the query options for a statement invoice request, which counts as valid only when the
 * date and all three flags are supplied.
 */
using System;
namespace VALNEVIK.AccountRight.API.Version2.Controllers.QueryEntity
{
    public class StatementInvoiceQuery
    {
        public DateTime? ToDate { get; set; }

        public bool? IncludeInvoicesUpToStatementDate { get; set; }

        public bool? AddFinanceChargesToAmountDue { get; set; }

        public bool? ItemizedPaymentDetailsForEachInvoice { get; set; }
        
        /// <summary>
        /// A flag given as false still counts, because only a missing value makes the query
        /// invalid.
        /// </summary>
        public bool IsValid()
        {
            return this.ToDate.HasValue
                && this.IncludeInvoicesUpToStatementDate.HasValue
                && this.AddFinanceChargesToAmountDue.HasValue
                && this.ItemizedPaymentDetailsForEachInvoice.HasValue;
        }
    }
}
