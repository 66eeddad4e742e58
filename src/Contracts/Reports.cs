using System.Collections.Generic;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>The profit and loss summary report.</summary>
    [UriResourceRoute("Report/ProfitAndLossSummary")]
    public class ProfitAndLossSummary : ResourceBase
    {
        public List<ProfitAndLossSummaryBreakdown> AccountsBreakdown { get; set; }
    }

    /// <summary>The profit and loss of one account.</summary>
    public class ProfitAndLossSummaryBreakdown : ExtensibleObject
    {
        public AccountLink Account { get; set; }
    }

    /// <summary>The tax code summary report.</summary>
    [UriResourceRoute("Report/TaxCodeSummary")]
    public class TaxCodeSummary : ResourceBase
    {
        public List<TaxCodeSummaryBreakdown> TaxCodeBreakdown { get; set; }
    }

    /// <summary>The totals of one tax code.</summary>
    public class TaxCodeSummaryBreakdown : ExtensibleObject
    {
        public TaxCodeLink TaxCode { get; set; }
    }

    /// <summary>The New Zealand GST report.</summary>
    [UriResourceRoute("Report/NZGSTReport")]
    public class NZGSTReport : ResourceBase
    {
    }

    /// <summary>The payroll category summary report.</summary>
    [UriResourceRoute("Report/PayrollCategorySummary")]
    public class PayrollCategorySummary : ResourceBase
    {
        public List<PayrollCategorySummaryBreakdown> PayrollCategoryBreakdown { get; set; }
    }

    /// <summary>The totals of one payroll category.</summary>
    public class PayrollCategorySummaryBreakdown : ExtensibleObject
    {
        public PayrollCategoryLink PayrollCategory { get; set; }
    }

    /// <summary>The transaction coding summary of one month.</summary>
    [UriResourceRoute("Report/TransactionCodingSummary")]
    public class TransactionCodingSummaryMonth : ResourceBase
    {
    }
}
