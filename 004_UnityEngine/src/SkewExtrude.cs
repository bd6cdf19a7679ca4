/*
 * Adds a slanted trailing edge to a quad graphic's mesh. It first nudges the texture coordinates
 * of the first four vertices inward, then copies vertices 0 and 2 with x shifted by y times
 * tan(angle), and joins each copy to a neighbouring pair as an extra triangle.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkewExtrude : BaseMeshEffect
{
    [SerializeField]
    [Range(0, 45)]
    public float angle = 0;

    public override void ModifyMesh(VertexHelper helper)
    {
        if (!IsActive())
        {
            return;
        }

        UIVertex origin = new UIVertex();

        //调整第0,1个顶点的uv
        helper.PopulateUIVertex(ref origin, 0);
        origin.uv0 = new Vector2(origin.uv0.x + 0.01f, origin.uv0.y);
        helper.SetUIVertex(origin, 0);
        helper.PopulateUIVertex(ref origin, 1);        
        origin.uv0 = new Vector2(origin.uv0.x + 0.01f, origin.uv0.y);
        helper.SetUIVertex(origin, 1);

        //调整第2,3个顶点的uv
        helper.PopulateUIVertex(ref origin, 2);
        origin.uv0 = new Vector2(origin.uv0.x - 0.01f, origin.uv0.y);
        helper.SetUIVertex(origin, 2);        
        helper.PopulateUIVertex(ref origin, 3);
        origin.uv0 = new Vector2(origin.uv0.x - 0.01f, origin.uv0.y);
        helper.SetUIVertex(origin, 3);        

        //左偏模型的渲染
        //添加边框的顶点
        helper.PopulateUIVertex(ref origin, 0);
        helper.AddVert(
                new Vector3(origin.position.x + origin.position.y * Mathf.Tan(angle * Mathf.Deg2Rad),
                    origin.position.y, origin.position.z
                ),
                origin.color,
                origin.uv0
        );

        helper.PopulateUIVertex(ref origin, 2);
        helper.AddVert(
                        new Vector3(origin.position.x + origin.position.y * Mathf.Tan(angle * Mathf.Deg2Rad),
                            origin.position.y, origin.position.z),
                        origin.color,
                        origin.uv0);
        
        //边框拖尾的三角形面的渲染
        //第0,1个顶点加入第4个顶点组合成三角形
        helper.AddTriangle(0, 1, 4);

        //第2,3个顶点加入第5个顶点组合成三角形
        helper.AddTriangle(2, 3, 5);        
    }
}
