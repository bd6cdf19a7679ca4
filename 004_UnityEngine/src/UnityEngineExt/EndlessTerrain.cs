using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>Kinds of special objects on a map; a mode builds a combination of them.</summary>
    [Flags]
    public enum MapSpecialType
    {
        None = 0,
        Building = 1,
        Bound = 2,
        PowerUp = 4,
        SpeedUp = 8,
        Boost = 16,
        Turret = 32,
        Cuckoo = 64,
        Diamond = 128,
        Item = 256,
        NPC_CROWD_FX = 512,
    }

    /// <summary>
    /// The map's special objects: an object of the map whose name starts with a type's name (e.g.
    /// "Building_03", "Cuckoo") is of that type.
    /// </summary>
    public static class EndlessTerrain
    {
        static readonly Dictionary<MapSpecialType, List<GameObject>> s_specials = new Dictionary<MapSpecialType, List<GameObject>>();

        public static void SetLayer(GameObject map, MapSpecialType type, int layer)
        {
            foreach (var go in Find(map, type))
                go.SetLayerRecursively(layer);
        }

        /// <summary>
        /// Builds the map for a mode: the special objects of the wanted types stay (and can be shown or
        /// hidden later), the others are switched off. The terrain tiles (the xml, seed, distance,
        /// detail, scale and direction) are art that the game does not ship.
        /// </summary>
        public static void Mosaic(GameObject map, TextAsset xml, int seed, int distance, float detail, float scale, MapSpecialType types, bool reverse)
        {
            s_specials.Clear();
            foreach (MapSpecialType type in Enum.GetValues(typeof(MapSpecialType)))
            {
                if (type == MapSpecialType.None)
                    continue;
                List<GameObject> objects = Find(map, type);
                if ((types & type) != 0)
                    s_specials[type] = objects;
                else
                    objects.ForEach(go => go.SetActive(false));
            }
        }

        /// <summary>Shows or hides the built special objects of the given types.</summary>
        public static void SetSpecialVisiblity(MapSpecialType types, bool visible)
        {
            foreach (var entry in s_specials)
            {
                if ((types & entry.Key) == 0)
                    continue;
                foreach (var go in entry.Value)
                {
                    if (go != null)
                        go.SetActive(visible);
                }
            }
        }

        static List<GameObject> Find(GameObject map, MapSpecialType type)
        {
            string prefix = type.ToString();
            var result = new List<GameObject>();
            foreach (var t in map.GetComponentsInChildren<Transform>(true))
            {
                if (t.gameObject != map && t.name.StartsWith(prefix, StringComparison.Ordinal))
                    result.Add(t.gameObject);
            }
            return result;
        }
    }
}
