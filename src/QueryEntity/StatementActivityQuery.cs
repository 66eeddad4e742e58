/*
 * Holds the query options for a statement activity request, which counts as valid only when both
 * dates and the finance charge flag are supplied.
 */
using System;
namespace VALNEVIK.AccountRight.API.Version2.Controllers.QueryEntity
{
    public class StatementActivityQuery
    {
        public DateTime? ToDate { get; set; }
        
        public DateTime? FromDate { get; set; }
        
        public bool? AddFinanceChargesToAmountDue { get; set; }

        public bool IsValid()
        {
            return this.ToDate.HasValue && this.FromDate.HasValue && this.AddFinanceChargesToAmountDue.HasValue;
        }
    }
}
