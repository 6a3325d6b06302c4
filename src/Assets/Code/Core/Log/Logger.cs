/*
 * Static wrappers that forward plain messages and formatted errors to Unity's Debug log.
 */
using UnityEngine;

namespace Assets.Code.Core.Log
{
    public static class Logger
    {
        public static void Log(object message)
        {
            Debug.Log(message);
        }

        public static void LogErrorFormat(string format, params object[] args)
        {
            Debug.LogErrorFormat(format, args);
        }
    }
}
