// Stand-in for the engine's Resources, TextAsset, ScriptableObject and AssetBundle: assets read from Assets/Resources (or a bundle folder); unshipped assets load as placeholders.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        byte[] m_bytes = new byte[0];
        public TextAsset() { }
        public TextAsset(string text) { m_bytes = Encoding.UTF8.GetBytes(text ?? ""); }
        internal TextAsset(byte[] bytes, string name) { m_bytes = bytes; this.name = name; }
        public byte[] bytes => m_bytes;
        /// <summary>The bytes as UTF-8 text, without a byte-order mark.</summary>
        public string text
        {
            get
            {
                int skip = m_bytes.Length >= 3 && m_bytes[0] == 0xEF && m_bytes[1] == 0xBB && m_bytes[2] == 0xBF ? 3 : 0;
                return Encoding.UTF8.GetString(m_bytes, skip, m_bytes.Length - skip);
            }
        }
        public override string ToString() => text;
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject => (T)CreateInstance(typeof(T));
        public static ScriptableObject CreateInstance(Type type)
        {
            var so = (ScriptableObject)Activator.CreateInstance(type, true);
            so.name = "";
            Runtime.CallMethod(so, "Awake", null, true);
            Runtime.CallMethod(so, "OnEnable", null, true);
            return so;
        }
    }

    public static class Resources
    {
        static string Root => Path.Combine(Application.dataPath ?? "", "Resources");

        public static Object Load(string path) => Load(path, typeof(Object));
        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path, Type systemTypeInstance) => AssetLoader.Load(Root, path, systemTypeInstance);

        public static ResourceRequest LoadAsync(string path) => LoadAsync(path, typeof(Object));
        public static ResourceRequest LoadAsync<T>(string path) where T : Object => LoadAsync(path, typeof(T));
        /// <summary>The asset is loaded at once; the request reports done from the next frame on.</summary>
        public static ResourceRequest LoadAsync(string path, Type type)
        {
            var r = new ResourceRequest { m_asset = Load(path, type) };
            Runtime.CompleteNextFrame(r);
            return r;
        }
        public static AsyncOperation UnloadUnusedAssets() { var op = new AsyncOperation(); op.Complete(); return op; }
    }

    /// <summary>An asset bundle read as a folder: the bundle's path is a directory holding its assets as files named by asset name.</summary>
    public class AssetBundle : Object
    {
        internal string m_root;
        internal AssetBundle() { }
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Directory.Exists(path) && !File.Exists(path)) { Debug.LogError("AssetBundle not found: " + path); return null; }
            return new AssetBundle { m_root = path, name = Path.GetFileName(path) };
        }
        public Object LoadAsset(string name) => LoadAsset(name, typeof(Object));
        public T LoadAsset<T>(string name) where T : Object => LoadAsset(name, typeof(T)) as T;
        public Object LoadAsset(string name, Type type) => AssetLoader.Load(m_root, name, type);
        public void Unload(bool unloadAllLoadedObjects) { m_destroyed = true; }
    }

    /// <summary>
    /// Shared asset reading. A text file (.txt .bytes .xml .json .csv .html .htm .yaml .fnt) loads as a TextAsset; a GameObject loads as a
    /// placeholder prefab, built from its ".prefab" file when there is one (one line per object: "PATH: Type, Type name=value", PATH "." for the root,
    /// "!PATH" for an object saved inactive, "A/B/123" for an object the code finds by its hidden name 123 alone from an ancestor, '#' comments; "-Type" for a component the object does not carry though the code asks for it; "layer=Name" for its layer; "name=value" sets a property or public field, a value is a Vector3 as "x;y;z", a component
    /// as the path of its object in the same file, an asset as its path, an enum value by its name); a ".mat" file loads as a material (see Material.Read); any other asset loads as a blank placeholder of the asked type. Loaded assets are cached per path and type.
    /// </summary>
    internal static class AssetLoader
    {
        static readonly string[] TextExtensions = { ".txt", ".bytes", ".xml", ".json", ".csv", ".html", ".htm", ".yaml", ".fnt" };
        static readonly Dictionary<string, Object> s_cache = new Dictionary<string, Object>();

        internal static void Reset() => s_cache.Clear();

        internal static string FindFile(string root, string path)
        {
            if (string.IsNullOrEmpty(root) || path == null) return null;
            string full = Path.Combine(root, path);
            if (File.Exists(full)) return full;
            string dir = Path.GetDirectoryName(full), file = Path.GetFileName(full);
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, file + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == file) return f;
            return null;
        }

        internal static Object Load(string root, string path, Type type)
        {
            if (path == null) return null;
            type ??= typeof(Object);
            string key = root + "|" + path + "|" + type.FullName;
            if (s_cache.TryGetValue(key, out var cached) && !Object.IsNull(cached)) return cached;
            var asset = Read(FindFile(root, path), path, type);
            if (asset != null) s_cache[key] = asset;
            return asset;
        }

        static Object Read(string file, string path, Type type)
        {
            string ext = file != null ? Path.GetExtension(file).ToLowerInvariant() : "";
            string name = Path.GetFileNameWithoutExtension(path.Replace('\\', '/').Split('/')[^1]);
            bool isText = Array.IndexOf(TextExtensions, ext) >= 0;
            if (type == typeof(TextAsset) || (type == typeof(Object) && isText))
                return file != null ? new TextAsset(File.ReadAllBytes(file), name) : null;
            if (ext == ".mat" && type.IsAssignableFrom(typeof(Material)))
                return Material.Read(file, name);
            if (type == typeof(GameObject) || (type == typeof(Object) && (file == null || ext == ".prefab")))
                return Runtime.CreatePrefab(name, ext == ".prefab" ? file : null);
            if (type == typeof(Object))
            {
                type = Runtime.FindType(ext switch
                {
                    ".png" or ".jpg" or ".jpeg" or ".tga" => "UnityEngine.Texture2D",
                    ".wav" or ".mp3" or ".ogg" => "UnityEngine.AudioClip",
                    ".mat" => "UnityEngine.Material",
                    ".ttf" or ".otf" => "UnityEngine.Font",
                    _ => "UnityEngine.GameObject",
                });
                if (type == typeof(GameObject)) return Runtime.CreatePrefab(name, null);
            }
            if (type.IsAbstract || !typeof(Object).IsAssignableFrom(type) || typeof(Component).IsAssignableFrom(type))
            {
                if (typeof(Component).IsAssignableFrom(type)) return Runtime.CreatePrefab(name, null).GetComponent(type);
                return null;
            }
            var o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            // An unshipped material holds the unshipped textures it is asked for (blank ones).
            if (o is Material material) material.m_placeholder = true;
            return o;
        }
    }
}
