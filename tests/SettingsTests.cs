/*
 * Covers the Settings window: how a start applies saved options to the mixer, music, quality and
 * language, how toggles and swipes write back to the save, and which buttons open other windows or
 * ask the store and the real-name check. Host.Do and Host.Screen return a text dump of the UI
 * whose tail reports the mixer, music, quality and language state.
 */
using System.Globalization;
using Assets.Code.Settings;
using Code.Core;
using Code.Settings;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void StartAppliesTheSaveAndAFirstStartTakesTheSystemLanguage()
    {
        var culture = CultureInfo.CurrentUICulture;
        try
        {
            // The culture is set before Game.New, so the first start on the wiped save picks
            // zh-CN, and the finally puts the old culture back for later tests even if the start
            // throws.
            CultureInfo.CurrentUICulture = new CultureInfo("zh-CN");
            Game.New(save =>
            {
                save.MyRecordData.IsMusicOn = false;
                // The QualityId of 7 comes back as 0 after the start, as the last assertion shows.
                save.MyRecordData.QualityId = 7;
            });
        }
        finally
        {
            CultureInfo.CurrentUICulture = culture;
        }
        // Music off in the save gives -80 on MusicVolume and stops the music.
        Assert.EndsWith("mixer MusicVolume=-80 SoundEffectVolume=0, music stopped, quality 0, language zh-CN\n", Host.Screen());
        Assert.Equal(1, Game.Save.MyRecordData.LanguageId);
        Assert.Equal(0, Game.Save.MyRecordData.QualityId);
    }

    [Fact]
    public void OpenShowsTheSaveAndTheBackKeyReachesTheWindowOnlyWhileItIsOpen()
    {
        Game.New(save =>
        {
            save.MyRecordData.IsEffectOn = false;
            save.MyRecordData.IsAutoAimOn = true;
            save.MyRecordData.LanguageId = 2;
            save.MyRecordData.QualityId = 1;
        });
        Host.Do("open Shop");
        var screen = Host.Do("open Setting");
        // Quality pages map to levels plus one: QualityId 1 shows quality 2 here, and in
        // QualityPageSetsItsLevel swiping to page 2 gives quality 3. LanguageId 2 gives ja.
        Assert.Contains("Music [on]\n    Effect [off]\n    AutoAim [on]\n    ShakeScreen [on]\n    Language page 2\n    Quality page 1\n", screen);
        Assert.EndsWith("SoundEffectVolume=-80, music playing, quality 2, language ja\n", screen);
        // Clicking Back#2 closes Settings but leaves Shop open, and the back key then closes Shop.
        Assert.Contains("  Shop\n", Host.Do("click Back#2"));
        Assert.DoesNotContain("  Shop\n", Host.Do("back"));
    }

    [Fact]
    public void TogglesApplyAtOnceAndTheNextStartHasThemAfterBack()
    {
        Game.New();
        Host.Do("open Setting");
        Assert.Contains("mixer MusicVolume=-80 SoundEffectVolume=0, music stopped", Host.Do("toggle Music off"));
        // Turning music back on restores -4 on MusicVolume and restarts playback.
        Assert.Contains("mixer MusicVolume=-4 SoundEffectVolume=0, music playing", Host.Do("toggle Music on"));
        Host.Do("toggle Effect off");
        Host.Do("toggle AutoAim on");
        // The dump still shows SoundEffectVolume at -80, left from turning Effect off.
        Assert.Contains("SoundEffectVolume=-80", Host.Do("toggle ShakeScreen off"));
        Assert.True(GameConfig.Instance.AutoAimAngle);
        Host.Do("back");
        // The back key closes the window before Host.Start, so the next start finds all four
        // toggles saved.
        Host.Start();
        Assert.Contains("Music [on]\n    Effect [off]\n    AutoAim [on]\n    ShakeScreen [off]\n", Host.Do("open Setting"));
    }

    [Fact]
    public void QualityPageSetsItsLevel()
    {
        Game.New();
        Host.Do("open Setting");
        Assert.Contains("quality 3,", Host.Do("swipe Quality 2"));
        Assert.Equal(2, Game.Save.MyRecordData.QualityId);
    }

    [Fact]
    public void RealNamePromptIsInTheChosenLanguageAndFollowsTheAnswer()
    {
        Game.New();
        Host.Do("open Setting");
        // Before any AnswerCode is set, the check reports failure in English.
        Assert.Contains("FloatingPrompt \"Real-name verification failed\" (Textures/PromptRed)", Host.Do("click RealName"));
        Host.Do("swipe Language 2");
        Assert.Equal(2, Game.Save.MyRecordData.LanguageId);
        GameController.Instance.AntiAddictionManager.AnswerCode = 1010;
        // After the swipe to language page 2, answer code 1010 gives a green success prompt in
        // Japanese.
        Assert.Contains("FloatingPrompt \"本人確認が完了しました\" (Textures/PromptGreen)", Host.Do("click RealName"));
        Host.Do("wait 2");
        GameController.Instance.AntiAddictionManager.AnswerCode = 0;
        // After a 2-second wait, answer code 0 also gives a green prompt.
        Assert.Contains("(Textures/PromptGreen)", Host.Do("click RealName"));
    }

    [Fact]
    public void TransferOpensItsWindow()
    {
        Game.New();
        Host.Do("open Setting");
        Assert.Contains("\n  TransferWindow\n", Host.Do("click Transfer"));
    }

    [Fact]
    public void RestoreFromSettingsAndShopOwnsOnlyWhatTheStoreWasPaidFor()
    {
        Game.New();
        Host.Do("open Setting");
        Host.Do("click Restore");
        // Restore adds nothing while IAPManager.Paid is false, which is how Game.New leaves it.
        Assert.Empty(Game.Save.MyStoreData.OwnedProductList);
        IAPManager.Paid = true;
        IAPManager.Instance.Purchase("shop.gunsuit");
        Host.Do("wait 0.1");
        // The list is cleared after the purchase, so the next check depends on Restore alone.
        Game.Save.MyStoreData.OwnedProductList.Clear();
        Host.Do("click Restore");
        Assert.Equal(new[] {"shop.gunsuit"}, Game.Save.MyStoreData.OwnedProductList);
        Game.Save.MyStoreData.OwnedProductList.Clear();
        Host.Do("open Shop");
        // The Shop window's Restore fills the list in the same way.
        Host.Do("click Restore#2");
        Assert.Equal(new[] {"shop.gunsuit"}, Game.Save.MyStoreData.OwnedProductList);
    }
}
