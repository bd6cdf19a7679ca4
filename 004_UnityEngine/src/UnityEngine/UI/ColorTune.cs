/*
 * Passes brightness and saturation to the shader by writing them into every vertex's uv1 channel;
 * the property setters mark the Graphic's vertices dirty so Unity rebuilds the mesh and calls
 * ModifyMesh again.
 */
using System.Collections.Generic;

namespace UnityEngine.UI
{
    [AddComponentMenu("UI/Effects/ColorTune")]
    public class ColorTune : BaseMeshEffect
    {
        /// <summary>
        /// The 0 to 2 range only limits the Inspector slider; the setters store any value.
        /// </summary>
        [Range(0,2)]
        [SerializeField]
        public float m_brightness;
        [SerializeField]
        [Range(0, 2)]
        public float m_saturation;

        public float Brightness
        {
            get
            {
                return this.m_brightness;
            }
            set
            {
                this.m_brightness = value;
                this.GetComponent<Graphic>().SetVerticesDirty();
            }
        }

        public float Satruation
        {
            get
            {
                return this.m_saturation;
            }
            set
            {
                this.m_saturation = value;
                this.GetComponent<Graphic>().SetVerticesDirty();
            }
        }


        public override void ModifyMesh(VertexHelper helper)
        {
            if (this.IsActive() == false)
                return;
            if (helper.currentVertCount == 0)
                return;
            List<UIVertex> list = new List<UIVertex>();
            helper.GetUIVertexStream(list);

            
            // Each vertex gets the same pair, e.g. brightness 1.2 and saturation 0.5 give uv1
            // (1.2, 0.5) on all four corners of an Image quad.
            for (int i = 0; i < helper.currentVertCount; i++)
            {
                UIVertex vertex = new UIVertex();
                helper.PopulateUIVertex(ref vertex, i);
                vertex.uv1 = new Vector2(this.m_brightness,this.m_saturation);
                helper.SetUIVertex(vertex, i);
            }
        }
    }
}
