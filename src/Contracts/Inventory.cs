using System;
using VALNEVIK.AccountRight.API.Core;
using VALNEVIK.AccountRight.API.Core.Base;

namespace VALNEVIK.AccountRight.API.Version2.Contracts
{
    /// <summary>An inventory item.</summary>
    [UriResourceRoute("Inventory/Item")]
    public class Item : ResourceBase
    {
        public bool HasPhoto { get; set; }

        public Uri PhotoURI { get; set; }

        public ItemSellingDetails SellingDetails { get; set; }
    }

    /// <summary>The selling details of an item.</summary>
    public class ItemSellingDetails : ExtensibleObject
    {
        public Uri PriceMatrixURI { get; set; }
    }

    /// <summary>The photo of an item.</summary>
    [UriResourceRoute("Inventory/Item", RouteName = RouteNames.ItemPhotoRoute)]
    public class ItemPhoto : ResourceBase
    {
        public byte[] Data { get; set; }

        public string MimeType { get; set; }
    }

    /// <summary>The price matrix of an item.</summary>
    [UriResourceRoute("Inventory/ItemPriceMatrix")]
    public class ItemPriceMatrix : ResourceBase
    {
    }

    /// <summary>An inventory adjustment.</summary>
    [UriResourceRoute("Inventory/Adjustment")]
    public class InventoryAdjustment : ResourceBase
    {
    }
}
