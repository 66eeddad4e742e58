using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>A bank account.</summary>
    [UriResourceRoute("Banking/BankAccount")]
    public class BankingAccount : ResourceBase
    {
    }

    /// <summary>A receive money transaction.</summary>
    [UriResourceRoute("Banking/ReceiveMoneyTxn")]
    public class ReceiveMoneyTxn : ResourceBase
    {
        public ContactLink Contact { get; set; }
    }

    /// <summary>A spend money transaction.</summary>
    [UriResourceRoute("Banking/SpendMoneyTxn")]
    public class SpendMoneyTxn : ResourceBase
    {
        public ContactLink Contact { get; set; }
    }

    /// <summary>A transfer money transaction.</summary>
    [UriResourceRoute("Banking/TransferMoneyTxn")]
    public class TransferMoneyTxn : ResourceBase
    {
    }

    /// <summary>A bank statement.</summary>
    [UriResourceRoute("Banking/Statement")]
    public class Statement : ResourceBase
    {
    }

    /// <summary>A link to the contact of a banking transaction.</summary>
    [UriResourceRoute("Contact")]
    public class ContactLink : ResourceBase
    {
        public ContactType Type { get; set; }
    }
}
