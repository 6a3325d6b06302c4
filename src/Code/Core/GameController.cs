using System;
using System.Collections.Generic;
using Assets;
using Code.Settings;
using UnityEngine;

namespace Code.Core
{
    // One in the main scene: loads the save, applies the settings, and hands the device's back key
    // to the newest window that asked for it.
    public class GameController : MonoBehaviour
    {
        private readonly List<Action> _backButtons = new List<Action>();

        public static GameController Instance { get; private set; }

        public AntiAddictionManager AntiAddictionManager = new AntiAddictionManager();
        public Queue<int> NewWeaponId = new Queue<int>();

        private void Awake()
        {
            Instance = this;
            GameSettings.Load();
        }

        private void Start()
        {
            SettingViewController.LoadSetting();
        }

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.Escape) && _backButtons.Count > 0)
            {
                _backButtons[_backButtons.Count - 1]();
            }
        }

        public void RegisterBackButton(Action onBack)
        {
            _backButtons.Add(onBack);
        }

        public void UnRegisterBackButton(Action onBack)
        {
            _backButtons.Remove(onBack);
        }
    }
}
