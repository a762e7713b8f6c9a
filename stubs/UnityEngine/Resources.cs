// Stand-in for Unity's UnityEngine.Resources (UnityEngine.CoreModule): loads what the code asks for
// by path from the Resources folder copied beside the build (src/Resources), in the plain format
// of AssetReader. Paths are matched without regard to case, as in a Unity build.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class Resources
    {
        static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();
        static Dictionary<string, string> index;

        static Resources()
        {
            Engine.ResetDone += () => loaded.Clear();
        }

        /// <summary>The folder read: src/Resources as copied beside the build.</summary>
        public static string Folder => Path.Combine(AppContext.BaseDirectory, "Resources");

        static Dictionary<string, string> Index
        {
            get
            {
                if (index != null) return index;
                index = new Dictionary<string, string>();
                if (!Directory.Exists(Folder)) return index;
                foreach (string file in Directory.GetFiles(Folder, "*", SearchOption.AllDirectories))
                {
                    string rel = Path.GetRelativePath(Folder, file).Replace('\\', '/');
                    string key = Key(rel.Substring(0, rel.Length - Path.GetExtension(rel).Length));
                    if (!index.ContainsKey(key) || Path.GetExtension(file) == ".json") index[key] = file;
                }
                return index;
            }
        }

        static string Key(string path) => path.Replace('\\', '/').Trim('/').ToLowerInvariant();

        internal static IEnumerable<Object> LoadedAssets() => new List<Object>(loaded.Values);

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;

        public static Object Load(string path, Type systemTypeInstance)
        {
            if (path == null) return null;
            string key = Key(path);
            if (!loaded.TryGetValue(key, out Object asset) || !asset)
            {
                asset = null;
                // Where Unity's Load gives null for a path with no asset, here a type for which
                // AssetReader.IsArt is true still gets the object from AssetReader.Placeholder,
                // and that object is cached under the key like a loaded asset.
                if (Index.TryGetValue(key, out string file)) asset = AssetReader.Read(file, path, systemTypeInstance, a => loaded[key] = a);
                else if (AssetReader.IsArt(systemTypeInstance)) asset = AssetReader.Placeholder(systemTypeInstance, path);
                if (asset == null) return null;
                loaded[key] = asset;
            }
            return AssetReader.As(asset, systemTypeInstance, path);
        }

        public static T[] LoadAll<T>(string path) where T : Object
        {
            var list = new List<T>();
            foreach (Object o in LoadAll(path, typeof(T))) list.Add((T)o);
            return list.ToArray();
        }

        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            string prefix = Key(path);
            var keys = new List<string>();
            foreach (string key in Index.Keys)
                if (prefix.Length == 0 || key == prefix || key.StartsWith(prefix + "/")) keys.Add(key);
            keys.Sort(StringComparer.Ordinal);
            var list = new List<Object>();
            foreach (string key in keys)
            {
                Object o = Load(key, systemTypeInstance);
                if (o != null) list.Add(o);
            }
            return list.ToArray();
        }
    }
}
