/*
 * Tracks weapon ids that were already owned when the player receives them again, and later credits
 * their refund. AddItem must run before the unlock records the id, and ReturnMoney then pays and
 * empties the list, so a second call pays nothing.
 */
using System.Collections.Generic;
using Assets.Code.Views;
using Code.Settings;
using Code.TemplateData;
using UnityEngine;

namespace Assets.Code.Utils
{
    // Notes the weapons that the player has already, before they are unlocked again, and pays
    // their gold back.
    public class ItemReturnGoldUtil
    {
        private readonly List<int> _ownedItems = new List<int>();

        public void AddItem(int itemId)
        {
            // The check relies on the id not yet being in UnlockedItems; calling this after the
            // unlock would treat every item as owned.
            if (GameSettings.Instance.PlayerSaveData.ProductData.UnlockedItems.Contains(itemId))
            {
                // Adding the same id twice pays its refund twice.
                _ownedItems.Add(itemId);
            }
        }

        public void ReturnMoney()
        {
            foreach (var itemId in _ownedItems)
            {
                // An unknown id or a zero ReturnGold pays nothing.
                var gold = TemplateDataManager.ItemTemplateManager.Get(itemId)?.ReturnGold ?? 0;
                if (gold > 0)
                {
                    CoinController.AddObject(Vector3.zero, CoinController.Type.Gold, gold, "return_owned_item");
                }
            }
            _ownedItems.Clear();
        }
    }
}
