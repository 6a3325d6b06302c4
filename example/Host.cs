// The host's part: what the Unity player and the editor's scene and prefabs hold, built in code.
// It runs the frames, takes commands and prints the screen as text. Tests reuse its scene.
using System;
using System.Linq;
using System.Text;
using System.Threading;
using Assets.Code.Core;
using Assets.Code.Core.Window;
using Assets.Code.Views.FloatingWindow;
using Assets.Code.Views.Shope;
using Assets.Code.Views.SkillCollection;
using Code.Core;
using SmartLocalization;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

/// <summary>
/// Static harness over the scene: Start builds it once, Do applies one command and advances frames,
/// and Screen prints the live object tree as indented text.
/// </summary>
public static class Host
{
    /// <summary>
    /// Every simulated frame advances the clock by this step, so "wait 1" runs about ten frames,
    /// since the loop keeps adding the step until it reaches the requested seconds.
    /// </summary>
    private const float FrameSeconds = 0.1f;
    /// <summary>
    /// Must match WindowManager's window path, because OpenWindow loads Windows + name and the
    /// builders below are registered under the same full path.
    /// </summary>
    private const string Windows = "Prefabs/UIPrefabs/Windows/";
    private const string Shop = "Prefabs/UIPrefabs/Shop/";

    // Starts the player and loads the main scene: the canvas, the game controller with the store,
    // and the sound manager with its mixer.
    public static void Start()
    {
        PlayerLoop.Start();
        // Prefabs are registered before any component exists, so a load made while the scene is
        // being built already finds its builder.
        RegisterPrefabs();
        var topCanvas = new GameObject("TopCanvas");
        // Only UITopCanvasShowEvent leaves the top canvas active; any other event, including
        // UITopCanvasHideEvent, deactivates it.
        GlobalNofitier.Instance.Received += (globalEvent, args) => topCanvas.SetActive(globalEvent == GlobalEvent.UITopCanvasShowEvent);
        // The canvas object carries WindowManager, whose Awake sets WindowManager.Instance, which
        // Do's open command and the floating prompts rely on.
        new GameObject("Canvas").AddComponent<WindowManager>();
        var game = new GameObject("GameController");
        game.AddComponent<IAPManager>();
        game.AddComponent<GameController>();
        var sound = new GameObject("SoundManager").AddComponent<SoundManager>();
        sound.MasterAudioMixer = new AudioMixer();
        // These exposed mixer values are the ones Screen prints as "mixer MusicVolume=...
        // SoundEffectVolume=...".
        sound.MasterAudioMixer.Exposed["MusicVolume"] = -4;
        sound.MasterAudioMixer.Exposed["SoundEffectVolume"] = 0;
        // Music and sound effects use separate sources on the same object; Screen reports only
        // whether the music source is playing.
        sound.MusicAudioSource = sound.gameObject.AddComponent<AudioSource>();
        sound.SfxAudioSource = sound.gameObject.AddComponent<AudioSource>();
        // A first frame runs before Main prints the screen, so the scene's per-frame work has
        // happened once.
        PlayerLoop.Frame(FrameSeconds);
    }

    /// <summary>
    /// Runs one command, lets the scene settle, and returns the new screen; an unknown verb returns
    /// the help text without running any frame.
    /// </summary>
    public static string Do(string command)
    {
        // The split keeps at most three words, so everything after the second word stays together:
        // "type RedeemCode AB CD" gives the text "AB CD".
        var words = command.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words[0])
        {
            case "open":
                WindowManager.Instance.OpenWindow(words[1]);
                break;
            case "click":
                // Find throws ArgumentException for an unknown name, which Main catches and prints
                // instead of a screen.
                Find<Button>(words[1]).Click();
                break;
            case "toggle":
                // Any third word other than "on" turns the toggle off.
                Find<Toggle>(words[1]).isOn = words[2] == "on";
                break;
            case "swipe":
                Find<HorizontalScrollSnap>(words[1]).GoToScreen(int.Parse(words[2]));
                break;
            case "type":
                // "type Name" with no text clears the field.
                Find<InputField>(words[1]).text = words.Length > 2 ? words[2] : string.Empty;
                break;
            case "back":
                // The Escape press is read by GameController.Update, which calls the most recently
                // registered back handler.
                Input.Press(KeyCode.Escape);
                break;
            case "wait":
                // The limit is parsed again on each pass; "wait 0.3" runs frames at 0, 0.1 and 0.2
                // elapsed seconds.
                for (var waited = 0f; waited < float.Parse(words[1]); waited += FrameSeconds)
                {
                    PlayerLoop.Frame(FrameSeconds);
                }
                break;
            default:
                return "commands: open W, click B, toggle T on|off, swipe S page, type I text, back, wait seconds\n";
        }
        // A few frames, waiting for any web request to come back.
        for (var i = 0; i < 5; i++)
        {
            // Before each of the five frames, the loop polls every 5 ms until PlayerLoop.Busy
            // clears.
            while (PlayerLoop.Busy)
            {
                Thread.Sleep(5);
            }
            PlayerLoop.Frame(FrameSeconds);
        }
        return Screen();
    }

    // An active object by name; "Name#2" is the second of that name.
    public static T Find<T>(string name) where T : Component
    {
        // "Buy#2" splits into "Buy" and "2", giving index 1, the second match; a name without #
        // takes the first match.
        var parts = name.Split('#');
        // Matches are filtered by exact GameObject name, in the order FindObjectsOfType returns
        // them.
        var found = UnityEngine.Object.FindObjectsOfType<T>().Where(component => component.gameObject.name == parts[0]).ToList();
        var index = parts.Length > 1 ? int.Parse(parts[1]) - 1 : 0;
        // Asking for more matches than exist throws ArgumentException naming the type and the full
        // name, e.g. "no Button Buy#3".
        return index < found.Count ? found[index] : throw new ArgumentException("no " + typeof(T).Name + " " + name);
    }

    // Every active object with its text, toggle, input, image and page, then the sound, quality and language.
    public static string Screen()
    {
        var screen = new StringBuilder();
        foreach (var root in PlayerLoop.RootObjects)
        {
            // Each root is printed with its subtree, then a single status line follows the tree.
            Print(root, 0, screen);
        }
        var sound = SoundManager.Instance;
        screen.AppendLine("mixer " + string.Join(" ", sound.MasterAudioMixer.Exposed.Select(p => p.Key + "=" + p.Value)) +
                          ", music " + (sound.MusicAudioSource.isPlaying ? "playing" : "stopped") +
                          ", quality " + QualitySettings.GetQualityLevel() + ", language " + LanguageManager.Instance.CurrentLanguage);
        return screen.ToString();
    }

    private static void Print(GameObject gameObject, int depth, StringBuilder screen)
    {
        // activeSelf is checked, so an inactive object hides its whole subtree from the screen.
        if (!gameObject.activeSelf)
        {
            return;
        }
        // Each depth level indents by two spaces.
        screen.Append(new string(' ', depth * 2)).Append(gameObject.name);
        var text = gameObject.GetComponent<Text>();
        var toggle = gameObject.GetComponent<Toggle>();
        var input = gameObject.GetComponent<InputField>();
        var image = gameObject.GetComponent<Image>();
        var scroll = gameObject.GetComponent<HorizontalScrollSnap>();
        // A line reads like: name, "text" in quotes, [on] or [off] for a toggle, <input> in angle
        // brackets, (sprite) in parentheses, then "page N".
        screen.Append(text != null ? " \"" + text.text + "\"" : "")
            .Append(toggle != null ? (toggle.isOn ? " [on]" : " [off]") : "")
            .Append(input != null ? " <" + input.text + ">" : "")
            .Append(image?.sprite != null ? " (" + image.sprite.name + ")" : "")
            .Append(scroll != null ? " page " + scroll.CurrentPage : "")
            .AppendLine();
        for (var i = 0; i < gameObject.transform.childCount; i++)
        {
            Print(gameObject.transform.GetChild(i).gameObject, depth + 1, screen);
        }
    }

    private static void RegisterPrefabs()
    {
        // Each builder recreates in code the child objects that the view controller's fields
        // expect; the child names are the ones Do and Find use.
        Prefab(Windows + "Setting", window =>
        {
            var view = window.AddComponent<SettingViewController>();
            view.MusicToggle = Child<Toggle>(window, "Music");
            view.EffectToggle = Child<Toggle>(window, "Effect");
            view.AutoAimToggle = Child<Toggle>(window, "AutoAim");
            view.ShakeScreenToggle = Child<Toggle>(window, "ShakeScreen");
            view.LanguageScroll = Child<HorizontalScrollSnap>(window, "Language");
            view.QualityScroll = Child<HorizontalScrollSnap>(window, "Quality");
            view.RedeemCodeInputer = Child<InputField>(window, "RedeemCode");
            Button(window, "Redeem", view.OnRedeem);
            Button(window, "Restore", view.Restore);
            Button(window, "Transfer", view.OnTransfer);
            Button(window, "RealName", view.OnRealName);
            Button(window, "Back", view.OnBack);
        });
        Prefab(Windows + "Shop", window =>
        {
            var view = window.AddComponent<ShopViewController>();
            view.ItemParent = Child<Transform>(window, "Items");
            Button(window, "Restore", view.OnRestorePurchase);
            Button(window, "Back", view.OnBack);
        });
        Prefab(Shop + "ShopItem", item =>
        {
            var view = item.AddComponent<ShopItemController>();
            view.Icon = Child<Image>(item, "Icon");
            view.Name = Child<Text>(item, "Name");
            view.Description = Child<Text>(item, "Description");
            view.SaleImage = Child<Image>(item, "Sale");
            // SaleDiscount is nested under the Sale image, and Price under the Buy button, which
            // also gets an Image.
            view.SaleDiscountText = Child<Text>(view.SaleImage.gameObject, "SaleDiscount");
            view.PurchaseButton = Child<Button>(item, "Buy");
            view.PurchaseButton.gameObject.AddComponent<Image>();
            view.Price = Child<Text>(view.PurchaseButton.gameObject, "Price");
            view.OwnedBgImage = Resources.Load<Sprite>("Textures/ShopItemOwned");
            view.NotOwnedBgImage = Resources.Load<Sprite>("Textures/ShopItemNotOwned");
        });
        // Empty builders produce a bare named object, enough for a load or an OpenWindow of that
        // path to succeed.
        Prefab(Shop + "ShopItemPrompt", item => { });
        Prefab(Shop + "ShopItemEmpty", item => { });
        // The skill item and gun icon are not registered under a resource path; they are handed
        // directly to the skill collection view as its prefabs.
        var skillItem = GameObject.Prefab("SkillItem", () => Make("SkillItem", item =>
        {
            // The Toggle is added first because SkillItemViewController's Awake fetches it with
            // GetComponent.
            item.AddComponent<Toggle>();
            item.AddComponent<SkillItemViewController>().Icon = Child<Image>(item, "Icon");
        }));
        var gunIcon = GameObject.Prefab("GunIcon", () => Make("GunIcon", icon => icon.AddComponent<Image>()));
        Prefab(Windows + "SkillCollection", window =>
        {
            var view = window.AddComponent<SkillCollectionViewController>();
            view.ItemPrefab = skillItem;
            view.GunIconImagePrefab = gunIcon;
            view.ContentGroup = Child<ToggleGroup>(window, "Content");
            view.SelectedItemImage = Child<Image>(window, "SelectedItemImage");
            view.SelectedItemDescriptionText = Child<Text>(window, "SelectedItemDescription");
            view.SkillCountText = Child<Text>(window, "SkillCount");
            view.UnlockPanel = Child<Transform>(window, "UnlockPanel").gameObject;
            view.SelectedItemUnlockText = Child<Text>(view.UnlockPanel, "UnlockText");
            view.UnlockConditionIconListPanel = Child<Transform>(view.UnlockPanel, "UnlockIcons").gameObject;
            Button(window, "Back", view.OnBack);
        });
        Prefab(Windows + "Waiting", window => { });
        Prefab(Windows + "TransferWindow", window => { });
        Prefab(Windows + "NewWeapon", window => { });
        Prefab("Prefabs/UIPrefabs/Common/FloatingPrompt", prompt =>
        {
            var view = prompt.AddComponent<FloatingWindowController>();
            // The message text and background sit on the prompt object itself, not on children.
            view.MessageText = prompt.AddComponent<Text>();
            view.Background = prompt.AddComponent<Image>();
        });
    }

    private static void Prefab(string path, Action<GameObject> build)
    {
        // The object name is the last path segment: "Prefabs/UIPrefabs/Windows/Setting" gives
        // "Setting".
        var name = path.Substring(path.LastIndexOf('/') + 1);
        // The builder is stored under the full path, the same string the game later passes to
        // Resources.Load.
        Resources.Prefabs[path] = GameObject.Prefab(name, () => Make(name, build));
    }

    private static GameObject Make(string name, Action<GameObject> build)
    {
        var gameObject = new GameObject(name);
        // The build callback runs on the new object before it is returned, so all of its children
        // exist by then.
        build(gameObject);
        return gameObject;
    }

    private static T Child<T>(GameObject parent, string name) where T : Component, new()
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        // Every GameObject already has a Transform, so that case returns the existing one instead
        // of adding a component.
        return typeof(T) == typeof(Transform) ? child.transform as T : child.AddComponent<T>();
    }

    private static void Button(GameObject parent, string name, UnityAction onClick)
    {
        // Creates the named Button child and wires its click to the view's handler.
        Child<Button>(parent, name).onClick.AddListener(onClick);
    }
}
