/*
 * Maps points on the terrain to material data by way of mesh vertex colours. Init must run first.
 * It loads every material config, caches the vertex, colour and index arrays of each solid-layer
 * MeshCollider under the map root, and reads one row of material info per pixel row of a lookup
 * texture. Each query takes a collider and a triangle index. It reads the alpha of that triangle's
 * first vertex colour and uses it to choose an info row, then returns a config, a new Material, a
 * colour or a measurement of that triangle's geometry. All state is static and shared by every
 * caller.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngineExt;
/// <summary>
/// 地形材质管理器
/// </summary>
public class MapMaterialManager
{
    /// <summary>
    /// 地形材质结构体
    /// </summary>
    private struct MapMaterialInfo
    {
        /// <summary>
        /// Taken from pixel columns 0 to 2 of this info's texture row.
        /// </summary>
        public UnityEngine.Color color0, color1, color2;
        public float friction, bounciness;
        public int id;
    }
    /// <summary>
    /// 地形物理材质结构体
    /// </summary>
    private struct PhysicTriangle
    {
        public UnityEngine.Vector3[] vertex;
        public UnityEngine.Color[] vertexColor;
        public int[] triangle;
    }
    private static List<MapMaterialConfig> mConfigs;
    /// <summary>
    /// Keyed by collider, and filled only with MeshColliders on the solid layer.
    /// </summary>
    private static Dictionary<UnityEngine.Collider, PhysicTriangle> mMeshs;
    /// <summary>
    /// 地形材质信息
    /// </summary>
    private static List<MapMaterialInfo> infos;
    /// <summary>
    /// 初始化
    /// </summary>
    public static void Init(Transform mapRoot)
    {
        string[] ids = ConfigManager.GetMapMaterialIds();
        int i;
        mConfigs = new List<MapMaterialConfig>();
        for (i = 0; i < ids.Length; i++)
        {
            // The list position is the id that the texture's blue channel refers to.
            mConfigs.Add(ConfigManager.GetMapMaterialConfig(ids[i]));
        }

        mMeshs = new Dictionary<UnityEngine.Collider, PhysicTriangle>();
        MeshCollider[] meshcolliders = mapRoot.GetComponentsInChildren<MeshCollider>();
        for (i = 0; i < meshcolliders.Length; i++)
        {
            MeshCollider meshcollider = meshcolliders[i];
            // Colliders on other layers are never cached, so the lookups below cannot find them.
            if (meshcollider.gameObject.layer != GameLayers.SolidLayer)
            {
                continue;
            }

            PhysicTriangle triangles = new PhysicTriangle();
            // Cached here so that queries can index the vertex, colour and triangle arrays
            // directly.
            triangles.vertex = meshcollider.sharedMesh.vertices;
            triangles.vertexColor = meshcollider.sharedMesh.colors;
            triangles.triangle = meshcollider.sharedMesh.triangles;
            mMeshs.Add(meshcollider, triangles);
        }

        MeshRenderer[] meshrenderers = mapRoot.Find("Scene/Mesh").gameObject.GetComponentsInChildren<MeshRenderer>();
        infos = new List<MapMaterialInfo>();
        Texture2D mapMaterialTexture = null;
        // Only the first renderer under Scene/Mesh with the keyword enabled supplies the lookup
        // texture, so at least one such renderer must exist.
        foreach (var meshrenderer in meshrenderers)
        {
            if (!meshrenderer.sharedMaterial.IsKeywordEnabled("MY_MATERIAL_COLOR"))
            {
                continue;
            }

            mapMaterialTexture = meshrenderer.sharedMaterial.GetTexture("_MaterialTex") as Texture2D;
            break;
        }

        // Each pixel row of the texture describes one material, and its index is the row number
        // that InfoOfAlpha computes.
        for (var y = 0; y < mapMaterialTexture.height; y++)
        {
            MapMaterialInfo info = new MapMaterialInfo();
            info.color0 = mapMaterialTexture.GetPixel(0, y);
            info.color1 = mapMaterialTexture.GetPixel(1, y);
            info.color2 = mapMaterialTexture.GetPixel(2, y);
            // Column 3 packs friction into red, bounciness into green and the config id into blue.
            Color data = mapMaterialTexture.GetPixel(3, y);
            info.friction = data.r;
            info.bounciness = data.g;
            // Blue is scaled by 256 and rounded, so a blue of 2/256 gives id 2.
            info.id = Mathf.RoundToInt(data.b * 256);
            // Any id past the end of the config list falls back to config 0.
            if (info.id >= mConfigs.Count)
            {
                Debug.LogErrorFormat("地形材质 {0} 不存在", info.id);
                info.id = 0;
            }

            infos.Add(info);
        }
    }

    /// <summary>
    /// 得到物理材质
    /// </summary>
    /// <param name="collider">碰撞器</param>
    /// <param name="triangleIndex">三角形索引</param>
    /// <returns>物理材质</returns>
    public static MapMaterialConfig GetPhysicMaterial(UnityEngine.Collider collider, int triangleIndex)
    {
        // The bound layer uses config 1 and non-mesh colliders use config 0, so the config list
        // needs at least two entries.
        if (collider.gameObject.layer == GameLayers.BoundLayer)
        {
            return mConfigs[1];
        }

        if (!(collider is MeshCollider))
        {
            return mConfigs[0];
        }

        if (collider.gameObject.layer != GameLayers.SolidLayer)
        {
            return null;
        }

        var mesh = mMeshs[collider];
        // The triangle array is flat with three indices per triangle, so only the first vertex's
        // colour decides the material.
        var color = mesh.vertexColor[mesh.triangle[triangleIndex * 3]];
        MapMaterialInfo info = InfoOfAlpha(color.a);
        return mConfigs[info.id];
    }

    /// <summary>The row of infos that a vertex alpha selects.</summary>
    static MapMaterialInfo InfoOfAlpha(float alpha)
    {
        // Alpha codes a flag in its upper half and a row index in the remainder. For 0.52 the flag
        // is 1 and the row is round(0.02 × 256) = round(5.12) = 5. An alpha of 0.02 also gives row
        // 5, because the flag is not returned.
        var whiteness = alpha >= 0.5f ? 1f : 0;
        var index = Mathf.RoundToInt((alpha - whiteness * 0.5f) * 256f);
        // Clamping keeps out-of-range alphas on the first or last row.
        index = Mathf.Clamp(index, 0, infos.Count - 1);
        return infos[index];
    }
    /// <summary>
    /// 得到材质
    /// </summary>
    /// <param name="collider">碰撞器</param>
    /// <param name="triangleIndex">三角形索引</param>
    /// <param name="brightness">亮度(0-1)</param>
    /// <param name="whiteness">白度(0-1)</param>
    /// <returns>材质</returns>
    public static Material GetMaterial(UnityEngine.Collider collider, int triangleIndex, float brightness, float whiteness)
    {
        // A collider with no cached mesh gets a plain terrain-shader material with default
        // colours.
        if (!mMeshs.ContainsKey(collider))
        {
            return new Material(Shader.Find("velvefen/terrain"));
        }

        var mesh = mMeshs[collider];
        var vertexColor = mesh.vertexColor[mesh.triangle[triangleIndex * 3]];
        MapMaterialInfo info = InfoOfAlpha(vertexColor.a);
        Material mapMaterial = null;
        MeshRenderer meshRenderer = collider.GetComponent<MeshRenderer>();
        if (meshRenderer)
        {
            // The copy disables the keyword so that it shows the colours set below rather than
            // sampling the lookup texture.
            mapMaterial = new Material(meshRenderer.material);
            mapMaterial.DisableKeyword("MY_MATERIAL_COLOR");
        }
        else
        {
            mapMaterial = new Material(Shader.Find("velvefen/terrain"));
        }
        // Brightness pulls the vertex colour toward white. At brightness 1 the multiplier is
        // white, so the main colour is just color0 lerped toward white by whiteness.
        var color = Color.Lerp(vertexColor, Color.white, brightness);
        mapMaterial.color = Color.Lerp(info.color0, Color.white, whiteness) * color;
        color = Color.Lerp(info.color1, Color.white, whiteness);
        mapMaterial.SetColor("_Color1", color);
        // Unlike color0 and color1, color2 is not lerped toward white.
        mapMaterial.SetColor("_Color2", info.color2);
        mapMaterial.SetFloat("_Friction", info.friction);
        mapMaterial.SetFloat("_Bounciness", info.bounciness);

        return mapMaterial;
    }
    /// <summary>
    /// 最短边
    /// </summary>
    /// <param name="collider">碰撞器</param>
    /// <param name="triangleIndex">三角形索引</param>
    /// <returns>最短边</returns>
    public static float GetTriangleMinEdge(UnityEngine.Collider collider, int triangleIndex)
    {
        PhysicTriangle physicTriangle;
        if (!mMeshs.ContainsKey(collider))
        {
            Debug.LogErrorFormat("碰撞器 {0} 没有地形网格数据", collider.gameObject.name);
            return 0f;
        }

        physicTriangle = mMeshs[collider];
        Vector3 point1 = physicTriangle.vertex[physicTriangle.triangle[triangleIndex * 3]];
        Vector3 point2 = physicTriangle.vertex[physicTriangle.triangle[triangleIndex * 3 + 1]];
        Vector3 point3 = physicTriangle.vertex[physicTriangle.triangle[triangleIndex * 3 + 2]];
        // Squared lengths keep the comparison order, so only the smallest one needs a square root.
        float edge1 = (point1 - point2).sqrMagnitude;
        float edge2 = (point3 - point2).sqrMagnitude;
        float edge3 = (point1 - point3).sqrMagnitude;

        return Mathf.Sqrt(Mathf.Min(Mathf.Min(edge1, edge2), edge3));
    }
    /// <summary>
    /// 三角形最短边宽度
    /// </summary>
    /// <param name="collider">碰撞器</param>
    /// <param name="triangleIndex">三角形索引</param>
    /// <param name="point">接触点</param>
    /// <returns>三角形最短边宽度</returns>
    public static float GetTriangleMinWidthAtPoint(UnityEngine.Collider collider, int triangleIndex, Vector3 point)
    {
        PhysicTriangle physicTriangle;
        if (!mMeshs.ContainsKey(collider))
        {
            Debug.LogErrorFormat("碰撞器 {0} 没有地形网格数据", collider.gameObject.name);
            return 0f;
        }

        physicTriangle = mMeshs[collider];
        Vector3 v1 = physicTriangle.vertex[physicTriangle.triangle[triangleIndex * 3]];
        Vector3 v2 = physicTriangle.vertex[physicTriangle.triangle[triangleIndex * 3 + 1]];
        Vector3 v3 = physicTriangle.vertex[physicTriangle.triangle[triangleIndex * 3 + 2]];
        // The cached vertices are in mesh local space, so the contact point is moved into the
        // collider's local space first.
        point = collider.transform.InverseTransformPoint(point);
        float height1 = MathfExt.GetTriangleHeight(point, v1, v2);
        float height2 = MathfExt.GetTriangleHeight(point, v2, v3);
        float height3 = MathfExt.GetTriangleHeight(point, v3, v1);
        float max = Mathf.Max(Mathf.Max(height1, height2), height3);

        // The total minus the largest leaves the sum of the two smallest heights. For heights 1, 2
        // and 3 the result is 3.
        return height1 + height2 + height3 - max;
    }
    /// <summary>
    /// 得到颜色
    /// </summary>
    /// <param name="collider">碰撞器</param>
    /// <param name="triangleIndex">三角形索引</param>
    /// <returns>颜色</returns>
    public static Color GetColor(UnityEngine.Collider collider, int triangleIndex)
    {
        // Unlike the methods above, this does not check the cache, so the collider must already be
        // in it.
        var mesh = mMeshs[collider];
        MapMaterialInfo info = InfoOfAlpha(mesh.vertexColor[mesh.triangle[triangleIndex * 3]].a);

        return info.color0;
    }
}
