using Code.Settings;
using UnityEngine;

namespace Assets.Code.Views
{
    // The coins that fly from a position to the gold counter. Nothing is drawn here, so they land
    // at once and give their gold.
    public static class CoinController
    {
        public const int GoldItemId = 1;

        public enum Type
        {
            Gold
        }

        public static void AddObject(Vector3 position, Type type, int num, string reason)
        {
            GameSettings.Instance.PlayerSaveData.Inventory.Add(GoldItemId, num, reason);
        }
    }
}
