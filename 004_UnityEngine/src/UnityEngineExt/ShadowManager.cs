using System.Collections.Generic;
using UnityEngine;

namespace UnityEngineExt
{
    /// <summary>
    /// The projected shadow over a square block of the ground: the shadow textures and the matrix
    /// that maps a world position onto them (x and z into 0..1 across the block).
    /// </summary>
    public class ShadowBlock
    {
        public Texture2D texture;
        public Texture2D textureDetail;
        public Matrix4x4 matrix;
    }

    /// <summary>
    /// Objects that receive the projected ground shadow. Each receiver gets the block of the ground
    /// grid it stands over; Update moves the blocks along with their receivers.
    /// </summary>
    public static class ShadowManager
    {
        /// <summary>Side of one shadow block in world units.</summary>
        public const float BlockSize = 64f;

        static readonly Dictionary<GameObject, ShadowBlock> s_receivers = new Dictionary<GameObject, ShadowBlock>();
        // Nothing casts a shadow in the headless engine, so the shadow maps are white (lit).
        static Texture2D s_texture, s_detail;

        public static void AddReceiver(GameObject go)
        {
            if (go == null || s_receivers.ContainsKey(go))
                return;
            if (s_texture == null)
            {
                s_texture = NewLitTexture("ShadowTexture");
                s_detail = NewLitTexture("ShadowDetail");
            }
            var block = new ShadowBlock { texture = s_texture, textureDetail = s_detail };
            Place(go, block);
            s_receivers.Add(go, block);
        }

        public static void RemoveReceiver(GameObject go)
        {
            if (go is null)
                return;
            s_receivers.Remove(go);
        }

        /// <summary>The receiver's block; null for an object that is not a receiver.</summary>
        public static ShadowBlock GetShadowBlock(GameObject go)
        {
            ShadowBlock block;
            return go is object && s_receivers.TryGetValue(go, out block) ? block : null;
        }

        /// <summary>Drops destroyed receivers and places the others over the block they are now above.</summary>
        public static void Update()
        {
            foreach (var go in new List<GameObject>(s_receivers.Keys))
            {
                if (go == null)
                    s_receivers.Remove(go);
                else
                    Place(go, s_receivers[go]);
            }
        }

        public static void Clear()
        {
            s_receivers.Clear();
        }

        static void Place(GameObject go, ShadowBlock block)
        {
            Vector3 p = go.transform.position;
            float x0 = Mathf.Floor(p.x / BlockSize) * BlockSize, z0 = Mathf.Floor(p.z / BlockSize) * BlockSize;
            var m = Matrix4x4.zero;
            m.m00 = 1f / BlockSize;
            m.m03 = -x0 / BlockSize;
            m.m12 = 1f / BlockSize;
            m.m13 = -z0 / BlockSize;
            m.m21 = 1f;
            m.m33 = 1f;
            block.matrix = m;
        }

        static Texture2D NewLitTexture(string name)
        {
            var texture = new Texture2D(1, 1);
            texture.name = name;
            texture.SetPixel(0, 0, Color.white);
            texture.Apply();
            return texture;
        }
    }
}
