/*
 * Shared helpers: a coroutine that runs an action after a scaled or real-time wait, a font swap
 * for every Text in the current language, and removal of all of a transform's children.
 */
using System;
using System.Collections;
using SmartLocalization;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Assets.Code.Utils
{
    public static class MyUtils
    {
        public static IEnumerator DelayTask(float seconds, Action action, bool realtime)
        {
            // WaitForSecondsRealtime ignores Time.timeScale, while WaitForSeconds is affected by
            // it.
            yield return realtime ? new WaitForSecondsRealtime(seconds) : new WaitForSeconds(seconds);
            action();
        }

        // Every text gets the font of the current language.
        public static void UpdateTextFont()
        {
            // The font is loaded once from "Fonts/" plus the current language name and then served
            // from the cache.
            var font = ResourceCache.Load<Font>("Fonts/" + LanguageManager.Instance.CurrentLanguage);
            foreach (var text in Object.FindObjectsOfType<Text>())
            {
                text.font = font;
            }
        }

        public static void DestroyChild(Transform parent)
        {
            // Children are destroyed from the last index down to the first.
            for (var i = parent.childCount - 1; i >= 0; i--)
            {
                Object.Destroy(parent.GetChild(i).gameObject);
            }
        }
    }
}
