/*
 * Draws a vertical mini map with one marker per aircraft in the battle room. Awake builds the
 * markers once, keyed by IdentID, and records the map panel's height. After each frame, LateUpdate
 * places every marker by how far its aircraft trails the first aircraft in the list and hides it
 * once its state is past Fly. In contest and guidance modes the map is switched off after its
 * markers are built.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MiniMap : MonoBehaviour
{
    private Transform m_parents;
    private float cPanelHeight;
    private ConstConfig m_constConfig;
    private Dictionary<long, GameObject> m_objs = new Dictionary<long, GameObject>();

    //Unity Function
    private void Awake()
    {
        m_constConfig = ConfigManager.GetConstConfig();
        // Create runs before the mode check, so markers exist even when the map is then disabled.
        Create();
        //特殊模式，没有小地图
        if (GameInfo.subMode == Protocols.GameSubMode.Contest || GameInfo.subMode == Protocols.GameSubMode.GuidanceMode)
        {
            // An inactive object gets no LateUpdate calls, so the markers never move in these
            // modes.
            gameObject.SetActive(false);
        }
    }

    private void Start()
    {

    }

    private void Update()
    {
    }

    private void LateUpdate()
    {
        UpdateFrame();
    }

    //Logic
    private void UpdateFrame()
    {
        List<Aircraft> l = Singleton<BattleRoom>.Instance.m_aircrafts;
        for (int i = 0; i < l.Count; ++i)
        {
            Aircraft p = l[i];
            // Each aircraft must have a marker from Create, or this lookup throws.
            Transform t = m_objs[p.IdentID].transform;
            Vector3 v = t.GetComponent<RectTransform>().anchoredPosition;
            // Height comes from the gap behind l[0], clamped to 0..1. Example: l[0] at 100, p at
            // 40, factor 120 gives 1 − 0.5, so tarY is half the height. l[0] itself, and any
            // aircraft ahead of it, sits at the full height; a gap of at least the factor gives 0.
            float tarY = (1 - Mathf.Clamp01((l[0].Distance - p.Distance) / m_constConfig.PowerUpDisFactor)) * cPanelHeight;
            t.GetComponent<RectTransform>().anchoredPosition = new Vector2(v.x, tarY);

            // Markers show only for states up to Fly.
            if (p.State <= BattleState.Fly)
            {
                m_objs[p.IdentID].gameObject.SetActive(true);
            }
            else
            {
                m_objs[p.IdentID].gameObject.SetActive(false);
            }
        }
    }

    private void Create()
    {
        m_objs.Clear();
        m_parents = transform.Find("ImageMap");
        GameObject self = null;
        foreach (Aircraft p in Singleton<BattleRoom>.Instance.m_aircrafts)
        {
            GameObject g = null;
            // The player's own aircraft gets the Mini_Me prefab, which is kept for the sibling
            // reordering below.
            if (p.IdentID == Aircraft.Self.IdentID)
            {
                g = Instantiate(UnityEngineExt.AssetManager.Load<GameObject>("Prefabs/Battle/Mini_Me"));
                self = g;
                g.transform.SetParent(m_parents, false);
                m_objs.Add(p.IdentID, g);
            }
            else
            {
                if (p.IsMyEnemy())
                {
                    g = Instantiate(UnityEngineExt.AssetManager.Load<GameObject>("Prefabs/Battle/Mini_Enemy"));
                    g.transform.SetParent(m_parents, false);
                    m_objs.Add(p.IdentID, g);
                }
                else
                {
                    g = Instantiate(UnityEngineExt.AssetManager.Load<GameObject>("Prefabs/Battle/Mini_ally"));
                    g.transform.SetParent(m_parents, false);
                    m_objs.Add(p.IdentID, g);
                }
            }
        }
        // As the last sibling, the own marker draws above all others; this needs the own aircraft
        // in the list, or self is null.
        self.transform.SetAsLastSibling();
        //Panel高度
        cPanelHeight = transform.Find("ImageMap").GetComponent<RectTransform>().rect.height;
    }
}
