/*
 * Holds the data for one shop row and draws it. ShopViewController fills a ShopItemContext and
 * passes it to UpdateBy, which can be called again with the same context to redraw the row. The
 * button sends the current context's product id to OnPurchaseCheck.
 */
using System;
using Code.TemplateData;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Logger = Assets.Code.Core.Log.Logger;

public class ShopItemContext
{
    public string ProductId;
    public string Price;
    public string Name;
    public string Description;
    public string Icon;
    public int SaleDiscount;
    public bool IsOwned;
}

public class ShopItemController : MonoBehaviour
{
    public Text Name;
    public Text Price;
    public Text Description;
    public Image Icon;
    public ShopItemContext Context;
    public Button PurchaseButton;
    public Action<string> OnPurchaseCheck;
    public Image SaleImage;
    public Sprite OwnedBgImage;
    public Sprite NotOwnedBgImage;
    public Text SaleDiscountText;
    private GameObject _effectObj;
    private bool _isButtonRaised;
    
    private void Start()
    {
        // Context.ProductId is read at click time, so a later UpdateBy changes the id that is
        // sent.
        PurchaseButton.onClick.AddListener(() =>
        {
            OnPurchaseCheck.Invoke(Context.ProductId);
        });
    }

    public void UpdateBy(ShopItemContext context)
    {
        Context = context;
        // The sale badge shows only for a positive discount on an unowned item; a discount of 25
        // reads "-25%".
        SaleImage.gameObject.SetActive(Context.SaleDiscount > 0 && !context.IsOwned);
        if (Context.SaleDiscount > 0 && !context.IsOwned)
        {
            SaleDiscountText.text = $"-{Context.SaleDiscount}%";
        }
        Price.text = context.Price;
        Icon.sprite = Resources.Load<Image>("Prefabs/UIPrefabs/Shop/" + context.Icon).sprite;
        // Owned rows get the owned button sprite and the localized received text in place of the
        // price. The Button component is disabled, so clicks do nothing.
        if (context.IsOwned)
        {
            PurchaseButton.image.sprite = OwnedBgImage;
            Price.text = LanguageManager.Instance.GetTextValue("Rwd_received");
            PurchaseButton.enabled = false;
        }
        else
        {
            PurchaseButton.image.sprite = NotOwnedBgImage;
            PurchaseButton.enabled = true;
        }

        Icon.SetNativeSize();
        // The effect from an earlier UpdateBy is destroyed first so effects do not pile up. The
        // effect prefab is optional.
        if (_effectObj != null)
        {
            Destroy(_effectObj);
        }
        var effectPrefab = Resources.Load<GameObject>("Prefabs/EffectPrefabs/Effect_" + context.Icon);
        if (effectPrefab != null)
        {
            var effObj = GameObject.Instantiate(effectPrefab);
            effObj.transform.SetParent(Icon.transform);
            effObj.transform.localPosition = effectPrefab.transform.localPosition;
            effObj.transform.localScale = Vector3.one;
            _effectObj = effObj;
        }

        // _isButtonRaised keeps the 2-unit raise from being applied again when UpdateBy is called
        // more than once.
        if (context.Icon.Contains("6w") && !_isButtonRaised)
        {
            PurchaseButton.transform.localPosition += new Vector3(0, 2, 0);
            _isButtonRaised = true;
        }
    }
}
