// Stand-in for UnityEngine.Resources (the Unity engine is not rebuilt): the prefabs that the host registers.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Resources
    {
        private static readonly Dictionary<string, Object> s_assets = new Dictionary<string, Object>();

        /// <summary>
        /// Registers a prefab, which leaves the scene: it is seen only through its clones.
        /// </summary>
        public static void Add(string path, GameObject prefab)
        {
            prefab.transform.Detach();
            s_assets[path] = prefab;
        }

        public static T Load<T>(string path) where T : Object
        {
            Object asset;
            s_assets.TryGetValue(path, out asset);
            return asset as T;
        }
    }
}
