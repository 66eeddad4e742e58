using System.Collections.Generic;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>The layout of a bill.</summary>
    public enum BillLayoutType
    {
        Item,
        Service,
        Professional,
        Miscellaneous,
        TimeBilling
    }

    /// <summary>The layout of a purchase order.</summary>
    public enum PurchaseOrderLayoutType
    {
        Item,
        Service,
        Professional,
        Miscellaneous
    }

    /// <summary>What a supplier payment line pays.</summary>
    public enum PurchaseType
    {
        ExistingBill,
        PurchaseOrder
    }

    /// <summary>What a debit settlement line settles.</summary>
    public enum DebitSettlementLineType
    {
        Item,
        Service,
        Miscellaneous
    }

    /// <summary>A bill of any layout.</summary>
    [UriResourceRoute("Purchase/Bill", RouteName = RouteNames.BillRoute)]
    public class Bill : ResourceBase
    {
        public BillLayoutType? BillType { get; set; }
    }

    /// <summary>An item bill.</summary>
    [UriResourceRoute("Purchase/Bill/Item")]
    public class BillItem : ResourceBase
    {
    }

    /// <summary>A service bill.</summary>
    [UriResourceRoute("Purchase/Bill/Service")]
    public class BillService : ResourceBase
    {
    }

    /// <summary>A professional bill.</summary>
    [UriResourceRoute("Purchase/Bill/Professional")]
    public class BillProfessional : ResourceBase
    {
    }

    /// <summary>A miscellaneous bill.</summary>
    [UriResourceRoute("Purchase/Bill/Miscellaneous")]
    public class BillMiscellaneous : ResourceBase
    {
    }

    /// <summary>A purchase order of any layout.</summary>
    [UriResourceRoute("Purchase/Order", RouteName = RouteNames.PurchaseOrderRoute)]
    public class PurchaseOrder : ResourceBase
    {
        public PurchaseOrderLayoutType OrderType { get; set; }
    }

    /// <summary>An item purchase order.</summary>
    [UriResourceRoute("Purchase/Order/Item")]
    public class PurchaseOrderItem : ResourceBase
    {
    }

    /// <summary>A service purchase order.</summary>
    [UriResourceRoute("Purchase/Order/Service")]
    public class PurchaseOrderService : ResourceBase
    {
    }

    /// <summary>A professional purchase order.</summary>
    [UriResourceRoute("Purchase/Order/Professional")]
    public class PurchaseOrderProfessional : ResourceBase
    {
    }

    /// <summary>A miscellaneous purchase order.</summary>
    [UriResourceRoute("Purchase/Order/Miscellaneous")]
    public class PurchaseOrderMiscellaneous : ResourceBase
    {
    }

    /// <summary>An item purchase quote.</summary>
    [UriResourceRoute("Purchase/Quote/Item")]
    public class PurchaseQuoteItem : ResourceBase
    {
    }

    /// <summary>A service purchase quote.</summary>
    [UriResourceRoute("Purchase/Quote/Service")]
    public class PurchaseQuoteService : ResourceBase
    {
    }

    /// <summary>A professional purchase quote.</summary>
    [UriResourceRoute("Purchase/Quote/Professional")]
    public class PurchaseQuoteProfessional : ResourceBase
    {
    }

    /// <summary>A payment to a supplier.</summary>
    [UriResourceRoute("Purchase/SupplierPayment")]
    public class SupplierPayment : ResourceBase
    {
        public List<SupplierPaymentLine> Lines { get; set; }
    }

    /// <summary>A bill or purchase order paid by a supplier payment.</summary>
    public class SupplierPaymentLine : ExtensibleObject
    {
        public SupplierPaymentPurchaseLink Purchase { get; set; }
    }

    /// <summary>A link to the bill or purchase order of a supplier payment line.</summary>
    public class SupplierPaymentPurchaseLink : ResourceBase
    {
        public PurchaseType Type { get; set; }

        public BillLayoutType LayoutType { get; set; }
    }

    /// <summary>A request to calculate the discounts of a supplier payment.</summary>
    [UriResourceRoute("Purchase/SupplierPayment/CalculateDiscounts")]
    public class SupplierPaymentCalculateDiscounts : ResourceBase
    {
    }

    /// <summary>The calculated discounts of a supplier payment.</summary>
    [UriResourceRoute("Purchase/SupplierPayment/CalculateDiscounts")]
    public class SupplierPaymentCalculateDiscountsResponse : ResourceBase
    {
    }

    /// <summary>A request to record a supplier payment with discounts and fees.</summary>
    [UriResourceRoute("Purchase/SupplierPayment/RecordWithDiscountsAndFees")]
    public class SupplierPaymentRecordWithDiscountsAndFees : ResourceBase
    {
    }

    /// <summary>The supplier payment recorded with discounts and fees.</summary>
    [UriResourceRoute("Purchase/SupplierPayment/RecordWithDiscountsAndFees")]
    public class SupplierPaymentRecordWithDiscountsAndFeesResponse : ResourceBase
    {
    }

    /// <summary>A refund of a supplier debit.</summary>
    [UriResourceRoute("Purchase/DebitRefund")]
    public class DebitRefund : ResourceBase
    {
    }

    /// <summary>A settlement of a supplier debit.</summary>
    [UriResourceRoute("Purchase/DebitSettlement")]
    public class DebitSettlement : ResourceBase
    {
        public IEnumerable<DebitSettlementLine> Lines { get; set; }
    }

    /// <summary>A purchase a debit settlement is applied to.</summary>
    public class DebitSettlementLine : ExtensibleObject
    {
        public DebitSettlementLineType Type { get; set; }

        public PurchaseLink Purchase { get; set; }
    }

    /// <summary>A link to a bill or purchase order.</summary>
    [UriResourceRoute("Purchase")]
    public class PurchaseLink : ResourceBase
    {
    }
}
