/*
 * Purchase opens the Waiting window and forwards the product to IAPManager. The constructor makes
 * OnStoreAnswer IAPManager's single static state callback, replacing any earlier one, so answers
 * reach the latest StoreManager. That method records owned products and then raises
 * OnPurchaseStateChanged for listeners.
 */
using System;
using Assets.Code.Core.Window;
using Code.Core;
using Code.TemplateData;

namespace Code.Settings
{
    public class StoreManager
    {
        public StoreManager()
        {
            IAPManager.OnStateChanged = OnStoreAnswer;
        }

        public event Action<IAPState, string> OnPurchaseStateChanged;

        public void Purchase(string productId)
        {
            WindowManager.Instance.OpenWindow("Waiting");
            IAPManager.Instance.Purchase(productId);
        }

        // A paid Nonconsumable is owned from then on; every answer, restores included, is passed on.
        private void OnStoreAnswer(IAPState state, string productId)
        {
            // Failures, Consumables and product ids missing from the shop table are passed on but
            // not recorded.
            if (state == IAPState.Success && TemplateDataManager.ShopDataManager.Get(productId)?.Type == ShopDataType.Nonconsumable)
            {
                var storeData = GameSettings.Instance.PlayerSaveData.MyStoreData;
                if (!storeData.OwnedProductList.Contains(productId))
                {
                    storeData.OwnedProductList.Add(productId);
                }
                // NoAds is only ever set to true here; buying another product never clears it.
                storeData.NoAds |= productId.Contains("noads");
                // The save is written before listeners hear of the purchase.
                GameSettings.Save();
            }
            OnPurchaseStateChanged?.Invoke(state, productId);
        }
    }
}
