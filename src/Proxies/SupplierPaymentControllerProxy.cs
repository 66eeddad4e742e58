/*
 * Rewrites the links of a supplier payment's lines after the base rewrite. Lines for existing
 * bills point at the Bill route for their layout, and time billing bills drop a PreConversion path
 * segment. Lines for purchase orders point at the PurchaseOrder route, but only when they have a
 * real UID.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Web.Http.Routing;
using VALNEVIK.AccountRight.API.Core.Controllers;
using VALNEVIK.AccountRight.API.Core.Controllers.Version2;
using VALNEVIK.AccountRight.API.Core.Domain;
using VALNEVIK.AccountRight.API.Core.Interfaces;
using VALNEVIK.AccountRight.API.Core.Interfaces.DTOs;
using VALNEVIK.AccountRight.API.Version2.Contracts;

namespace VALNEVIK.AccountRight.API.Version2.Controllers.Proxies
{
    public class SupplierPaymentControllerProxy : DocumentMutableControllerProxy<SupplierPayment>
    {
        public SupplierPaymentControllerProxy(IApiRequestContext requestContext,
          Func<IApiCompanyFile> createCompanyFileInstance,
          IMutableRepository<IApiCompanyFile, SupplierPayment, string> repository)
            : base(requestContext, createCompanyFileInstance, repository)
        {
        }

        protected override void UpdateOtherUris(SupplierPayment entity, HttpRequestMessage request)
        {
            base.UpdateOtherUris(entity, request);

            // A payment without lines keeps only the links the base call set.
            if (entity.Lines == null)
            {
                return;
            }

            var existingBillLines = entity.Lines.Where(t => t.Purchase != null && t.Purchase.Type == PurchaseType.ExistingBill);
            foreach (var line in existingBillLines)
            {
                var layoutType = line.Purchase.LayoutType;
                // layoutType.ToString is passed as a method group, not called here, so the layout
                // name is given to RewriteUrlLink as a delegate.
                line.Purchase.Uri = RewriteUrlLink(typeof(Bill), line.Purchase.UID.ToString(), layoutType.ToString);

                // For example, a time billing link ".../Bill/PreConversion/x" is shortened to
                // ".../Bill/x"; other layouts keep their link unchanged.
                if (layoutType == BillLayoutType.TimeBilling)
                {
                    line.Purchase.Uri = new Uri(line.Purchase.Uri.AbsoluteUri.Replace("/PreConversion/", "/"));
                }
            }

            // Purchase order lines whose UID is Guid.Empty are skipped and keep whatever Uri they
            // already had.
            var purchaseOrderLines = entity.Lines.Where(t => t.Purchase != null && t.Purchase.Type == PurchaseType.PurchaseOrder && t.Purchase.UID != Guid.Empty);
            foreach (var line in purchaseOrderLines)
            {
                var layoutType = line.Purchase.LayoutType;
                line.Purchase.Uri = RewriteUrlLink(typeof(PurchaseOrder), line.Purchase.UID.ToString(), layoutType.ToString);
            }
        }
    }
}
