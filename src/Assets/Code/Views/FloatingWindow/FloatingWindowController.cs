/*
 * SimpleFloatPrompt waits the given delay on a coroutine owned by WindowManager, then instantiates
 * the prompt prefab under the canvas and sets its message and the sprite for the chosen colour.
 * Each prompt's own Start schedules its destruction after two seconds, so prompts appear and
 * disappear with no further calls.
 */
using Assets.Code.Core.Window;
using Assets.Code.Utils;
using UnityEngine;
using UnityEngine.UI;

namespace Assets.Code.Views.FloatingWindow
{
    public enum FloatingWindowType
    {
        Green,
        Red
    }

    // A prompt on the canvas that shows a message in its colour, then goes away.
    public class FloatingWindowController : MonoBehaviour
    {
        private const string PromptPrefabPath = "Prefabs/UIPrefabs/Common/FloatingPrompt";
        private const float ShowSeconds = 2f;

        public Text MessageText;
        public Image Background;

        public static void SimpleFloatPrompt(string msg, FloatingWindowType type, float delay = 0)
        {
            var canvas = WindowManager.Instance;
            // The coroutine runs on WindowManager, so WindowManager.Instance must exist before any
            // prompt is requested.
            canvas.StartCoroutine(MyUtils.DelayTask(delay, () =>
            {
                var prompt = Instantiate(Resources.Load<GameObject>(PromptPrefabPath), canvas.transform).GetComponent<FloatingWindowController>();
                prompt.MessageText.text = msg;
                // The sprite path comes from the enum name: Red loads "Textures/PromptRed".
                prompt.Background.sprite = ResourceCache.Load<Sprite>("Textures/Prompt" + type);
            }, false));
        }

        private void Start()
        {
            // The two seconds are scaled time, so they stretch or shrink with Time.timeScale.
            StartCoroutine(MyUtils.DelayTask(ShowSeconds, () => Destroy(gameObject), false));
        }
    }
}
