/*
 * Drives the redeem-code field of the Settings window against a local RedeemServer and checks the
 * rewards written to the save and the prompt for each refusal. xUnit builds a new class instance
 * for each test, so each test gets its own server from the constructor, and Game.New wipes the
 * save first.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using Assets.Code.Core.Window;
using Code.Core;
using UnityEngine.UI;
using Xunit;

public class RedeemTests
{
    // A server of its own, with fresh codes, that the game reaches through the proxy setting.
    public RedeemTests()
    {
        // The game's HTTP traffic reaches this server through HttpClient.DefaultProxy, which
        // points at whatever Port the server reports.
        var server = new RedeemServer(0, Path.Combine(AppContext.BaseDirectory, "codes.txt"));
        HttpClient.DefaultProxy = new WebProxy("http://127.0.0.1:" + server.Port);
    }

    [Fact]
    public void ACodeGivesGoldItemsAndWeaponsAndPaysBackAWeaponAlreadyOwned()
    {
        // Weapon 1001 is already owned before the first code is redeemed.
        Game.New(save => save.ProductData.UnlockItem(1001));
        Host.Do("open Setting");
        Host.Do("type RedeemCode WELCOME");
        Host.Find<Button>("Redeem").Click();
        // The Button is clicked directly, without advancing time, so the Waiting window stays up
        // until the wait below.
        Assert.Contains("\n  Waiting\n", Host.Screen());
        var screen = Host.Do("wait 0.1");
        Assert.Contains("FloatingPrompt \"Received Gold X 500\" (Textures/PromptGreen)", screen);
        Assert.Contains("\n  NewWeapon\n", screen);
        Assert.DoesNotContain("Waiting", screen);
        Assert.DoesNotContain("TopCanvas", screen);
        WindowManager.Instance.CloseWindow("NewWeapon");
        Assert.StartsWith("TopCanvas", Host.Screen());
        // The 3-second wait keeps the next click clear of the last answer; the second test shows
        // that a click too soon after an answer grants nothing.
        Host.Do("wait 3");
        Host.Do("type RedeemCode PISTOL");
        Host.Do("click Redeem");
        Assert.Equal(new[] {1001, 1002}, GameController.Instance.NewWeaponId);
        Host.Do("click Back");
        Host.Start();
        // Read after Host.Start reloads the save, the expected 900 adds two 200 amounts to the 500
        // that WELCOME's prompt reports.
        Assert.Equal(500 + 200 + 200, Game.Save.Inventory.Items[1]);
        Assert.Equal(2, Game.Save.Inventory.Items[2001]);
        Assert.Equal(3, Game.Save.Inventory.Items[9001]);
        Assert.Equal(new[] {1001, 1002}, Game.Save.ProductData.UnlockedItems);
    }

    [Fact]
    public void EachRefusalShowsItsPromptAndClicksWaitForTheLastAnswer()
    {
        Game.New();
        Host.Do("open Setting");
        Assert.DoesNotContain("FloatingPrompt", Host.Do("click Redeem"));
        Host.Do("type RedeemCode NOPE");
        Assert.Contains("FloatingPrompt \"This code does not exist\" (Textures/PromptRed)", Host.Do("click Redeem"));
        Host.Do("type RedeemCode SPRING1");
        // This click comes right after the NOPE answer and grants no gold, while after the
        // 3-second wait the same code gives 100.
        Host.Do("click Redeem");
        Assert.False(Game.Save.Inventory.Items.ContainsKey(1));
        Host.Do("wait 3");
        Host.Do("click Redeem");
        Assert.Equal(100, Game.Save.Inventory.Items[1]);
        Host.Do("wait 3");
        Assert.Contains("\"This code has been used\" (Textures/PromptRed)", Host.Do("click Redeem"));
        Host.Do("click Back");
        Host.Start();
        Host.Do("open Setting");
        // After a restart, SPRING2 is refused because a code of the same kind as SPRING1 was
        // already redeemed.
        Host.Do("type RedeemCode SPRING2");
        Assert.Contains("\"You have redeemed a code of this kind already\" (Textures/PromptRed)", Host.Do("click Redeem"));
    }
}
