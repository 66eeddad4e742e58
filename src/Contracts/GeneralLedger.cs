using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>A general ledger account.</summary>
    [UriResourceRoute("GeneralLedger/Account")]
    public class Account : ResourceBase
    {
    }

    /// <summary>The activity register of an account.</summary>
    [UriResourceRoute("GeneralLedger/AccountRegister")]
    public class AccountRegister : ResourceBase
    {
    }

    /// <summary>The accounting properties of the company file.</summary>
    [UriResourceRoute("GeneralLedger/AccountingProperties")]
    public class AccountingProperties : ResourceBase
    {
    }

    /// <summary>A budget of the accounts for one financial year.</summary>
    [UriResourceRoute("GeneralLedger/AccountBudget")]
    public class AccountBudget : ResourceBase
    {
        public int FinancialYear { get; set; }
    }

    /// <summary>A category (cost centre).</summary>
    [UriResourceRoute("GeneralLedger/Category")]
    public class Category : ResourceBase
    {
    }

    /// <summary>The activity register of a category.</summary>
    [UriResourceRoute("GeneralLedger/CategoryRegister")]
    public class CategoryRegister : ResourceBase
    {
    }

    /// <summary>A general journal entry.</summary>
    [UriResourceRoute("GeneralLedger/GeneralJournal")]
    public class GeneralJournal : ResourceBase
    {
    }

    /// <summary>A job.</summary>
    [UriResourceRoute("GeneralLedger/Job")]
    public class Job : ResourceBase
    {
    }

    /// <summary>The budget of a job.</summary>
    [UriResourceRoute("GeneralLedger/JobBudget")]
    public class JobBudget : ResourceBase
    {
    }

    /// <summary>The activity register of a job.</summary>
    [UriResourceRoute("GeneralLedger/JobRegister")]
    public class JobRegister : ResourceBase
    {
    }

    /// <summary>A journal transaction.</summary>
    [UriResourceRoute("GeneralLedger/JournalTransaction")]
    public class JournalTransaction : ResourceBase
    {
    }

    /// <summary>A linked account.</summary>
    [UriResourceRoute("GeneralLedger/LinkedAccount")]
    public class LinkedAccount : ResourceBase
    {
        public string Description { get; set; }
    }

    /// <summary>A tax code.</summary>
    [UriResourceRoute("GeneralLedger/TaxCode")]
    public class TaxCode : ResourceBase
    {
    }

    /// <summary>A profit and loss distribution.</summary>
    [UriResourceRoute("GeneralLedger/ProfitLossDistribution")]
    public class ProfitLossDistribution : ResourceBase
    {
    }

    /// <summary>A time billing activity.</summary>
    [UriResourceRoute("TimeBilling/Activity")]
    public class Activity : ResourceBase
    {
    }

    /// <summary>A link to an account.</summary>
    public class AccountLink : ResourceBase
    {
    }

    /// <summary>A link to a tax code.</summary>
    public class TaxCodeLink : ResourceBase
    {
    }
}
