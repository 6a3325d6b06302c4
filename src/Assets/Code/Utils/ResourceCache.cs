/*
 * Memoizes Resources.Load by type and path, so repeated loads return the same asset object; a null
 * result is cached as well and not retried.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Assets.Code.Utils
{
    public static class ResourceCache
    {
        private static readonly Dictionary<string, Object> Cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object
        {
            // The type name is part of the key, so "Sprite:X" and "Image:X" are cached separately.
            var key = typeof(T).Name + ":" + path;
            if (!Cache.TryGetValue(key, out var asset))
            {
                Cache[key] = asset = Resources.Load<T>(path);
            }
            return (T)asset;
        }
    }
}
