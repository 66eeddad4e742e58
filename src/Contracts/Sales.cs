using System.Collections.Generic;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>The layout of an invoice.</summary>
    public enum InvoiceLayoutType
    {
        Item,
        Service,
        Professional,
        TimeBilling,
        Miscellaneous
    }

    /// <summary>The layout of a sale order.</summary>
    public enum OrderLayoutType
    {
        Item,
        Service,
        Professional,
        TimeBilling,
        Miscellaneous,
        TimeBillingInvoice
    }

    /// <summary>What a customer payment line pays.</summary>
    public enum CustomerPaymentLineType
    {
        Invoice,
        Order
    }

    /// <summary>What a credit settlement line settles.</summary>
    public enum CreditSettlementLineType
    {
        Invoice,
        SaleOrder,
        Bill
    }

    /// <summary>A sale of any kind.</summary>
    [UriResourceRoute("Sale")]
    public class Sale : ResourceBase
    {
    }

    /// <summary>An invoice of any layout.</summary>
    [UriResourceRoute("Sale/Invoice", RouteName = RouteNames.InvoiceRoute)]
    public class Invoice : ResourceBase
    {
        public InvoiceLayoutType? InvoiceType { get; set; }
    }

    /// <summary>An item invoice.</summary>
    [UriResourceRoute("Sale/Invoice/Item")]
    public class InvoiceItem : ResourceBase
    {
    }

    /// <summary>A service invoice.</summary>
    [UriResourceRoute("Sale/Invoice/Service")]
    public class InvoiceService : ResourceBase
    {
    }

    /// <summary>A professional invoice.</summary>
    [UriResourceRoute("Sale/Invoice/Professional")]
    public class InvoiceProfessional : ResourceBase
    {
    }

    /// <summary>A time billing invoice.</summary>
    [UriResourceRoute("Sale/Invoice/TimeBilling")]
    public class InvoiceTimeBilling : ResourceBase
    {
    }

    /// <summary>A miscellaneous invoice.</summary>
    [UriResourceRoute("Sale/Invoice/Miscellaneous")]
    public class InvoiceMiscellaneous : ResourceBase
    {
    }

    /// <summary>A link to an invoice.</summary>
    [UriResourceRoute("Sale/Invoice")]
    public class InvoiceLink : ResourceBase
    {
    }

    /// <summary>A sale order of any layout.</summary>
    [UriResourceRoute("Sale/Order", RouteName = RouteNames.ResourceSubRoute)]
    public class Order : ResourceBase
    {
        public OrderLayoutType OrderType { get; set; }

        public bool IsTimeBillingSupported { get; set; }
    }

    /// <summary>An item sale order.</summary>
    [UriResourceRoute("Sale/Order/Item")]
    public class OrderItem : ResourceBase
    {
    }

    /// <summary>A service sale order.</summary>
    [UriResourceRoute("Sale/Order/Service")]
    public class OrderService : ResourceBase
    {
    }

    /// <summary>A professional sale order.</summary>
    [UriResourceRoute("Sale/Order/Professional")]
    public class OrderProfessional : ResourceBase
    {
    }

    /// <summary>A time billing sale order.</summary>
    [UriResourceRoute("Sale/Order/TimeBilling")]
    public class OrderTimeBilling : ResourceBase
    {
    }

    /// <summary>A miscellaneous sale order.</summary>
    [UriResourceRoute("Sale/Order/Miscellaneous")]
    public class OrderMiscellaneous : ResourceBase
    {
    }

    /// <summary>A link to a sale order.</summary>
    [UriResourceRoute("Sale/Order")]
    public class SaleOrderLink : ResourceBase
    {
    }

    /// <summary>An item quote.</summary>
    [UriResourceRoute("Sale/Quote/Item")]
    public class QuoteItem : ResourceBase
    {
    }

    /// <summary>A service quote.</summary>
    [UriResourceRoute("Sale/Quote/Service")]
    public class QuoteService : ResourceBase
    {
    }

    /// <summary>A professional quote.</summary>
    [UriResourceRoute("Sale/Quote/Professional")]
    public class QuoteProfessional : ResourceBase
    {
    }

    /// <summary>A time billing quote.</summary>
    [UriResourceRoute("Sale/Quote/TimeBilling")]
    public class QuoteTimeBilling : ResourceBase
    {
    }

    /// <summary>A payment from a customer.</summary>
    [UriResourceRoute("Sale/CustomerPayment")]
    public class CustomerPayment : ResourceBase
    {
        public List<CustomerPaymentLine> Invoices { get; set; }
    }

    /// <summary>An invoice or order paid by a customer payment.</summary>
    public class CustomerPaymentLine : ResourceBase
    {
        public CustomerPaymentLineType Type { get; set; }

        public InvoiceLayoutType InvoiceType { get; set; }
    }

    /// <summary>A request to calculate the discounts and fees of a customer payment.</summary>
    [UriResourceRoute("Sale/CustomerPayment/CalculateDiscountsFees")]
    public class CustomerPaymentCalculateDiscountsFees : ResourceBase
    {
    }

    /// <summary>The calculated discounts and fees of a customer payment.</summary>
    [UriResourceRoute("Sale/CustomerPayment/CalculateDiscountsFees")]
    public class CustomerPaymentCalculateDiscountsFeesResponse : ResourceBase
    {
    }

    /// <summary>A request to record a customer payment with discounts and fees.</summary>
    [UriResourceRoute("Sale/CustomerPayment/RecordWithDiscountsAndFees")]
    public class CustomerPaymentRecordWithDiscountsAndFees : ResourceBase
    {
    }

    /// <summary>The customer payment recorded with discounts and fees.</summary>
    [UriResourceRoute("Sale/CustomerPayment/RecordWithDiscountsAndFees")]
    public class CustomerPaymentRecordWithDiscountsAndFeesResponse : ResourceBase
    {
    }

    /// <summary>A refund of a customer credit.</summary>
    [UriResourceRoute("Sale/CreditRefund")]
    public class CreditRefund : ResourceBase
    {
    }

    /// <summary>A settlement of a customer credit.</summary>
    [UriResourceRoute("Sale/CreditSettlement")]
    public class CreditSettlement : ResourceBase
    {
        public IEnumerable<CreditSettlementLine> Lines { get; set; }
    }

    /// <summary>A sale a credit settlement is applied to.</summary>
    public class CreditSettlementLine : ExtensibleObject
    {
        public CreditSettlementLineType Type { get; set; }

        public SaleLink Sale { get; set; }
    }

    /// <summary>A link to an invoice or sale order.</summary>
    public class SaleLink : ResourceBase
    {
    }

    /// <summary>The activity statement of a customer.</summary>
    [UriResourceRoute("Sale/StatementActivity")]
    public class StatementActivity : ResourceBase
    {
    }

    /// <summary>The invoice statement of a customer.</summary>
    [UriResourceRoute("Sale/StatementInvoice")]
    public class StatementInvoice : ResourceBase
    {
    }
}
