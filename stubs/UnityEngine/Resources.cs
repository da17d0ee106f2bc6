// Stand-in for UnityEngine.Resources (Unity engine): the assets the host registers by path (prefabs made
// with Engine.Prefab, sprites), loaded by path or by folder.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

        public static void Register(string path, Object asset)
        {
            assets[path] = asset;
        }

        public static Object Load(string path)
        {
            Object asset;
            return assets.TryGetValue(path, out asset) ? asset : null;
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            return assets.Where(a => a.Key.StartsWith(path.TrimEnd('/') + "/") && a.Value is T).Select(a => (T)a.Value).ToArray();
        }

        internal static void Clear()
        {
            assets.Clear();
        }
    }
}
