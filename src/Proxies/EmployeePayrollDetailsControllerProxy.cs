/*
 * Fills in the link URIs of an employee payroll details entity before it is returned. It reads the
 * connection's data centre location code once and passes it to every link it builds. It lets the
 * base proxy update its URIs first, then sets links on the tax category, wage, deduction, employer
 * expense, superannuation and entitlement categories with GeneratePayrollCategoryLink. It then
 * hands each payment summary type to UpdateUri, which picks a named route from the type and the
 * summary's status.
 */
using System;
using System.Linq;
using System.Net.Http;

using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Base;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Core.Utilities.Extensions;
using VALNEVIK.AccountRight.API.Version2.Contracts;
using VALNEVIK.AccountRight.API.Version2.Controllers.Controllers;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    /// <summary>
    ///     Provides a controller proxy for a 'EmployeePayrollDetails'.
    /// </summary>
    public class EmployeePayrollDetailsControllerProxy : MutableControllerProxy<EmployeePayrollDetails>
    {
        /// <summary>
        ///     Initializes a new instance of the <see cref="EmployeePayrollDetailsControllerProxy" /> class.
        /// </summary>
        /// <param name="requestContext">The <see cref="IApiRequestContext" /> object.</param>
        /// <param name="createCompanyFileInstance">The create <see cref="IApiCompanyFile" /> factory method.</param>
        /// <param name="repository">The <see cref="IReadableRepository{IApiCompanyFile,TEntity,String}" /> object.</param>
        public EmployeePayrollDetailsControllerProxy(
            IApiRequestContext requestContext,
            Func<IApiCompanyFile> createCompanyFileInstance,
            IReadableRepository<IApiCompanyFile, EmployeePayrollDetails, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        #region Implementation of MutableControllerProxy<EmployeePayrollDetails>

        /// <summary>
        ///     Updates the other uris.
        /// </summary>
        /// <param name="entity">The employee payroll details entity.</param>
        /// <param name="request">The http request message.</param>
        protected override void UpdateOtherUris(EmployeePayrollDetails entity, HttpRequestMessage request)
        {
            // Read once here so every payroll category and payment summary link below is built
            // against the same data centre location code.
            var dataCentreLocationCode = RequestContext.ConnectionContext.Maybe(c => c.DataCentreLocationCode);

            // The base update runs before the assignments below, so if it sets any of these nested
            // links, the values written here take precedence.
            base.UpdateOtherUris(entity, request);

            // Only the single tax category is linked here; the Maybe chain steps through entity,
            // Tax and TaxCategory rather than dereferencing each level directly.
            entity.Maybe(
                x =>
                x.Tax.Maybe(
                    y => y.TaxCategory.Maybe(z => z.Uri = z.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode))));

            var wageCategories = entity.Maybe(x => x.Wage.Maybe(y => y.WageCategories));
            // Checked before the loop because a foreach over a null collection throws a
            // NullReferenceException.
            if (wageCategories != null)
            {
                foreach (var wageCategory in wageCategories)
                {
                    // The generated link replaces any URI the category already carried; the same
                    // pattern repeats for each collection below.
                    wageCategory.Uri = wageCategory.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode);
                }
            }

            var deductions = entity.Maybe(x => x.Deductions);
            // Same null guard as for wage categories; deductions hang directly off the entity
            // rather than a nested section.
            if (deductions != null)
            {
                foreach (var deduction in deductions)
                {
                    deduction.Uri = deduction.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode);
                }
            }

            // Employer expenses follow the same read, guard and overwrite steps.
            var employerExpenses = entity.Maybe(x => x.EmployerExpenses);
            if (employerExpenses != null)
            {
                foreach (var employerExpense in employerExpenses)
                {
                    employerExpense.Uri = employerExpense.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode);
                }
            }

            // Superannuation categories sit under the Superannuation section, so the chain has two
            // steps like the wage categories.
            var superannuationCategories = entity.Maybe(x => x.Superannuation.Maybe(y => y.SuperannuationCategories));
            if (superannuationCategories != null)
            {
                foreach (var superannuationCategory in superannuationCategories)
                {
                    superannuationCategory.Uri = superannuationCategory.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode);
                }
            }

            // Entitlements with no EntitlementCategory are filtered out before the Select, so the
            // loop below never reads Uri on a null category. The query is lazy and runs only when
            // the foreach enumerates it.
            var entitlementCategories = entity.Maybe(x => x.Entitlements)
                .Maybe(e => e.Where(t => t.EntitlementCategory != null).Select(t => t.EntitlementCategory));
            if (entitlementCategories != null)
            {
                foreach (var entitlementCategory in entitlementCategories)
                {
                    entitlementCategory.Uri = entitlementCategory.GeneratePayrollCategoryLink(UrlHelper, RequestContext, dataCentreLocationCode);
                }
            }

            var employeePaymentSummary = entity.Maybe(x => x.EmployeePaymentSummary);

            // The payment summary is optional; when it is absent no payment summary type links are
            // built.
            if (employeePaymentSummary != null)
            {
                // Types is enumerated without its own null check, so whenever
                // EmployeePaymentSummary is present its Types collection must be non-null.
                foreach (var employeePaymentSummaryType in employeePaymentSummary.Types)
                {
                    // The whole entity is passed because the route choice depends on the summary's
                    // Status as well as on the individual type.
                    this.UpdateUri(entity, employeePaymentSummaryType, dataCentreLocationCode);
                }
            }
        }

        /// <summary>
        /// Chooses the route name and controller from the type, then from the summary status:
        /// Original uses the plain route, and any other status uses the Amended one. For example,
        /// type ETP with a non-Original status gives route "EmployeePaymentSummaryETPAmendedRoute"
        /// and controller "EmployeePaymentSummaryETPAmended". A type other than INB, ETP, LH or FBT
        /// leaves Uri unchanged.
        /// </summary>
        private void UpdateUri(EmployeePayrollDetails entity,
            EmployeePaymentSummaryTypeLink employeePaymentSummaryType, string dataCentreLocationCode)
        {
            // Reading entity.EmployeePaymentSummary.Status in each branch relies on the caller
            // having already confirmed the summary is not null.
            if (employeePaymentSummaryType.Type == EmployeePaymentSummaryType.INB)
            {
                if (entity.EmployeePaymentSummary.Status == PaymentSummaryStatus.Original)
                {
                    // The route values carry only the controller name and the type's UID.
                    // RewriteUrlLink also receives the request context and the data centre code,
                    // and its string result is wrapped in a Uri.
                    employeePaymentSummaryType.Uri = new Uri(
                        UrlHelper.RewriteUrlLink(RequestContext, "EmployeePaymentSummaryINBRoute",
                            new
                            {
                                Controller = "EmployeePaymentSummaryINB",
                                UID = employeePaymentSummaryType.UID
                            }, dataCentreLocationCode));
                }
                else
                {
                    // Every status other than Original falls into this branch, not just an amended
                    // one, so a new status value would be routed as amended.
                    employeePaymentSummaryType.Uri = new Uri(
                        UrlHelper.RewriteUrlLink(RequestContext,
                            "EmployeePaymentSummaryINBAmendedRoute", new
                            {
                                Controller = "EmployeePaymentSummaryINBAmended",
                                UID = employeePaymentSummaryType.UID
                            }, dataCentreLocationCode));
                }
            }
            else if (employeePaymentSummaryType.Type == EmployeePaymentSummaryType.ETP)
            {
                // ETP mirrors the INB branch, differing only in its route and controller names.
                if (entity.EmployeePaymentSummary.Status == PaymentSummaryStatus.Original)
                {
                    employeePaymentSummaryType.Uri = new Uri(UrlHelper.RewriteUrlLink(RequestContext,
                        "EmployeePaymentSummaryETPRoute",
                        new
                        {
                            Controller = "EmployeePaymentSummaryETP",
                            UID = employeePaymentSummaryType.UID
                        }, dataCentreLocationCode));
                }
                else
                {
                    employeePaymentSummaryType.Uri = new Uri(
                        UrlHelper.RewriteUrlLink(RequestContext,
                            "EmployeePaymentSummaryETPAmendedRoute", new
                            {
                                Controller = "EmployeePaymentSummaryETPAmended",
                                UID = employeePaymentSummaryType.UID
                            }, dataCentreLocationCode));
                }
            }
            else if (employeePaymentSummaryType.Type == EmployeePaymentSummaryType.LH)
            {
                if (entity.EmployeePaymentSummary.Status == PaymentSummaryStatus.Original)
                {
                    // The LH branch follows the same Original versus other-status split.
                    employeePaymentSummaryType.Uri = new Uri(UrlHelper.RewriteUrlLink(RequestContext,
                        "EmployeePaymentSummaryLHRoute",
                        new
                        {
                            Controller = "EmployeePaymentSummaryLH",
                            UID = employeePaymentSummaryType.UID
                        }, dataCentreLocationCode));
                }
                else
                {
                    employeePaymentSummaryType.Uri = new Uri(
                        UrlHelper.RewriteUrlLink(RequestContext,
                            "EmployeePaymentSummaryLHAmendedRoute", new
                            {
                                Controller = "EmployeePaymentSummaryLHAmended",
                                UID = employeePaymentSummaryType.UID
                            }, dataCentreLocationCode));
                }
            }
            else if (employeePaymentSummaryType.Type == EmployeePaymentSummaryType.FBT)
            {
                // FBT is the last type with a route. Adding another type means adding a branch
                // here, or its Uri keeps whatever value it already had.
                if (entity.EmployeePaymentSummary.Status == PaymentSummaryStatus.Original)
                {
                    employeePaymentSummaryType.Uri = new Uri(UrlHelper.RewriteUrlLink(RequestContext,
                        "EmployeePaymentSummaryFBTRoute",
                        new
                        {
                            Controller = "EmployeePaymentSummaryFBT",
                            UID = employeePaymentSummaryType.UID
                        }, dataCentreLocationCode));
                }
                else
                {
                    employeePaymentSummaryType.Uri = new Uri(
                        UrlHelper.RewriteUrlLink(RequestContext,
                            "EmployeePaymentSummaryFBTAmendedRoute", new
                            {
                                Controller = "EmployeePaymentSummaryFBTAmended",
                                UID = employeePaymentSummaryType.UID
                            }, dataCentreLocationCode));
                }
            }
        }

        #endregion
    }
}
