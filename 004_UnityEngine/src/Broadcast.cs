/*
 * Drives a clickable broadcast strip: Awake caches child transforms and starting positions, and
 * Start opens the broadcast UI on click, then runs InitBroadcast.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Broadcast : MonoBehaviour {

    private Transform m_txt;
    private Transform m_mask;
    private Vector3 m_begin;
    private Vector3 m_txtBegin;
    private Vector3 m_endPos;

    /// <summary>
    /// Needs children named Txt, Mask and Begin; any missing one throws here.
    /// </summary>
    private void Awake() {
        m_txt = transform.Find("Txt");
        m_mask = transform.Find("Mask");
        m_begin = transform.Find("Begin").localPosition;
        m_txtBegin = m_txt.localPosition;
        m_endPos = m_mask.localPosition;
    }

    IEnumerator Start () {
        GetComponent<Button>().onClick.AddListener(() => {
            UIManager.ShowUI(UIInfo.Broadcast);
        });
        // Unless arriving from a battle scene, show the player's name for two seconds first.
        if (MySceneManager.Inst().m_lastType != SceneType.Battle)
        {
            m_txt.GetComponent<Text>().text = "玩家" + PlayerManager.Instance.PlayerInfo.name;
            yield return new WaitForSeconds(2);
        }
        InitBroadcast();
    }

    private void InitBroadcast()
    {
    }
}
