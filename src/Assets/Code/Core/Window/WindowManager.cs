/*
 * Opens windows under its own transform from prefabs at the windows path, keeping at most one
 * instance per name. Each open window is tracked with the close callback and context given at open
 * time, and CloseWindow destroys the instance and hands both to that callback. A name whose prefab
 * is missing is logged and never tracked.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Logger = Assets.Code.Core.Log.Logger;

namespace Assets.Code.Core.Window
{
    // On the UI canvas: opens each window from its prefab once, and closes it.
    public class WindowManager : MonoBehaviour
    {
        private const string WindowPrefabPath = "Prefabs/UIPrefabs/Windows/";
        /// <summary>
        /// Keyed by window name; an entry exists exactly while that window is open.
        /// </summary>
        private readonly Dictionary<string, OpenedWindow> _windows = new Dictionary<string, OpenedWindow>();

        public static WindowManager Instance { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public void OpenWindow(string windowName)
        {
            OpenWindow(windowName, null, null, null);
        }

        public void OpenWindow(string windowName, Action<GameObject> onOpen, Action<GameObject, object> onClose, object context)
        {
            // Reopening a window that is already open does nothing, and its onOpen callback is not
            // called again.
            if (_windows.ContainsKey(windowName))
            {
                return;
            }
            var prefab = Resources.Load<GameObject>(WindowPrefabPath + windowName);
            if (prefab == null)
            {
                Logger.LogErrorFormat("window not found: {0}", windowName);
                return;
            }
            var window = Instantiate(prefab, transform);
            // The window is tracked before onOpen runs, so an OpenWindow for the same name inside
            // onOpen is ignored.
            _windows[windowName] = new OpenedWindow {Window = window, OnClose = onClose, Context = context};
            onOpen?.Invoke(window);
        }

        public void CloseWindow(string windowName)
        {
            if (!_windows.TryGetValue(windowName, out var opened))
            {
                return;
            }
            // The entry is removed before onClose runs, so the close callback can reopen the same
            // window.
            _windows.Remove(windowName);
            Destroy(opened.Window);
            opened.OnClose?.Invoke(opened.Window, opened.Context);
        }

        private class OpenedWindow
        {
            public GameObject Window;
            public Action<GameObject, object> OnClose;
            public object Context;
        }
    }
}
