using Assets.Code.GameData;
using Newtonsoft.Json;
using UnityEngine;

namespace Code.Settings
{
    public class GameSettings
    {
        private const string SaveKey = "PlayerSaveData";

        public static GameSettings Instance { get; private set; }

        public PlayerData PlayerSaveData;

        // Reads the save from PlayerPrefs, or makes a new one and writes it at once, so that its uid stays.
        public static void Load()
        {
            var json = PlayerPrefs.GetString(SaveKey);
            Instance = new GameSettings
            {
                PlayerSaveData = string.IsNullOrEmpty(json) ? new PlayerData() : JsonConvert.DeserializeObject<PlayerData>(json)
            };
            if (string.IsNullOrEmpty(json))
            {
                Save();
            }
        }

        public static void Save()
        {
            PlayerPrefs.SetString(SaveKey, JsonConvert.SerializeObject(Instance.PlayerSaveData));
            PlayerPrefs.Save();
        }
    }
}
