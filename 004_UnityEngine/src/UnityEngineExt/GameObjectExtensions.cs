using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>Helpers on engine types (and a few on plain ones) used across the game.</summary>
    public static class GameObjectExtensions
    {
        /// <summary>
        /// Gives every renderer of the object and its children one copy of the first renderer's
        /// material and returns it, so changing it touches this object only. Null when the object has
        /// no renderer (a placeholder object makes one on look-up).
        /// </summary>
        public static Material GetUniqueMaterial(this GameObject go)
        {
            Renderer[] renderers = go.GetComponentsInChildren<Renderer>(true);
            Renderer first = renderers.Length > 0 ? renderers[0] : go.GetComponent<Renderer>();
            if (first == null)
                return null;
            Material material = first.material;
            foreach (var renderer in renderers)
                renderer.sharedMaterial = material;
            return material;
        }

        /// <summary>Turns the renderers on, with recursive those of the children too.</summary>
        public static void Show(this GameObject go, bool recursive = true)
        {
            SetRenderersEnabled(go, recursive, true);
        }

        /// <summary>Turns the renderers off, with recursive those of the children too.</summary>
        public static void Hide(this GameObject go, bool recursive = true)
        {
            SetRenderersEnabled(go, recursive, false);
        }

        static void SetRenderersEnabled(GameObject go, bool recursive, bool enabled)
        {
            foreach (var renderer in recursive ? go.GetComponentsInChildren<Renderer>(true) : go.GetComponents<Renderer>())
                renderer.enabled = enabled;
        }

        public static void SetLayerRecursively(this GameObject go, int layer)
        {
            foreach (var t in go.GetComponentsInChildren<Transform>(true))
                t.gameObject.layer = layer;
        }

        /// <summary>Puts other where go is (same parent and local placement) and destroys go.</summary>
        public static void ReplaceWith(this GameObject go, GameObject other)
        {
            Transform from = go.transform, to = other.transform;
            to.SetParent(from.parent, false);
            to.localPosition = from.localPosition;
            to.localRotation = from.localRotation;
            to.localScale = from.localScale;
            UnityEngine.Object.Destroy(go);
        }

        /// <summary>The direct children, in order.</summary>
        public static Transform[] GetChildren(this Transform transform)
        {
            var children = new Transform[transform.childCount];
            for (int i = 0; i < children.Length; i++)
                children[i] = transform.GetChild(i);
            return children;
        }

        /// <summary>"RRGGBB" in upper-case hex, e.g. (1, 0.5, 0) gives "FF8000".</summary>
        public static string ToHexStringRGB(this Color color)
        {
            return string.Format("{0:X2}{1:X2}{2:X2}", ToByte(color.r), ToByte(color.g), ToByte(color.b));
        }

        static int ToByte(float f)
        {
            return Mathf.RoundToInt(Mathf.Clamp01(f) * 255f);
        }

        /// <summary>
        /// A copy of the texture in which every pixel whose colour lies within threshold of from
        /// (distance in RGB) is moved by to - from, keeping its shading and alpha. A texture without
        /// pixels comes back as it is.
        /// </summary>
        public static Texture ReplaceColor(this Texture texture, Color from, Color to, float threshold)
        {
            Texture2D source = texture as Texture2D;
            if (source == null || source.width == 0 || source.height == 0)
                return texture;
            Color[] pixels = source.GetPixels();
            Color shift = to - from;
            shift.a = 0f;
            for (int i = 0; i < pixels.Length; i++)
            {
                Color p = pixels[i];
                float dr = p.r - from.r, dg = p.g - from.g, db = p.b - from.b;
                if (Mathf.Sqrt(dr * dr + dg * dg + db * db) <= threshold)
                    pixels[i] = new Color(Mathf.Clamp01(p.r + shift.r), Mathf.Clamp01(p.g + shift.g), Mathf.Clamp01(p.b + shift.b), p.a);
            }
            var result = new Texture2D(source.width, source.height);
            result.name = source.name;
            result.SetPixels(pixels);
            result.Apply();
            return result;
        }

        /// <summary>The pixel at the texture coordinate (u, v), both 0..1.</summary>
        public static Color DecompressPixel(this Texture2D texture, float u, float v)
        {
            return texture.GetPixel(Mathf.RoundToInt(u * (texture.width - 1)), Mathf.RoundToInt(v * (texture.height - 1)));
        }

        /// <summary>
        /// Hidden-string accessor of the static data table: the id's digits as text (the table is not
        /// shipped, see DESIGN.md "Hidden strings").
        /// </summary>
        public static string StaticData(this int id)
        {
            return id.ToString();
        }

        /// <summary>Puts the items in a random order (Fisher-Yates, engine random).</summary>
        public static void Shuffle<T>(this IList<T> list)
        {
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = UnityEngine.Random.Range(0, i + 1);
                T item = list[i];
                list[i] = list[j];
                list[j] = item;
            }
        }

        /// <summary>Ordinal prefix test, independent of the culture.</summary>
        public static bool StartsWithPrefix(this string text, string prefix)
        {
            return text.StartsWith(prefix, StringComparison.Ordinal);
        }
    }
}
