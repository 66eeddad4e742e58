/*
 * Holds two string-keyed tables: Templates maps a route name to the path template its links are
 * built from, and ControllerPaths maps a path below the company file to the controller that serves
 * it. The constants name the routes that code refers to by symbol; every other route exists only
 * as a string key in Templates. Placeholder names differ in case and spelling between templates
 * ({id}, {uid}, {UID}), so the route values passed for a name must use that template's own names,
 * as the proxies' anonymous objects do.
 */
using System.Collections.Generic;

namespace VALNEVIK.AccountRight.API.Core
{
    /// <summary>
    /// The named routes that links are built from, each a path below the company file
    /// ("{companyFileId}/"), and the path of every controller.
    /// </summary>
    public static class RouteNames
    {
        /// <summary>
        /// Templates maps this name to "{RoutePrefix}/{id}", and
        /// ReadableControllerProxy.GetRouteValues supplies exactly RoutePrefix and id. With a
        /// prefix of "Banking/BankAccount", the path is that prefix followed by the UID, matching
        /// the ControllerPaths key with the id as the next segment.
        /// </summary>
        public const string Resource = "ResourceRoute";
        /// <summary>
        /// Maps to "{Prefix}/{SubRoute}/{UID}". These three names are the ones passed by the
        /// RewriteUrlLink overload that takes a type, and LinkNested passes that overload an empty
        /// SubRoute.
        /// </summary>
        public const string ResourceSubRoute = "ResourceSubRoute";
        /// <summary>
        /// Maps to "{RoutePrefix}/{BillType}/{id}". Besides RoutePrefix and id, the route values
        /// must carry a BillType, which the default GetRouteValues does not give.
        /// </summary>
        public const string BillRoute = "BillRoute";
        /// <summary>
        /// Maps to "{RoutePrefix}/{type}/{id}": the default names plus a lowercase type segment
        /// between the prefix and the id.
        /// </summary>
        public const string ContactRoute = "ContactRoute";
        /// <summary>
        /// Takes the same values as ContactRoute with a fixed "Photo" segment after the id, so one
        /// set of route values serves both the contact and its photo.
        /// </summary>
        public const string ContactPhotoRoute = "ContactPhotoRoute";
        /// <summary>
        /// Maps to "{Controller}/{InvoiceType}/{UID}". Unlike the Resource template, it names the
        /// controller directly and spells the id as UID, so values built for Resource do not fill
        /// it.
        /// </summary>
        public const string InvoiceRoute = "InvoiceRoute";
        /// <summary>
        /// Maps to "{action}/{type}/{uid}"; the first segment is taken from an action value rather
        /// than from a prefix or a controller.
        /// </summary>
        public const string PurchaseOrderRoute = "PurchaseOrderRoute";
        /// <summary>
        /// Maps to "{Prefix}/{UID}/Photo": the same Prefix and UID names as ResourceSubRoute, but
        /// with no sub-route and a fixed Photo segment after the id.
        /// </summary>
        public const string ItemPhotoRoute = "ItemPhotoRoute";
        /// <summary>
        /// Maps to "GeneralLedger/{action}/{uid}" with a fixed first segment. With an action of
        /// "Account", the path begins with the ControllerPaths key "GeneralLedger/Account".
        /// </summary>
        public const string GeneralLedgerSubRoute = "GeneralLedgerSubRoute";
        /// <summary>
        /// Maps to "Payroll/{action}/{uid}", the Payroll counterpart of GeneralLedgerSubRoute. The
        /// other Payroll templates, such as "Payroll/{SubRoute}/{UID}", have no constant and are
        /// looked up by string key.
        /// </summary>
        public const string PayrollSubRoute = "PayrollSubRoute";

        /// <summary>Route name to path template; a value that a template does not name stays out of the link.</summary>
        public static readonly IDictionary<string, string> Templates = new Dictionary<string, string>
        {
            { Resource, "{RoutePrefix}/{id}" },
            { ResourceSubRoute, "{Prefix}/{SubRoute}/{UID}" },
            { BillRoute, "{RoutePrefix}/{BillType}/{id}" },
            { ContactRoute, "{RoutePrefix}/{type}/{id}" },
            { ContactPhotoRoute, "{RoutePrefix}/{type}/{id}/Photo" },
            { InvoiceRoute, "{Controller}/{InvoiceType}/{UID}" },
            { PurchaseOrderRoute, "{action}/{type}/{uid}" },
            { ItemPhotoRoute, "{Prefix}/{UID}/Photo" },
            { GeneralLedgerSubRoute, "GeneralLedger/{action}/{uid}" },
            { "GeneralLedgerSubRouteACCOUNTBUDGET", "GeneralLedger/{id}/{financialYear}" },
            { PayrollSubRoute, "Payroll/{action}/{uid}" },
            { "InventorySubRoute", "Inventory/{SubRoute}/{UID}" },
            { "PayrollCategoryRoute", "Payroll/{SubRoute}/{UID}" },
            { "PayrollCategorySubRoute", "Payroll/{controller}/{type}/{id}" },
            { "InvoiceSubRoute", "Sale/{controller}/{subRoute}/{uid}" },
            { "SaleOrderSubRoute", "Sale/{controller}/{subRoute}/{uid}" },
            { "EmployeePaymentSummaryETPRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryETPAmendedRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryFBTRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryFBTAmendedRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryINBRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryINBAmendedRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryLHRoute", "Payroll/{Controller}/{UID}" },
            { "EmployeePaymentSummaryLHAmendedRoute", "Payroll/{Controller}/{UID}" },
        };

        /// <summary>Path below the company file to the controller that serves it; an id is the segment after the path.</summary>
        public static readonly IDictionary<string, string> ControllerPaths = new Dictionary<string, string>
        {
            { "GeneralLedger/Account", "Account" }, { "GeneralLedger/AccountRegister", "AccountRegister" },
            { "GeneralLedger/AccountingProperties", "AccountingProperties" }, { "GeneralLedger/Category", "Category" },
            { "GeneralLedger/CategoryRegister", "CategoryRegister" }, { "GeneralLedger/GeneralJournal", "GeneralJournal" },
            { "GeneralLedger/Job", "Job" }, { "GeneralLedger/JobBudget", "JobBudget" }, { "GeneralLedger/JobRegister", "JobRegister" },
            { "GeneralLedger/JournalTransaction", "JournalTransaction" }, { "GeneralLedger/LinkedAccount", "LinkedAccount" },
            { "GeneralLedger/LinkedAccountEx", "LinkedAccountEx" }, { "GeneralLedger/TaxCode", "TaxCode" },
            { "GeneralLedger/ProfitLossDistribution", "ProfitLossDistribution" }, { "GeneralLedger/AccountBudget", "AccountBudget" },
            { "TimeBilling/Activity", "Activity" },
            { "Banking/BankAccount", "BankAccount" }, { "Banking/ReceiveMoneyTxn", "ReceiveMoneyTxn" },
            { "Banking/SpendMoneyTxn", "SpendMoneyTxn" }, { "Banking/TransferMoneyTxn", "TransferMoneyTxn" },
            { "Banking/Statement", "Statement" },
            { "Contact", "Contact" }, { "Contact/Customer", "Customer" }, { "Contact/Supplier", "Supplier" },
            { "Contact/Employee", "Employee" }, { "Contact/Personal", "Personal" },
            { "Contact/EmployeePayrollDetails", "EmployeePayrollDetails" }, { "Contact/EmployeePaymentDetails", "EmployeePaymentDetails" },
            { "Contact/EmployeeStandardPay", "EmployeeStandardPay" },
            { "Sale", "Sale" }, { "Sale/Invoice", "Invoice" }, { "Sale/Invoice/Item", "InvoiceItem" },
            { "Sale/Invoice/Service", "InvoiceService" }, { "Sale/Invoice/Professional", "InvoiceProfessional" },
            { "Sale/Invoice/TimeBilling", "InvoiceTimeBilling" }, { "Sale/Invoice/Miscellaneous", "InvoiceMiscellaneous" },
            { "Sale/Order", "Order" }, { "Sale/Order/Item", "OrderItem" }, { "Sale/Order/Service", "OrderService" },
            { "Sale/Order/Professional", "OrderProfessional" }, { "Sale/Order/TimeBilling", "OrderTimeBilling" },
            { "Sale/Order/Miscellaneous", "OrderMiscellaneous" },
            { "Sale/Quote/Item", "QuoteItem" }, { "Sale/Quote/Service", "QuoteService" },
            { "Sale/Quote/Professional", "QuoteProfessional" }, { "Sale/Quote/TimeBilling", "QuoteTimeBilling" },
            { "Sale/CustomerPayment", "CustomerPayment" }, { "Sale/CreditRefund", "CreditRefund" },
            { "Sale/CreditSettlement", "CreditSettlement" }, { "Sale/StatementActivity", "StatementActivity" },
            { "Sale/StatementInvoice", "StatementInvoice" },
            { "Sale/CustomerPayment/CalculateDiscountsFees", "CustomerPaymentCalculateDiscountsFees" },
            { "Sale/CustomerPayment/RecordWithDiscountsAndFees", "CustomerPaymentRecordWithDiscountsAndFees" },
            { "Purchase/Bill", "Bill" }, { "Purchase/Bill/Item", "BillItem" }, { "Purchase/Bill/Service", "BillService" },
            { "Purchase/Bill/Professional", "BillProfessional" }, { "Purchase/Bill/Miscellaneous", "BillMiscellaneous" },
            { "Purchase/Order", "PurchaseOrder" }, { "Purchase/Order/Item", "PurchaseOrderItem" },
            { "Purchase/Order/Service", "PurchaseOrderService" }, { "Purchase/Order/Professional", "PurchaseOrderProfessional" },
            { "Purchase/Order/Miscellaneous", "PurchaseOrderMiscellaneous" },
            { "Purchase/Quote/Item", "PurchaseQuoteItem" }, { "Purchase/Quote/Service", "PurchaseQuoteService" },
            { "Purchase/Quote/Professional", "PurchaseQuoteProfessional" },
            { "Purchase/SupplierPayment", "SupplierPayment" }, { "Purchase/DebitRefund", "DebitRefund" },
            { "Purchase/DebitSettlement", "DebitSettlement" },
            { "Purchase/SupplierPayment/CalculateDiscounts", "SupplierPaymentCalculateDiscounts" },
            { "Purchase/SupplierPayment/RecordWithDiscountsAndFees", "SupplierPaymentRecordWithDiscountsAndFees" },
            { "Inventory/Item", "Item" }, { "Inventory/ItemPriceMatrix", "ItemPriceMatrix" }, { "Inventory/Adjustment", "InventoryAdjustment" },
            { "Payroll/PayrollCategory", "PayrollCategory" }, { "Payroll/PayrollCategory/Wage", "PayrollCategoryWage" },
            { "Payroll/PayrollCategory/Deduction", "PayrollCategoryDeduction" }, { "Payroll/PayrollCategory/Entitlement", "PayrollCategoryEntitlement" },
            { "Payroll/PayrollCategory/Expense", "PayrollCategoryExpense" }, { "Payroll/PayrollCategory/Superannuation", "PayrollCategorySuperannuation" },
            { "Payroll/PayrollCategory/Tax", "PayrollCategoryTax" }, { "Payroll/PayrollCategory/TaxTable", "PayrollCategoryTaxTable" },
            { "Payroll/EmploymentClassification", "PayrollEmploymentClassification" },
            { "Payroll/SuperannuationFund", "PayrollSuperannuationFund" }, { "Payroll/Advice", "EmployeePayrollAdvice" },
            { "Payroll/EmployeePayment", "EmployeePayment" }, { "Payroll/Timesheet", "Timesheet" },
            { "Payroll/EmployeePaymentSummaryETP", "EmployeePaymentSummaryETP" }, { "Payroll/EmployeePaymentSummaryETPAmended", "EmployeePaymentSummaryETPAmended" },
            { "Payroll/EmployeePaymentSummaryFBT", "EmployeePaymentSummaryFBT" }, { "Payroll/EmployeePaymentSummaryFBTAmended", "EmployeePaymentSummaryFBTAmended" },
            { "Payroll/EmployeePaymentSummaryINB", "EmployeePaymentSummaryINB" }, { "Payroll/EmployeePaymentSummaryINBAmended", "EmployeePaymentSummaryINBAmended" },
            { "Payroll/EmployeePaymentSummaryLH", "EmployeePaymentSummaryLH" }, { "Payroll/EmployeePaymentSummaryLHAmended", "EmployeePaymentSummaryLHAmended" },
            { "Report/ProfitAndLossSummary", "ProfitAndLossSummary" }, { "Report/TaxCodeSummary", "TaxCodeSummary" },
            { "Report/NZGSTReport", "NZGSTReport" }, { "Report/PayrollCategorySummary", "PayrollCategorySummary" },
            { "Report/TransactionCodingSummary", "TransactionCodingSummary" },
            { "Company", "Company" }, { "Company/Preferences", "CompanyPreferences" }, { "CurrentUser", "CurrentUser" },
            { "FormTemplate", "FormTemplate" }, { "Security/User", "User" }, { "Security/Role", "Role" },
        };
    }
}
