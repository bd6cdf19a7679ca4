/*
 * Creates one marker per opponent aircraft under a child container, then each frame projects every
 * opponent's world position through the main camera into the space of the found camera. It rotates
 * each marker toward its aircraft and decides whether to show it. CutOut then pins the marker to
 * the edge of the canvas. Start must run before Update, because Update reads the marker dictionary
 * filled in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Radar : MonoBehaviour
{
    private Transform m_placeholder;            //放置雷达图标对象
    private List<Aircraft> m_aircrafts;         //本局参与的所有飞机
    private Dictionary<long, GameObject> m_aircractDic = new Dictionary<long, GameObject>(); //正在雷达上显示的飞机，根据飞机的IdentID查询

    private Camera m_camera;                    //主相机
    private Canvas m_Canvas;                    //主Canvas

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Start()
    {
        m_Canvas = GameObject.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(59670)).GetComponent<Canvas>();

        m_placeholder = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(59678));
        m_aircrafts = BattleRoom.Instance.m_aircrafts;
        m_camera = GameObject.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(55478)).transform.GetComponent<Camera>();
        var doc = UnityEngineExt.AssetManager.Load(ResourcePath.UIItemPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(59722));
        // The local player's aircraft is skipped here and in Update, so Update never looks up a
        // key that was not added.
        for (int i = 0; i < m_aircrafts.Count; i++)     //生成雷达图标
        {
            if (m_aircrafts[i].IdentID == PlayerManager.Instance.PlayerID) continue;//如果是自己就不生成图标
            GameObject go = Object.Instantiate(doc) as GameObject;
            go.transform.SetParent(m_placeholder, false);                   //添加到父物体下方
            go.name = m_aircrafts[i].Name;                                  //给雷达图标取个名字
            if (!m_aircractDic.ContainsKey(m_aircrafts[i].IdentID))
            {
                m_aircractDic[m_aircrafts[i].IdentID] = go;                 //加入到正在显示的雷达飞机集合
            }
            else
            {
                m_aircractDic.Add(m_aircrafts[i].IdentID, go);
            }
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    void Update()
    {
        for (int i = 0; i < m_aircrafts.Count; i++)
        {
            if (m_aircrafts[i].IdentID == PlayerManager.Instance.PlayerID) continue;//如果是自己就跳过
            GameObject go = m_aircractDic[m_aircrafts[i].IdentID];  //找到图标
            var startPos = Camera.main.WorldToScreenPoint(m_aircrafts[i].transform.position);  //获取屏幕上的坐标
            // A negative z means the aircraft is behind the main camera, where the projection
            // comes out mirrored. Both branches set x to Screen.width minus x, and y is flipped
            // the same way. For example, with a width of 1920, an x of 400 becomes 1520 and an x
            // of 1500 becomes 420.
            if (startPos.z < 0)
            {
                if (startPos.x - (Screen.width / 2) < 0)
                {
                    startPos.x = Screen.width - startPos.x;
                }
                else
                {
                    startPos.x = -(startPos.x - Screen.width);
                }
                startPos.y = Screen.height - startPos.y;
            }
            Vector2 targetPos = m_camera.ScreenToWorldPoint(startPos);

            // Vector3.Angle only returns 0 to 180 degrees, so the angle is negated when the point
            // lies to the right. This makes the marker's up axis turn toward the point, measured
            // from the origin.
            var angle = Vector3.Angle(Vector3.up, targetPos.normalized);
            if (Vector3.Dot(Vector3.right, targetPos.normalized) > 0)
            {
                angle *= -1;
            }
            Quaternion r = Quaternion.Euler(0, 0, angle);
            go.transform.rotation = r;
            go.transform.position = targetPos;

            // A positive dot value means the aircraft lies in front of the main camera.
            Vector3 dir = Camera.main.transform.TransformDirection(Vector3.forward);
            var dot = Vector3.Dot(dir, m_aircrafts[i].transform.position - Camera.main.transform.position);

            var viewPos = (Vector2)m_camera.WorldToViewportPoint(targetPos);
            if (viewPos.x > 0 && viewPos.x < 1 && viewPos.y > 0 && viewPos.y < 1)
            {
                // Inside the viewport but behind the camera keeps the marker shown.
                go.SetActive(dot < 0);
            }
            else
            {
                go.SetActive(true);
            }
            CutOut(go.GetComponent<RectTransform>(), m_Canvas.transform);
        }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void CutOut(RectTransform rect, Transform panel)
    {
        Vector2 pos = Vector2.zero;
        Vector2 panelsizes = ((CanvasScaler)panel.GetComponent("CanvasScaler")).referenceResolution / 2;
        Bounds bounds = RectTransformUtility.CalculateRelativeRectTransformBounds(panel, rect);
        // p and q are the factors that take the centre out to the vertical edge and to the
        // horizontal edge. The smaller one is the edge reached first. For example, with a half
        // size of 960 by 540 and a centre at (1920, 540), p is 0.5 and q is 1. The vertical edge
        // wins, so y becomes 540 × 0.5 = 270.
        float p = panelsizes.x / Mathf.Abs(bounds.center.x);
        float q = panelsizes.y / Mathf.Abs(bounds.center.y);
        if (p < q)
        {
            pos.x = (panelsizes.x - bounds.extents.x) * Mathf.Sign(bounds.center.x);
            pos.y = bounds.center.y * p;
            // Keeps the scaled coordinate inside the inset edge on the other axis.
            if (Mathf.Abs(pos.y) > Mathf.Abs(panelsizes.y - bounds.extents.y))
            {
                pos.y = Mathf.Abs(panelsizes.y - bounds.extents.y) * Mathf.Sign(pos.y);
            }
        }
        else
        {
            pos.x = bounds.center.x * q;
            if (Mathf.Abs(pos.x) > Mathf.Abs(panelsizes.x - bounds.extents.x))
            {
                pos.x = Mathf.Abs(panelsizes.x - bounds.extents.x) * Mathf.Sign(pos.x);
            }
            pos.y = (panelsizes.y - bounds.extents.y) * Mathf.Sign(bounds.center.y);
        }

        rect.anchoredPosition = pos;
    }
}
