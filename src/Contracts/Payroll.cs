using System;
using System.Collections.Generic;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>The kind of a payroll category.</summary>
    public enum PayrollCategoryType
    {
        Wage,
        Deduction,
        Entitlement,
        Expense,
        Superannuation,
        Tax,
        TaxTable,
        WagesGroup,
        HourlyGroup
    }

    /// <summary>The kind of an employee payment summary.</summary>
    public enum EmployeePaymentSummaryType
    {
        ETP,
        FBT,
        INB,
        LH
    }

    /// <summary>Whether a payment summary is the original or an amendment.</summary>
    public enum PaymentSummaryStatus
    {
        Original,
        Amended
    }

    /// <summary>A payroll category of any kind.</summary>
    [UriResourceRoute("Payroll/PayrollCategory", RouteName = RouteNames.ResourceSubRoute)]
    public class PayrollCategory : ResourceBase
    {
        public PayrollCategoryType Type { get; set; }
    }

    /// <summary>A link to a payroll category.</summary>
    public class PayrollCategoryLink : ResourceBase
    {
        public PayrollCategoryType Type { get; set; }
    }

    /// <summary>A wage payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/Wage")]
    public class PayrollCategoryWage : ResourceBase
    {
        public List<PayrollCategoryLink> Exemptions { get; set; }
    }

    /// <summary>A deduction payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/Deduction")]
    public class PayrollCategoryDeduction : ResourceBase
    {
        public List<PayrollCategoryLink> Exemptions { get; set; }

        public PayrollCategoryCalculationBasis CalculationBasis { get; set; }

        public PayrollCategoryLimit Limit { get; set; }
    }

    /// <summary>An entitlement payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/Entitlement")]
    public class PayrollCategoryEntitlement : ResourceBase
    {
        public List<PayrollCategoryLink> LinkedPayrollCategoryWages { get; set; }

        public List<PayrollCategoryLink> Exemptions { get; set; }

        public PayrollCategoryCalculationBasis CalculationBasis { get; set; }
    }

    /// <summary>An employer expense payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/Expense")]
    public class PayrollCategoryExpense : ResourceBase
    {
        public List<PayrollCategoryLink> Exemptions { get; set; }

        public PayrollCategoryCalculationBasis CalculationBasis { get; set; }

        public PayrollCategoryLimit Limit { get; set; }
    }

    /// <summary>A superannuation payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/Superannuation")]
    public class PayrollCategorySuperannuation : ResourceBase
    {
        public List<PayrollCategoryLink> Exemptions { get; set; }

        public PayrollCategoryCalculationBasis CalculationBasis { get; set; }

        public PayrollCategoryLimit Limit { get; set; }
    }

    /// <summary>A tax payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/Tax")]
    public class PayrollCategoryTax : ResourceBase
    {
    }

    /// <summary>A tax table payroll category.</summary>
    [UriResourceRoute("Payroll/PayrollCategory/TaxTable")]
    public class PayrollCategoryTaxTable : ResourceBase
    {
    }

    /// <summary>How a payroll category amount is calculated.</summary>
    public class PayrollCategoryCalculationBasis : ExtensibleObject
    {
        public PayrollCategoryLink PayrollCategory { get; set; }
    }

    /// <summary>The limit of a payroll category amount.</summary>
    public class PayrollCategoryLimit : ExtensibleObject
    {
        public PayrollCategoryLink PayrollCategory { get; set; }
    }

    /// <summary>An employment classification.</summary>
    [UriResourceRoute("Payroll/EmploymentClassification")]
    public class PayrollEmploymentClassification : ResourceBase
    {
    }

    /// <summary>A superannuation fund.</summary>
    [UriResourceRoute("Payroll/SuperannuationFund")]
    public class PayrollSuperannuationFund : ResourceBase
    {
    }

    /// <summary>The pay advice of an employee payment.</summary>
    [UriResourceRoute("Payroll/Advice")]
    public class EmployeePayrollAdvice : ResourceBase
    {
        public EmployerLink Employer { get; set; }

        public DateTime PaymentDate { get; set; }

        public IEnumerable<EmployeePayrollAdviceLine> Lines { get; set; }
    }

    /// <summary>A payroll category amount of a pay advice.</summary>
    public class EmployeePayrollAdviceLine : ExtensibleObject
    {
        public PayrollCategoryLink PayrollCategory { get; set; }
    }

    /// <summary>A payment to an employee.</summary>
    [UriResourceRoute("Payroll/EmployeePayment")]
    public class EmployeePayment : ResourceBase
    {
    }

    /// <summary>The timesheet of an employee for a period.</summary>
    [UriResourceRoute("Payroll/Timesheet")]
    public class Timesheet : ResourceBase
    {
        public EmployeeLink Employee { get; set; }

        public DateTime StartDate { get; set; }

        public DateTime EndDate { get; set; }

        public List<TimesheetLine> Lines { get; set; }
    }

    /// <summary>The hours of one payroll category on a timesheet.</summary>
    public class TimesheetLine : ExtensibleObject
    {
        public PayrollCategoryLink PayrollCategory { get; set; }
    }

    /// <summary>An ETP payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryETP")]
    public class EmployeePaymentSummaryETP : ResourceBase
    {
    }

    /// <summary>An amended ETP payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryETPAmended")]
    public class EmployeePaymentSummaryETPAmended : ResourceBase
    {
    }

    /// <summary>An FBT payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryFBT")]
    public class EmployeePaymentSummaryFBT : ResourceBase
    {
    }

    /// <summary>An amended FBT payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryFBTAmended")]
    public class EmployeePaymentSummaryFBTAmended : ResourceBase
    {
    }

    /// <summary>An INB payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryINB")]
    public class EmployeePaymentSummaryINB : ResourceBase
    {
    }

    /// <summary>An amended INB payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryINBAmended")]
    public class EmployeePaymentSummaryINBAmended : ResourceBase
    {
    }

    /// <summary>An LH payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryLH")]
    public class EmployeePaymentSummaryLH : ResourceBase
    {
    }

    /// <summary>An amended LH payment summary.</summary>
    [UriResourceRoute("Payroll/EmployeePaymentSummaryLHAmended")]
    public class EmployeePaymentSummaryLHAmended : ResourceBase
    {
    }

    /// <summary>The payroll details of an employee.</summary>
    [UriResourceRoute("Contact/EmployeePayrollDetails")]
    public class EmployeePayrollDetails : ResourceBase
    {
        public EmployeePayrollTax Tax { get; set; }

        public EmployeePayrollWage Wage { get; set; }

        public List<PayrollCategoryLink> Deductions { get; set; }

        public List<PayrollCategoryLink> EmployerExpenses { get; set; }

        public EmployeePayrollSuperannuation Superannuation { get; set; }

        public List<EmployeePayrollEntitlement> Entitlements { get; set; }

        public EmployeePayrollPaymentSummary EmployeePaymentSummary { get; set; }
    }

    /// <summary>The tax details of an employee.</summary>
    public class EmployeePayrollTax : ExtensibleObject
    {
        public PayrollCategoryLink TaxCategory { get; set; }
    }

    /// <summary>The wage details of an employee.</summary>
    public class EmployeePayrollWage : ExtensibleObject
    {
        public List<PayrollCategoryLink> WageCategories { get; set; }
    }

    /// <summary>The superannuation details of an employee.</summary>
    public class EmployeePayrollSuperannuation : ExtensibleObject
    {
        public List<PayrollCategoryLink> SuperannuationCategories { get; set; }
    }

    /// <summary>One entitlement of an employee.</summary>
    public class EmployeePayrollEntitlement : ExtensibleObject
    {
        public PayrollCategoryLink EntitlementCategory { get; set; }
    }

    /// <summary>The payment summaries of an employee.</summary>
    public class EmployeePayrollPaymentSummary : ExtensibleObject
    {
        public PaymentSummaryStatus Status { get; set; }

        public List<EmployeePaymentSummaryTypeLink> Types { get; set; }
    }

    /// <summary>A link to one payment summary of an employee.</summary>
    public class EmployeePaymentSummaryTypeLink : ResourceBase
    {
        public EmployeePaymentSummaryType Type { get; set; }
    }

    /// <summary>The payment details of an employee.</summary>
    [UriResourceRoute("Contact/EmployeePaymentDetails")]
    public class EmployeePaymentDetails : ResourceBase
    {
    }

    /// <summary>The standard pay of an employee.</summary>
    [UriResourceRoute("Contact/EmployeeStandardPay")]
    public class EmployeeStandardPay : ResourceBase
    {
        public List<EmployeeStandardPayLine> PayrollCategories { get; set; }
    }

    /// <summary>One payroll category of a standard pay.</summary>
    public class EmployeeStandardPayLine : ExtensibleObject
    {
        public PayrollCategoryLink PayrollCategory { get; set; }
    }
}
