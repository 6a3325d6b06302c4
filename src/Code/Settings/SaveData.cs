/*
 * The sections of the save: settings with a per-player id, item counts, owned weapons and store
 * purchases. Each is a plain field bag that JSON fills back in on load.
 */
using System;
using System.Collections.Generic;
using Logger = Assets.Code.Core.Log.Logger;

namespace Code.Settings
{
    public class RecordData
    {
        public int LanguageId = -1;
        public int QualityId;
        public bool IsMusicOn = true;
        public bool IsEffectOn = true;
        public bool IsAutoAimOn;
        public bool IsShakeScreenOn = true;
        /// <summary>
        /// A new GUID without dashes is made for every new record; on load, the saved value
        /// replaces it.
        /// </summary>
        public string Uid = Guid.NewGuid().ToString("N");

        /// <summary>
        /// Returns the stored Uid.
        /// </summary>
        public string GetUid()
        {
            return Uid;
        }
    }

    // Item counts by item id. Gold is item 1.
    public class InventoryData
    {
        public Dictionary<int, int> Items = new Dictionary<int, int>();

        public void Add(int itemId, int num, string reason)
        {
            // A missing id counts as 0: Add(1, 500) on an empty inventory gives 500, and a second
            // call gives 1000.
            Items.TryGetValue(itemId, out var had);
            Items[itemId] = had + num;
            Logger.Log($"item {itemId} +{num} ({reason})");
        }
    }

    // The weapons the player has.
    public class ProductData
    {
        public List<int> UnlockedItems = new List<int>();

        public void UnlockItem(int itemId)
        {
            // An id that is already unlocked is not added again.
            if (!UnlockedItems.Contains(itemId))
            {
                UnlockedItems.Add(itemId);
            }
        }
    }

    public class StoreData
    {
        public bool NoAds;
        public List<string> OwnedProductList = new List<string>();
    }
}
