/*
 * Opens the SkillCollection window with skill 2 added to the save's unlocked list. It checks the
 * item list, the selected skill's picture and text, the count of unlocked skills, and the unlock
 * panel for the selected skill.
 */
using Xunit;

public class SkillCollectionTests
{
    [Fact]
    public void OpenListsEverySkillAndShowsTheFirst()
    {
        Game.New(save => save.MySkillData.UnlockedSkills.Add(2));
        // The first item starts selected, SkillCount reads 1/3 with one of three skills unlocked,
        // and its UnlockPanel lists the pistol and shotgun icons.
        Assert.Contains("Content\n      SkillItem [on]\n        Icon (Textures/Skills/double_shot)\n" +
                        "      SkillItem [off]\n        Icon (Textures/Skills/slow_motion)\n" +
                        "      SkillItem [off]\n        Icon (Textures/Skills/gold_rush)\n" +
                        "    SelectedItemImage (Textures/Skills/double_shot)\n" +
                        "    SelectedItemDescription \"Fires two bullets at once\"\n    SkillCount \"1/3\"\n" +
                        "    UnlockPanel\n      UnlockText \"\"\n      UnlockIcons\n" +
                        "        GunIcon (Prefabs/UIPrefabs/Common/gun_pistol)\n        GunIcon (Prefabs/UIPrefabs/Common/gun_shotgun)\n    Back\n",
            Host.Do("open SkillCollection"));
    }

    [Fact]
    public void SelectingASkillShowsItInsteadOfThePreviousOne()
    {
        Game.New(save => save.MySkillData.UnlockedSkills.Add(2));
        Host.Do("open SkillCollection");
        var screen = Host.Do("toggle SkillItem#2 on");
        // Turning on the second item turns off the first and switches the picture and text, and
        // for this skill no UnlockPanel appears before Back.
        Assert.Contains("SkillItem [off]\n        Icon (Textures/Skills/double_shot)\n      SkillItem [on]\n", screen);
        Assert.Contains("SelectedItemDescription \"Slows time for a moment\"\n    SkillCount \"1/3\"\n    Back\n", screen);
        // The third skill's panel lists only the shotgun icon.
        Assert.Contains("UnlockIcons\n        GunIcon (Prefabs/UIPrefabs/Common/gun_shotgun)\n    Back\n", Host.Do("toggle SkillItem#3 on"));
        Assert.DoesNotContain("SkillCollection", Host.Do("back"));
    }
}
