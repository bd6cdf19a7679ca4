/*
 * Shows the names of nearby aircraft that are off camera as labels along a horizontal strip,
 * fading them out by distance. Start clones the txtBack template once for each aircraft in the
 * battle room, colours it by team and keys its CanvasGroup by aircraft. Once play has run ten
 * seconds, Update sets each label's alpha and x position from that aircraft's offset to the
 * player's own aircraft.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;

public class BackPlane : MonoBehaviour {

	private GameObject obj;
	private Dictionary<Aircraft, CanvasGroup> m_dicText;
	private float maxWidth;
	private Transform tSelf;
	// Use this for initialization
	void Start () 
	{
		obj = this.transform.Find ("txtBack").gameObject;
		m_dicText = new Dictionary<Aircraft, CanvasGroup> ();
		tSelf = Aircraft.Self.transform;
		foreach (var item in Singleton<BattleRoom>.Instance.m_aircrafts)
		{
			GameObject createText = Instantiate (obj);
			m_dicText.Add (item, createText.GetComponent<CanvasGroup> ());
			createText.transform.SetParent (this.transform, false);

			string enemyTip;
			// Outside team mode every aircraft gets the first colour; only same-team aircraft in
			// team mode get the blue one.
			if(GameInfo.teamType != TeamType.Team || item.TeamID != Aircraft.Self.TeamID)
			{
				enemyTip = Utility.ColorText (Palette.lightRad_Battle, item.Name);
			}else{
				enemyTip = Utility.ColorText (Palette.Lightblue_Battle, item.Name);
			}
			createText.GetComponent<Text> ().text = enemyTip;
			// A zero-duration fade sets alpha to 0 at once, so each label starts hidden.
			m_dicText [item].DOFade (0, 0);
		}
		obj.gameObject.SetActive (false);
		// The largest x offset a label can reach; a 1920-wide panel gives 960 - 300 = 660.
		maxWidth = GetComponent<RectTransform> ().rect.width / 2 - 300;
		obj.GetComponent<CanvasGroup>().DOFade (0, 0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
		// Times are in milliseconds, so labels wait ten seconds after GameBeginTime, and a
		// GameBeginTime of 0 counts as not yet started.
		if (Singleton<PlayerManager>.Instance.ServerTime < Singleton<BattleRoom>.Instance.GameBeginTime + 10 * 1000 || Singleton<BattleRoom>.Instance.GameBeginTime == 0)
			return ;
		foreach (var item in Singleton<BattleRoom>.Instance.m_aircrafts)
		{
			Vector3 v3 = item.transform.position - tSelf.position;
			float maginTute = v3.magnitude;

			if (maginTute > 41 )
			{
				m_dicText [item].DOFade (0, 0);
				continue;
			}

			if(item.IsSelfPlayer ())
			{
				m_dicText [item].DOFade (0, 0);
				continue;
			}

			// Lerp clamps its t, so alpha is 1 up to 40 units, 0.5 at 40.5 and 0 at 41.
			m_dicText [item].DOFade (Mathf.Lerp (1, 0, maginTute - 40), 0);

			// An aircraft the camera already shows needs no label.
			if (item.IsVisibleToCamera ())
			{
				m_dicText [item].DOFade (0, 0);
				continue;
			}
			// The offset loses its component along the own aircraft's forward axis, then its x is
			// scaled from ±41 to ±maxWidth; an x of 20.5 puts the label at half of maxWidth.
			Vector3 v3Z = Vector3.ProjectOnPlane (v3, tSelf.forward);
			m_dicText [item].transform.localPosition = new Vector3 (v3Z.x / 41 * maxWidth, m_dicText [item].transform.localPosition.y, m_dicText [item].transform.localPosition.z);
		}
	}
}
