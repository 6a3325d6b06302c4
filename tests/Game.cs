using System;
using System.IO;
using Assets.Code.GameData;
using Code.Core;
using Code.Settings;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

internal static class Game
{
    public static PlayerData Save
    {
        get { return GameSettings.Instance.PlayerSaveData; }
    }

    // A first start on a clean machine; given a change to the save, a second start with it.
    public static void New(Action<PlayerData> changeSave = null)
    {
        if (Directory.Exists(Application.persistentDataPath))
        {
            Directory.Delete(Application.persistentDataPath, true);
        }
        IAPManager.Paid = false;
        WebConfigManager.Instance.Config.OtherConfig.CanBuy = true;
        Host.Start();
        if (changeSave != null)
        {
            changeSave(Save);
            GameSettings.Save();
            Host.Start();
        }
    }
}
