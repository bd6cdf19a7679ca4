using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

namespace UnityEngineExt
{
    /// <summary>
    /// Loads the game's assets by name. With Source.AssetBundle, text files are read from the asset
    /// folders: the updated folder (Reinit) first, then the folder that holds the asset database, the
    /// name taken as it is or with .txt, .xml, .bytes or .json. Each sub-folder read from counts as one
    /// open bundle whose assets are kept until UnloadBundle or CleanUp closes it. Every other name,
    /// and every name with Source.Resource, comes from the engine's Resources.
    /// </summary>
    public static class AssetManager
    {
        public enum Source
        {
            AssetBundle,
            Resource,
        }

        /// <summary>Returns the text of the asset database file at the given path.</summary>
        public delegate string AssetDatabaseLoader(string path);

        static readonly string[] s_textExtensions = { "", ".txt", ".xml", ".bytes", ".json" };
        static Source s_source = Source.Resource;
        static string s_config;
        static AssetDatabaseLoader s_loader;
        static readonly List<string> s_roots = new List<string>();
        static readonly Dictionary<string, string> s_aliases = new Dictionary<string, string>();
        // Open bundles: folder (relative to the roots) -> assets read from it, by file name.
        static readonly Dictionary<string, Dictionary<string, TextAsset>> s_bundles = new Dictionary<string, Dictionary<string, TextAsset>>();

        /// <summary>
        /// config is the database's file name without extension; databasePath is the shipped database,
        /// whose folder becomes the asset root. loader reads the database text (null: read the file).
        /// </summary>
        public static void Init(Source source, string config, string databasePath, AssetDatabaseLoader loader)
        {
            s_source = source;
            s_config = config;
            s_loader = loader;
            s_roots.Clear();
            s_aliases.Clear();
            s_bundles.Clear();
            if (source == Source.AssetBundle)
                AddRoot(Path.GetDirectoryName(databasePath), databasePath);
        }

        /// <summary>Puts the updated folder in front of the shipped one, with the database it holds.</summary>
        public static void Reinit(string dataPath)
        {
            if (s_source != Source.AssetBundle)
                return;
            s_bundles.Clear();
            s_roots.Remove(dataPath);
            AddRoot(dataPath, Path.Combine(dataPath, s_config + ".bytes"));
        }

        static void AddRoot(string root, string databasePath)
        {
            s_roots.Insert(0, root);
            string text = s_loader != null ? s_loader(databasePath) : File.Exists(databasePath) ? File.ReadAllText(databasePath) : null;
            foreach (var entry in AssetDatabase.Parse(text).aliases)
                s_aliases[entry.Key] = entry.Value;
        }

        public static Object Load(string name)
        {
            return Load<Object>(name);
        }

        public static T Load<T>(string name) where T : Object
        {
            string path;
            if (name != null && s_aliases.TryGetValue(name, out path))
                name = path;
            if (s_source == Source.AssetBundle && !string.IsNullOrEmpty(name) && typeof(T).IsAssignableFrom(typeof(TextAsset)))
            {
                TextAsset text = LoadText(name);
                if (text != null)
                    return text as T;
            }
            return Resources.Load<T>(name);
        }

        /// <summary>The asset is read at once; the request reports done from the next frame on.</summary>
        public static AssetRequest LoadAsync(string name)
        {
            return new AssetRequest(Load(name));
        }

        static TextAsset LoadText(string name)
        {
            string folder = (Path.GetDirectoryName(name) ?? string.Empty).Replace('\\', '/');
            string file = Path.GetFileName(name);
            Dictionary<string, TextAsset> bundle;
            if (!s_bundles.TryGetValue(folder, out bundle))
                s_bundles[folder] = bundle = new Dictionary<string, TextAsset>();
            foreach (var extension in s_textExtensions)
            {
                TextAsset asset;
                if (bundle.TryGetValue(file + extension, out asset))
                    return asset;
                foreach (var root in s_roots)
                {
                    string full = Path.Combine(root, folder, file + extension);
                    if (File.Exists(full))
                    {
                        asset = new TextAsset(File.ReadAllText(full));
                        asset.name = Path.GetFileNameWithoutExtension(full);
                        bundle[file + extension] = asset;
                        return asset;
                    }
                }
            }
            return null;
        }

        /// <summary>Closes the bundles of the folder and of the folders below it ("" closes all).</summary>
        public static void UnloadBundle(string path)
        {
            string prefix = (path ?? string.Empty).Replace('\\', '/').TrimEnd('/');
            foreach (var folder in new List<string>(s_bundles.Keys))
            {
                if (prefix.Length == 0 || folder == prefix || folder.StartsWith(prefix + "/", StringComparison.Ordinal))
                    s_bundles.Remove(folder);
            }
        }

        /// <summary>Closes every bundle that none of the kept paths lies in, after the delay in seconds.</summary>
        public static void CleanUp(string[] keepPaths, float delay)
        {
            if (delay > 0f)
            {
                AssetRunner.Run(CleanUpLater(keepPaths, delay));
                return;
            }
            foreach (var folder in new List<string>(s_bundles.Keys))
            {
                if (!Array.Exists(keepPaths, p => p == folder || p.StartsWith(folder + "/", StringComparison.Ordinal) || folder.StartsWith(p.TrimEnd('/') + "/", StringComparison.Ordinal)))
                    s_bundles.Remove(folder);
            }
        }

        static IEnumerator CleanUpLater(string[] keepPaths, float delay)
        {
            yield return new WaitForSeconds(delay);
            CleanUp(keepPaths, 0f);
        }
    }

    /// <summary>
    /// The asset database: a plain text file, one entry per line. "version=V" gives the asset
    /// version; "name=relative/path" loads the asset name from that file; any other line names a file
    /// of the set (relative to the database's folder) that an update fetches. Empty lines and lines
    /// starting with '#' are skipped.
    /// </summary>
    class AssetDatabase
    {
        public string version = "0";
        public readonly List<string> files = new List<string>();
        public readonly Dictionary<string, string> aliases = new Dictionary<string, string>();

        public static AssetDatabase Parse(string text)
        {
            var db = new AssetDatabase();
            foreach (var raw in (text ?? string.Empty).Split('\n'))
            {
                string line = raw.Trim();
                if (line.Length == 0 || line[0] == '#')
                    continue;
                int eq = line.IndexOf('=');
                if (eq < 0)
                    db.files.Add(line);
                else if (line.Substring(0, eq) == "version")
                    db.version = line.Substring(eq + 1);
                else
                    db.aliases[line.Substring(0, eq)] = line.Substring(eq + 1);
            }
            return db;
        }
    }

    /// <summary>Hidden object that runs the asset code's coroutines.</summary>
    class AssetRunner : MonoBehaviour
    {
        static AssetRunner s_instance;

        public static Coroutine Run(IEnumerator routine)
        {
            if (s_instance == null)
            {
                var go = new GameObject("AssetRunner");
                DontDestroyOnLoad(go);
                s_instance = go.AddComponent<AssetRunner>();
            }
            return s_instance.StartCoroutine(routine);
        }
    }
}
