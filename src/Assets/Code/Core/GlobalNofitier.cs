/*
 * Defines the global event kinds and a single shared bus; Send invokes every subscriber of
 * Received synchronously, in the caller's thread, and does nothing when nobody has subscribed.
 */
using System;

namespace Assets.Code.Core
{
    public enum GlobalEvent
    {
        UITopCanvasHideEvent,
        UITopCanvasShowEvent
    }

    public class GlobalEventArgs
    {
        /// <summary>
        /// Shared empty argument object for events that carry no data.
        /// </summary>
        public static readonly GlobalEventArgs DefaultNothing = new GlobalEventArgs();
    }

    // The game's event bus: Send hands an event to whoever listens.
    public class GlobalNofitier
    {
        public static readonly GlobalNofitier Instance = new GlobalNofitier();

        public event Action<GlobalEvent, GlobalEventArgs> Received;

        public void Send(GlobalEvent globalEvent, GlobalEventArgs args)
        {
            Received?.Invoke(globalEvent, args);
        }
    }
}
