using System;
using System.Collections.Generic;

namespace Assets.Code.Core
{
    // Actions registered from any thread, run by the owner's Update on the main thread.
    public class AsyncActionManager
    {
        private readonly List<Action> _actions = new List<Action>();

        public void RegisterAction(Action action)
        {
            lock (_actions)
            {
                _actions.Add(action);
            }
        }

        public void ExecuteAsyncAction()
        {
            Action[] actions;
            lock (_actions)
            {
                actions = _actions.ToArray();
                _actions.Clear();
            }
            foreach (var action in actions)
            {
                action();
            }
        }
    }
}
