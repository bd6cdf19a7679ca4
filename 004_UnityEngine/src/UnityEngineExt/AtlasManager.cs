using System.Collections.Generic;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// Sprites grouped by atlas: the atlas of "HzUI/CommonIco/UI_goldborder" is "HzUI/CommonIco". A
    /// sprite is loaded through AssetManager once and kept in its atlas.
    /// </summary>
    public static class AtlasManager
    {
        static readonly Dictionary<string, Dictionary<string, Sprite>> s_atlases = new Dictionary<string, Dictionary<string, Sprite>>();

        /// <summary>No name gives no sprite.</summary>
        public static Sprite LoadSprite(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            int slash = path.LastIndexOf('/');
            string atlasName = slash < 0 ? string.Empty : path.Substring(0, slash);
            Dictionary<string, Sprite> atlas = GetAtlas(atlasName);
            string spriteName = path.Substring(slash + 1);
            Sprite sprite;
            if (!atlas.TryGetValue(spriteName, out sprite) || sprite == null)
            {
                sprite = AssetManager.Load<Sprite>(path);
                atlas[spriteName] = sprite;
            }
            return sprite;
        }

        /// <summary>The sprites of the atlas loaded so far, by name.</summary>
        public static Dictionary<string, Sprite> GetAtlas(string atlasName)
        {
            Dictionary<string, Sprite> atlas;
            if (!s_atlases.TryGetValue(atlasName, out atlas))
            {
                atlas = new Dictionary<string, Sprite>();
                s_atlases.Add(atlasName, atlas);
            }
            return atlas;
        }
    }
}
