/*
 * Shop product table keyed by ProductId, loaded once from the "Shop" JSON; Get returns null for an
 * unknown product, and a duplicate id makes loading throw.
 */
using System.Collections.Generic;
using System.Linq;

namespace Code.TemplateData
{
    public enum ShopDataType
    {
        Consumable,
        /// <summary>
        /// Nonconsumable products are added to the save's owned list when a purchase succeeds.
        /// </summary>
        Nonconsumable
    }

    public class ShopData
    {
        public string ProductId;
        public string Prefab;
        public string Description;
        public string LocalPrice;
        public string Icon;
        /// <summary>
        /// SaleDiscount is the value behind the item's sale badge.
        /// </summary>
        public int SaleDiscount;
        public ShopDataType Type;
    }

    public class ShopDataManager
    {
        public Dictionary<string, ShopData> DataDict =
            TemplateDataManager.LoadTable<ShopData>("Shop").ToDictionary(product => product.ProductId);

        public ShopData Get(string productId)
        {
            return DataDict.TryGetValue(productId, out var product) ? product : null;
        }
    }
}
