/*
 * Opens the Shop window on a wiped save and checks its rows, how owned products are marked, and
 * the purchase flow through IAPManager and WebConfigManager's CanBuy flag. It also checks that a
 * closed shop no longer reacts to the store. IAPManager.Paid decides whether a purchase is
 * answered as paid, and Game.New resets it to false and CanBuy to true.
 */
using System.Text.RegularExpressions;
using Assets.Code.Core.Window;
using Code.Core;
using Code.TemplateData;
using UnityEngine.UI;
using Xunit;

public class ShopTests
{
    [Fact]
    public void OpenListsWhatIsForSaleBetweenThePromptAndTheSpacer()
    {
        Game.New();
        var products = TemplateDataManager.ShopDataManager.DataDict;
        // A temporary product is added to the shared DataDict and removed in the finally, so later
        // tests see the usual catalogue even if opening fails.
        products["shop.bundle"] = new ShopData {ProductId = "shop.bundle", Prefab = "ShopBundle", Icon = "bundle"};
        string screen;
        try
        {
            screen = Host.Do("open Shop");
        }
        finally
        {
            products.Remove("shop.bundle");
        }
        // With the bundle entry in place, three plain ShopItem rows are expected at this depth.
        Assert.Equal(3, Regex.Matches(screen, "\n      ShopItem\n").Count);
        // The prompt row comes first, followed by the no-ads item.
        Assert.Contains("Items\n      ShopItemPrompt\n      ShopItem\n        Icon (Prefabs/UIPrefabs/Shop/noads)", screen);
        Assert.Contains("Sale\n          SaleDiscount \"-30%\"\n        Buy (Textures/ShopItemNotOwned)\n          Price \"$4.99\"", screen);
        Assert.Contains("(Prefabs/UIPrefabs/Shop/gold_6w)", screen);
        // The empty spacer row is the last item before Restore.
        Assert.Contains("      ShopItemEmpty\n    Restore", screen);
        Assert.Equal("Fonts/en", Host.Find<Text>("Price").font.name);
    }

    [Fact]
    public void OwnedProductsShowAsOwnedAndNoAdsLeavesItsProductOut()
    {
        Game.New(save =>
        {
            save.MyStoreData.OwnedProductList.Add("shop.gunsuit");
            // NoAds in the save leaves the no-ads product out of the list entirely.
            save.MyStoreData.NoAds = true;
        });
        var screen = Host.Do("open Shop");
        Assert.DoesNotContain("noads", screen);
        Assert.Contains("Description \"\"\n        Buy (Textures/ShopItemOwned)\n          Price \"Owned\"\n      ShopItem\n", screen);
        // Clicking Buy on this screen opens no Waiting window.
        Host.Find<Button>("Buy").Click();
        Assert.DoesNotContain("Waiting", Host.Screen());
    }

    [Fact]
    public void BuyingAsksTheStoreAndOnlyAPaidAnswerIsOwned()
    {
        Game.New();
        Host.Do("open Shop");
        WebConfigManager.Instance.Config.OtherConfig.CanBuy = false;
        // With CanBuy false, the click shows the beta prompt.
        Assert.Contains("FloatingPrompt \"Purchases are closed during the beta test\" (Textures/PromptGreen)", Host.Do("click Buy#2"));
        WebConfigManager.Instance.Config.OtherConfig.CanBuy = true;
        // The button is clicked directly, so the Waiting window can be seen before time moves on.
        Host.Find<Button>("Buy#2").Click();
        Assert.Contains("\n  Waiting\n", Host.Screen());
        Assert.DoesNotContain("Waiting", Host.Do("wait 0.1"));
        // An unpaid answer closes Waiting within 0.1 seconds but records nothing as owned.
        Assert.Empty(Game.Save.MyStoreData.OwnedProductList);
        IAPManager.Paid = true;
        Assert.Contains("Buy (Textures/ShopItemOwned)\n          Price \"Owned\"", Host.Do("click Buy#2"));
        // Buying the no-ads product on Buy#1 removes it from the list, and the restart then shows
        // that NoAds was saved.
        Assert.DoesNotContain("noads", Host.Do("click Buy#1"));
        Host.Start();
        Assert.True(Game.Save.MyStoreData.NoAds);
        Assert.DoesNotContain("noads", Host.Do("open Shop"));
    }

    [Fact]
    public void BackClosesTheShopAndItNoLongerHearsTheStore()
    {
        Game.New();
        Host.Do("open Shop");
        Assert.DoesNotContain("  Shop\n", Host.Do("back"));
        // Waiting is opened by hand and a purchase is made while no Shop is open, so Waiting still
        // showing after 0.1 seconds means the closed shop no longer handles the store's answer.
        WindowManager.Instance.OpenWindow("Waiting");
        IAPManager.Instance.Purchase("shop.gold6w");
        Assert.Contains("\n  Waiting\n", Host.Do("wait 0.1"));
    }
}
