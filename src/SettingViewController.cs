/*
 * Drives the settings screen and applies saved settings at startup. The static handlers write each
 * value to the player's record data and apply it to the audio mixer, the music source, GameConfig
 * or QualitySettings. LoadSetting replays the saved values through those same handlers; it
 * captures _originalMusicVolume first, so it has to run before music is switched back on. Language
 * and quality scroll pages are mapped to codes through two static tables. A redeem code goes out
 * through DoRedeem's web request, and the reply is parsed and its items granted from Update
 * through _asyncManager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Assets;
using Assets.Code.Core;
using Assets.Code.Core.Log;
using Assets.Code.Core.Window;
using Assets.Code.GameData;
using Assets.Code.Settings;
using Assets.Code.Utils;
using Assets.Code.Views;
using Assets.Code.Views.FloatingWindow;
using Code.Core;
using Code.Settings;
using Code.TemplateData;
using Newtonsoft.Json;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Logger = Assets.Code.Core.Log.Logger;

public class SettingViewController : MonoBehaviour
{
    /// <summary>
    /// Maps a scroll page index to the locale code passed to LanguageManager. A saved LanguageId
    /// must be one of these keys, since OnChangeLanguage and LoadSetting index the table directly.
    /// </summary>
    public static Dictionary<int, string> LanguageId2CodeDict = new Dictionary<int, string>
    {
        {0, "en"},
        {1, "zh-CN"},
        {2, "ja"},
        {3, "ko"},
        {4, "ru"},
        {5, "fr"},
        {6, "de"}
    };

    /// <summary>
    /// Maps a scroll page to a Unity quality level: page 0 is level 0, page 1 is level 2 and page 2
    /// is level 3.
    /// </summary>
    public static Dictionary<int, int> QualityId2CodeDict = new Dictionary<int, int>
    {
        {0, 0},
        {1, 2},
        {2, 3},
    };
    public Toggle MusicToggle;
    public Toggle EffectToggle;
    public Toggle AutoAimToggle;
    public Toggle ShakeScreenToggle;
    public InputField RedeemCodeInputer;
    public HorizontalScrollSnap LanguageScroll;
    public HorizontalScrollSnap QualityScroll;

    /// <summary>
    /// Music level in decibels that is restored when music is turned back on. LoadSetting reads it
    /// from the mixer, or uses -9 when the mixer returns no value.
    /// </summary>
    private static float _originalMusicVolume;
    private string _myWebServiceURL = "http://codes.example/code";
    private AsyncActionManager _asyncManager = new AsyncActionManager();
    /// <summary>
    /// Blocks a second redeem while one is in progress. It is cleared on empty input, or after the
    /// delay queued in DoRedeem.
    /// </summary>
    private bool _redeemClickFlag;
    /// <summary>
    /// Shape of the redeem reply. code starts at -1, so a reply without a code field is handled as
    /// an error, not a success.
    /// </summary>
    private class RedeemResult
    {
        public int code = -1;
        public string items = string.Empty;
    }

    /// <summary>
    /// Listeners and starting scroll pages are set here, before Start moves the language scroll to
    /// its page.
    /// </summary>
    private void Awake()
    {
        MusicToggle.onValueChanged.AddListener(
            arg0 => { OnMusicChanged(arg0); });
        EffectToggle.onValueChanged.AddListener(
            (arg0) => { OnEffectChanged(arg0);});
        AutoAimToggle.onValueChanged.AddListener(
            (arg0) => { OnAutoAimChanged(arg0);});
        ShakeScreenToggle.onValueChanged.AddListener(
            (arg0) => { OnShakeScreenChanged(arg0);});
        LanguageScroll.OnSelectionChangeEndEvent.AddListener(OnChangeLanguage);
        LanguageScroll.StartingScreen = GameSettings.Instance.PlayerSaveData.MyRecordData.LanguageId;

        QualityScroll.OnSelectionChangeEndEvent.AddListener(OnChangeQuality);
        QualityScroll.StartingScreen = GameSettings.Instance.PlayerSaveData.MyRecordData.QualityId;
    }

    private void Start()
    {
        // Assigning isOn raises onValueChanged when the value differs, so these lines also apply
        // the saved state through the handlers attached in Awake.
        MusicToggle.isOn = GameSettings.Instance.PlayerSaveData.MyRecordData.IsMusicOn;
        EffectToggle.isOn = GameSettings.Instance.PlayerSaveData.MyRecordData.IsEffectOn;
        AutoAimToggle.isOn = GameSettings.Instance.PlayerSaveData.MyRecordData.IsAutoAimOn;
        ShakeScreenToggle.isOn = GameSettings.Instance.PlayerSaveData.MyRecordData.IsShakeScreenOn;
        LanguageScroll.GoToScreen(LanguageScroll.StartingScreen);
    }

    private void OnEnable()
    {
        GameController.Instance.RegisterBackButton(OnBack);
    }

    private void OnDisable()
    {
        GameController.Instance.UnRegisterBackButton(OnBack);
    }

    protected static void OnMusicChanged(bool isOn)
    {
        // -80 dB silences the music group. Turning music on restores the level captured in
        // LoadSetting; that level is 0 if LoadSetting has not run.
        SoundManager.Instance.MasterAudioMixer.SetFloat("MusicVolume", isOn ? _originalMusicVolume : -80);
        if (isOn)
        {
            SoundManager.Instance.MusicAudioSource.Play();
        }
        else
        {
            SoundManager.Instance.MusicAudioSource.Stop();
        }
        GameSettings.Instance.PlayerSaveData.MyRecordData.IsMusicOn = isOn;
    }
    
    protected static void OnEffectChanged(bool isOn)
    {
        // Effects switch between a fixed 0 dB and -80 dB, not a stored level.
        SoundManager.Instance.MasterAudioMixer.SetFloat("SoundEffectVolume", isOn ? 0 : -80);
        GameSettings.Instance.PlayerSaveData.MyRecordData.IsEffectOn = isOn;
    }

    protected static void OnAutoAimChanged(bool isOn)
    {
        GameSettings.Instance.PlayerSaveData.MyRecordData.IsAutoAimOn = isOn;
        GameConfig.Instance.AutoAimAngle = isOn;
    }

    protected static void OnShakeScreenChanged(bool isOn)
    {
        GameSettings.Instance.PlayerSaveData.MyRecordData.IsShakeScreenOn = isOn;
    }

    public void OnChangeLanguage(int page)
    {
        Debug.Log("Language change " + page);
        GameSettings.Instance.PlayerSaveData.MyRecordData.LanguageId = page;         
        LanguageManager.Instance.ChangeLanguage(LanguageId2CodeDict[page]);
    }
    
    /// <summary>
    /// A page that is not a key falls back to the first entry the dictionary enumerates, and that
    /// entry's page is the one saved. For example, page 1 saves QualityId 1 and sets level 2, while
    /// page 7 is replaced by the first entry's page and level.
    /// </summary>
    private static void OnChangeQuality(int page)
    {
        Debug.Log("Quality change " + page);
        int quality = 0;
        if (!QualityId2CodeDict.ContainsKey(page))
        {
            KeyValuePair<int, int> first = QualityId2CodeDict.First();
            quality = first.Value; 
            page = first.Key;
        }
        else
        {
            quality = QualityId2CodeDict[page];
        }

        GameSettings.Instance.PlayerSaveData.MyRecordData.QualityId = page; 
        // Passing true also applies the quality changes that are expensive to switch.
        QualitySettings.SetQualityLevel(quality, true);
    }

    public void Restore()
    {
        IAPManager.Instance.RestorePurchases();
    }

    public void OnTransfer()
    {
        WindowManager.Instance.OpenWindow("TransferWindow");
    }
    
    /// <summary>
    /// Settings are saved when leaving the screen, which persists every change the handlers made to
    /// record data.
    /// </summary>
    public void OnBack()
    {
        WindowManager.Instance.CloseWindow("Setting");
        GameSettings.Save();
    }

    public void OnRealName()
    {
        // Result codes 1010 and 0 show the success prompt and 1015 shows the failure prompt; any
        // other code is only logged.
        GameController.Instance.AntiAddictionManager.OpenRealName((result, msg) =>
        {
            var resultMsg = Assets.AntiAddictionManager.CallbackCodeToString(result);
            Debug.LogFormat("open real name, result={0}({1}), msg={2}", result, resultMsg, msg);
            switch (result)
            {
                case 1010:
                    FloatingWindowController.SimpleFloatPrompt(LanguageManager.Instance.GetTextValue("UI_REALNAME_verifyOK"), FloatingWindowType.Green);
                    break;
                case 1015:
                    FloatingWindowController.SimpleFloatPrompt(LanguageManager.Instance.GetTextValue("UI_REALNAME_verifyFail"), FloatingWindowType.Red);
                    break;
                case 0:
                    FloatingWindowController.SimpleFloatPrompt(LanguageManager.Instance.GetTextValue("UI_REALNAME_verifyOK"), FloatingWindowType.Green);
                    break;
            }
        });
    }

    /// <summary>
    /// The flag is set before the empty check so repeated clicks are ignored. An empty code clears
    /// it right away, because no request follows.
    /// </summary>
    public void OnRedeem()
    {
        if (_redeemClickFlag)
        {
            return;
        }
        _redeemClickFlag = true;
        var redeemCode = RedeemCodeInputer.text;
        if (string.IsNullOrEmpty(redeemCode))
        {
            _redeemClickFlag = false;
            return;
        }

        StartCoroutine( DoRedeem(redeemCode, (obj) =>
        {
            // The reply is handled from Update through the async queue, not inside the coroutine.
            _asyncManager.RegisterAction(() =>
            {
                Logger.Log("redeem :" + obj);
                var result = new RedeemResult();
                // Only fields present in the reply overwrite the defaults in result.
                JsonConvert.PopulateObject(obj, result);
                if (result.code == 0)
                {
                    if(string.IsNullOrEmpty(result.items))
                    {
                        return;
                    }
                    var items = PlayerData.SimpleItemNum.ParseSimpleItemList(result.items);

                    List<PlayerData.SimpleItemNum> newWeapons = new List<PlayerData.SimpleItemNum>();
                    var i = 0;
                    // Gold goes to CoinController from the screen centre, weapons are held for the
                    // NewWeapon window, and any other id goes to the inventory. Only non-weapon
                    // items with a template get a prompt, and i advances only for those, so
                    // prompts are staggered: gold followed by a potion get delays 0 and 1.
                    foreach (var item in items)
                    {
                        var itemData = TemplateDataManager.ItemTemplateManager.Get(item.ItemId);
                        var isPrompt = true;
                        if (item.ItemId == CoinController.GoldItemId)
                        {
                            CoinController.AddObject(new Vector3(Screen.width/2, Screen.height/2), CoinController.Type.Gold, item.Num, "redeem_code");
                        }
                        else if (itemData != null && itemData.Type == ItemType.Weapon)
                        {
                            newWeapons.Add(item);
                            isPrompt = false;
                        }
                        else
                        {
                            GameSettings.Instance.PlayerSaveData.Inventory.Add(item.ItemId, item.Num, "redeem_code");
                        }
                        if (isPrompt && itemData != null)
                        {
                            var msg = LanguageManager.Instance.GetTextValue("Rwd_receive") + " " + itemData.Name + " X " +
                                      item.Num;
                            var delay = 0.0f + (i++);
                            FloatingWindowController.SimpleFloatPrompt(msg, FloatingWindowType.Green, delay);
                        }
                    }
                    
                    // Each weapon is unlocked in product data, passed to ItemReturnGoldUtil and
                    // queued in the window context. Those ids are then copied into
                    // GameController.NewWeaponId, skipping any already queued.
                    if (newWeapons.Count > 0)
                    {
                        var windowContext = new NewWeaponContext
                        {
                            Type = NewWeaponContext.ContentType.Weapon,
                        };
                        var productData = GameSettings.Instance.PlayerSaveData.ProductData;
                        var itemReturnUtil = new ItemReturnGoldUtil();
                        foreach (var item in newWeapons)
                        {
                            itemReturnUtil.AddItem(item.ItemId);
                            productData.UnlockItem(item.ItemId);
                            windowContext.WeaponId.Enqueue(item.ItemId);
                        }
                        
                        foreach (var itemId in windowContext.WeaponId)
                        {
                            if (!GameController.Instance.NewWeaponId.Contains(itemId))
                            {
                                GameController.Instance.NewWeaponId.Enqueue(itemId);
                            }
                        }
                        
                        // The top canvas is hidden when the NewWeapon window opens and shown again
                        // through its second callback. ReturnMoney is called after the window has
                        // been requested.
                        WindowManager.Instance.OpenWindow("NewWeapon", 
                            window => { GlobalNofitier.Instance.Send(GlobalEvent.UITopCanvasHideEvent,GlobalEventArgs.DefaultNothing);},
                            (arg1, arg2) => { GlobalNofitier.Instance.Send(GlobalEvent.UITopCanvasShowEvent,GlobalEventArgs.DefaultNothing);},
                            windowContext);
                        itemReturnUtil.ReturnMoney();
                    }
                }
                else
                {
                    var msg = LanguageManager.Instance.GetTextValue("UI_ERROR_UNKOWN");
                    // Codes 100, 101 and 102 get specific messages. Any other nonzero code,
                    // including the default -1, keeps the generic message.
                    switch (result.code)
                    {
                        case 100:
                            msg = LanguageManager.Instance.GetTextValue("UI_ERROR_EXCHANGE_CODE_NOT_FOUND");
                            break;
                        case 101:
                            msg = LanguageManager.Instance.GetTextValue("UI_ERROR_EXCHANGE_CODE_USED");
                            break;
                        case 102:
                            msg = LanguageManager.Instance.GetTextValue("UI_ERROR_EXCHANGE_CODE_SAME_TYPE");
                            break;
                    }

                    FloatingWindowController.SimpleFloatPrompt(msg, FloatingWindowType.Red);
                }
            });
        }));
    }

    /// <summary>
    /// Opens the Waiting window and sends a GET with the escaped uid and code. After the response,
    /// it closes Waiting and hands the raw reply text to callback. The click flag is cleared
    /// through MyUtils.DelayTask with a 3.0 delay, so a new redeem can start only after that.
    /// </summary>
    IEnumerator DoRedeem(string redeemcode, Action<string> callback)
    {
        WindowManager.Instance.OpenWindow("Waiting");
        var uid = GameSettings.Instance.PlayerSaveData.MyRecordData.GetUid();
        var www = new WWW(_myWebServiceURL + "/exchange.php?&uid=" + WWW.EscapeURL(uid) + "&code=" + WWW.EscapeURL(redeemcode));
        yield return www;
        StartCoroutine(MyUtils.DelayTask(3.0f, () => { _redeemClickFlag = false; }, true));
        WindowManager.Instance.CloseWindow("Waiting");
        callback?.Invoke(www.text);
    }

    void Update()
    {
        _asyncManager.ExecuteAsyncAction();
    }

    /// <summary>
    /// The mixer's music level is read before OnMusicChanged runs, because that handler restores
    /// it. LanguageId -1 means no language has been chosen yet: a Chinese or Simplified Chinese
    /// system language picks 1 (zh-CN), and any other picks 0 (en).
    /// </summary>
    public static void LoadSetting()
    {
        if (!SoundManager.Instance.MasterAudioMixer.GetFloat("MusicVolume", out _originalMusicVolume))
        {
            _originalMusicVolume = -9.0f;
        }

        OnMusicChanged(GameSettings.Instance.PlayerSaveData.MyRecordData.IsMusicOn);
        OnEffectChanged(GameSettings.Instance.PlayerSaveData.MyRecordData.IsEffectOn);
        OnAutoAimChanged(GameSettings.Instance.PlayerSaveData.MyRecordData.IsAutoAimOn);
        OnShakeScreenChanged(GameSettings.Instance.PlayerSaveData.MyRecordData.IsShakeScreenOn);
        OnChangeQuality(GameSettings.Instance.PlayerSaveData.MyRecordData.QualityId);

        if (GameSettings.Instance.PlayerSaveData.MyRecordData.LanguageId == -1)
        {
            if (Application.systemLanguage == SystemLanguage.ChineseSimplified ||
                Application.systemLanguage == SystemLanguage.Chinese)
            {
                GameSettings.Instance.PlayerSaveData.MyRecordData.LanguageId = 1;
            }
            else
            {
                GameSettings.Instance.PlayerSaveData.MyRecordData.LanguageId = 0;
            }
        }
        LanguageManager.Instance.ChangeLanguage(LanguageId2CodeDict[GameSettings.Instance.PlayerSaveData.MyRecordData.LanguageId]);
        MyUtils.UpdateTextFont();
    }
}
