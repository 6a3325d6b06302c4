/*
 * Builds the shop list under ItemParent from the shop template data and keeps the rows in step
 * with purchases. Start loads two shared layout prefabs once, subscribes OnPurchaseCallback to the
 * store manager's purchase-state event and calls LoadProducts, which fills _shopList with one
 * ShopItemController per listed product, keyed by product id. Each row's button calls OnPurchase,
 * which forwards the id to the store manager. Purchase results reach OnPurchaseCallback, which
 * queues the row change on _asyncManager so it runs from Update. The back button is registered
 * only while the view is enabled.
 */
using System.Collections.Generic;
using Assets.Code.Core;
using Assets.Code.Core.Log;
using Assets.Code.Core.Window;
using Assets.Code.GameData;
using Assets.Code.Utils;
using Assets.Code.Views;
using Assets.Code.Views.FloatingWindow;
using Code.Core;
using Code.Settings;
using Code.TemplateData;
using SmartLocalization;
using UnityEngine;
using FloatingWindowController = Assets.Code.Views.FloatingWindow.FloatingWindowController;
using Logger = Assets.Code.Core.Log.Logger;

namespace Assets.Code.Views.Shope
{
    public class ShopViewController : MonoBehaviour
    {
        public Transform ItemParent;
        /// <summary>
        /// Static, so the prompt and empty prefabs are loaded once and shared by every instance;
        /// Start loads each one only while it is still null.
        /// </summary>
        private static GameObject _itemEmptyPrefab;
        private static GameObject _itemPromptPrefab;
        private AsyncActionManager _asyncManager = new AsyncActionManager();
        /// <summary>
        /// Lets OnPurchaseCallback find the row for a purchased product id; LoadProducts clears and
        /// refills it.
        /// </summary>
        private Dictionary<string, ShopItemController> _shopList = new Dictionary<string, ShopItemController>();
        /// <summary>
        /// Set when a product id containing "noads" is bought in this session; LoadProducts ORs it
        /// with the saved NoAds flag.
        /// </summary>
        private bool _noAds;

        void Start()
        {
            if (_itemEmptyPrefab == null)
            {
                _itemEmptyPrefab = Resources.Load<GameObject>("Prefabs/UIPrefabs/Shop/ShopItemEmpty");
            }
            if (_itemPromptPrefab == null)
            {
                _itemPromptPrefab = Resources.Load<GameObject>("Prefabs/UIPrefabs/Shop/ShopItemPrompt");
            }

            // Subscribed before LoadProducts and removed in OnDestroy, so the handler lives as
            // long as this component.
            GameSettings.Instance.PlayerSaveData.MyStoreManager.OnPurchaseStateChanged += OnPurchaseCallback;
            LoadProducts();
            MyUtils.UpdateTextFont();
        }

        private void OnDestroy()
        {
            GameSettings.Instance.PlayerSaveData.MyStoreManager.OnPurchaseStateChanged -= OnPurchaseCallback;
        }

        void OnEnable()
        {
            GameController.Instance.RegisterBackButton(OnBack);
        }

        void OnDisable()
        {
            GameController.Instance.UnRegisterBackButton(OnBack);
        }


        /// <summary>
        /// Children are appended in order, so the prompt row comes first, then the products in the
        /// order the template dictionary enumerates them, then the empty row last.
        /// </summary>
        private void LoadProducts()
        {
            // Clearing the children and _shopList together keeps the map from pointing at
            // destroyed rows.
            MyUtils.DestroyChild(ItemParent);
            this._shopList.Clear();
            
            var prompt = Instantiate(_itemPromptPrefab);
            prompt.transform.SetParent(ItemParent);
            prompt.transform.localScale = Vector3.one;
            prompt.transform.localPosition = Vector3.zero;
            
            var dict = TemplateDataManager.ShopDataManager.DataDict;
            // True once no-ads is owned, either from saved data or from a purchase this session.
            var canNotBuyAds = GameSettings.Instance.PlayerSaveData.MyStoreData.NoAds || _noAds;
            foreach (var pair in dict)
            {
                var shopItemData = pair.Value;
                // Ids containing "noneed" or "weapon" are never listed. An id containing "noads"
                // is skipped only after no-ads is owned; other ids still load.
                if (shopItemData.ProductId.Contains("noneed") 
                    || shopItemData.ProductId.Contains("weapon") 
                    || (shopItemData.ProductId.Contains("noads") && canNotBuyAds))
                {
                    continue;
                }
                var prefabPath = $"Prefabs/UIPrefabs/Shop/{shopItemData.Prefab}";
                var prefab = Resources.Load<GameObject>(prefabPath);
                // A product whose prefab path does not resolve is logged and left out, so
                // _shopList holds only rows that exist.
                if (prefab == null)
                {
                    Logger.LogErrorFormat("prefab not found, product id={0}, prefab={1}", shopItemData.ProductId, prefabPath);
                    continue;
                }
                var itemPanel = Instantiate(prefab);
                itemPanel.transform.SetParent(ItemParent);
                itemPanel.transform.localScale = Vector3.one;
                itemPanel.transform.localPosition = Vector3.zero;

                var itemController = itemPanel.GetComponent<ShopItemController>();
                // Ownership comes from the saved product list, so owned products render as
                // received.
                var isOwned = GameSettings.Instance.PlayerSaveData.MyStoreData.OwnedProductList.Contains(shopItemData.ProductId);

                var context = new ShopItemContext
                {
                    ProductId = shopItemData.ProductId,
                    Name = LanguageManager.Instance.GetTextValue(shopItemData.ProductId),
                    Description = shopItemData.Description,
                    Price = shopItemData.LocalPrice,
                    Icon = shopItemData.Icon,
                    SaleDiscount = shopItemData.SaleDiscount,
                    IsOwned = isOwned
                };
                itemController.OnPurchaseCheck = OnPurchase;
                itemController.UpdateBy(context);
                this._shopList.Add(shopItemData.ProductId, itemController);
            }
            
            var empty = Instantiate(_itemEmptyPrefab);
            empty.transform.SetParent(ItemParent);
            empty.transform.localScale = Vector3.one;
            empty.transform.localPosition = Vector3.zero;
        }

        /// <summary>
        /// The Waiting window is closed for every state, but only Success changes rows, and that
        /// change runs later from Update. For a non-consumable, a "noads" id hides its row and sets
        /// _noAds. A "gunsuit" id marks its row owned and redraws it. Other products leave the list
        /// unchanged.
        /// </summary>
        private void OnPurchaseCallback(IAPState state, string productId)
        {
            WindowManager.Instance.CloseWindow("Waiting");
            _asyncManager.RegisterAction(() =>
            {
                if (state == IAPState.Success)
                {
                    var shopData = TemplateDataManager.ShopDataManager.Get(productId);
                    if (shopData.Type == ShopDataType.Nonconsumable)
                    {
                        if (productId.Contains("noads"))
                        {
                            _noAds = true;
                            ShopItemController shopItemController;
                            // TryGetValue leaves the controller null for a product that was
                            // filtered out, so the change is skipped for rows that were never
                            // built.
                            this._shopList.TryGetValue(productId, out shopItemController);
                            if (shopItemController != null)
                            {
                                shopItemController.gameObject.SetActive(false);
                            }
                        } 
                        else if(productId.Contains("gunsuit"))
                        {
                            ShopItemController shopItemController;
                            this._shopList.TryGetValue(productId, out shopItemController);
                            if (shopItemController != null)
                            {
                                shopItemController.Context.IsOwned = true;
                                shopItemController.UpdateBy(shopItemController.Context);
                            }
                        }
                    }
                }
            });
        }

        /// <summary>
        /// When the remote config's CanBuy is false, a localized prompt is shown and nothing
        /// reaches the store. Otherwise the click sound plays and the id goes to
        /// MyStoreManager.Purchase.
        /// </summary>
        public void OnPurchase(string purchaseId)
        {
            if (!WebConfigManager.Instance.Config.OtherConfig.CanBuy)
            {
                FloatingWindowController.SimpleFloatPrompt(LanguageManager.Instance.GetTextValue("UI_ERROR_BETA_TEST_NO_BUY"), FloatingWindowType.Green);
                return;
            }
            Logger.Log("Purchase " + purchaseId);
            SoundManager.Instance.PlaySingleSfxOneShot(SoundType.NormalSound);
            
            GameSettings.Instance.PlayerSaveData.MyStoreManager.Purchase(purchaseId);
        }

        public void OnRestorePurchase()
        {
            IAPManager.Instance.RestorePurchases();
        }

        public void OnBack()
        {
            WindowManager.Instance.CloseWindow("Shop");
        }

        /// <summary>
        /// Runs the actions queued by OnPurchaseCallback inside the frame loop.
        /// </summary>
        void Update()
        {
            _asyncManager.ExecuteAsyncAction();
        }
    }
}
