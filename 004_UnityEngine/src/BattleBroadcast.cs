/*
 * Turns kill events from the battle room's aircraft and keeper into on-screen broadcast entries,
 * built from two prefabs loaded in Start and filled with names, team colors, fonts, an icon and an
 * optional note. Each entry is created hidden and released by DelayEnableDestroy after a delay
 * taken from the shared duration counter, which grows by delayappear per event and drains in
 * Update, so bursts of events appear staggered. On release, AppearAnimation fades the entry in,
 * moves the earlier entries down and fades it out later, while m_list tracks the shown entries and
 * is trimmed to maxCount. Start must run before events arrive, since it fills the counters,
 * prefabs, fonts and skill icon table.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.UI;
using UnityEngineExt;

public class BattleBroadcast : MonoBehaviour
{
    /// <summary>
    /// Parent for every entry; set to this component's own transform in Start.
    /// </summary>
    Transform m_broadcast;

    /// <summary>
    /// Skill id to mini icon sprite path, filled by LoadBroadcasttom; ids missing here keep the
    /// prefab's icon.
    /// </summary>
    Dictionary<string, string> m_skill2MiniIcon = new Dictionary<string, string>();
    /// <summary>
    /// Prefab for kill entries (aircraft and keeper kills).
    /// </summary>
    GameObject m_Broadcast;
    /// <summary>
    /// Prefab for the finish banner built by AircraftAtkCitadel.
    /// </summary>
    GameObject m_fx;
    List<GameObject> m_list = new List<GameObject>();
    /// <summary>
    /// Vertical step, in local units, that each shown entry moves down when a new one appears.
    /// </summary>
    float height = 34;
    /// <summary>
    /// Most entries kept in m_list; the oldest is destroyed once a new one pushes the count past
    /// this.
    /// </summary>
    int maxCount = 2;
    float delayappear = 0.2f;
    /// <summary>
    /// Seconds of queued delay still pending, shared by every event handler; each event adds
    /// delayappear and waits for the total minus delayappear.
    /// </summary>
    float duration = 0;
    /// <summary>
    /// fontTitle marks the local player's name, fontMiscellaneous every other name.
    /// </summary>
    Font fontTitle;
    Font fontMiscellaneous;
    /// <summary>
    /// Counter per aircraft. The killer's entry is incremented and the killed aircraft's is reset to
    /// 0, and a value of 4 or more shows the streak note. Only aircraft registered in Start are keys,
    /// so any other aircraft throws KeyNotFoundException here.
    /// </summary>
    Dictionary<Aircraft,int> killDic = new Dictionary<Aircraft, int>();
    /// <summary>
    /// For each aircraft, the aircraft that have killed it and not yet been revenged on. A kill of
    /// one of them by this aircraft counts as revenge.
    /// </summary>
    Dictionary<Aircraft,List<Aircraft>> m_KillDic = new Dictionary<Aircraft, List<Aircraft>>();
    void Start()
    {
        // The "as" cast yields null when the unit is missing or not a Keeper, and then no keeper
        // listener is added.
        var keeper = Singleton<BattleRoom>.Instance.GetUnitByID(Singleton<BattleRoom>.Instance.KeeperId) as Keeper;
        if(null != keeper)
            keeper.onKilled.AddListener(Keeper_onKilled);
        // Only aircraft present at this point get a listener and counter entries.
        for(int i=0;i<Singleton<BattleRoom>.Instance.m_aircrafts.Count;++i)
        {
            var item = Singleton<BattleRoom>.Instance.m_aircrafts[i];
            item.onKilled.AddListener(Aircraft_onKilled);
            killDic.Add(item,0);
            m_KillDic.Add(item,new List<Aircraft>());
        }
        m_broadcast = transform;

        m_Broadcast = AssetManager.Load<GameObject>(ResourcePath.UIItemPath+"BattleInfoOrange");
        m_fx = AssetManager.Load<GameObject>(ResourcePath.UIItemPath+"BattleInfoGreen");
        fontTitle = AssetManager.Load<Font>(ResourcePath.BattleInfoTitle);
        fontMiscellaneous = AssetManager.Load<Font>(ResourcePath.BattleInfoName);
        LoadBroadcasttom();
    }
    void Update()
    {
        if(duration > 0)
        {
            // Drains the queue at frame speed. Example: two events in one frame leave duration at
            // 0.4, giving delays 0 and 0.2; the value may dip below zero for one frame before the
            // else branch resets it.
            duration -= Time.smoothDeltaTime;
        }
        else
        {
            duration = 0;
        }
    }

    void OnDisable()
    {
        StopCoroutine(DelayEnableDestroy(null,0));
    }

    /// <summary>
    /// Called before the entry is added to m_list, so the list holds only earlier entries here.
    /// </summary>
    void AppearAnimation(GameObject go)
    {
        // With nothing shown the entry appears at once; otherwise it is activated when the move of
        // an earlier entry finishes, so it does not overlap them.
        if(m_list.Count == 0)
        {
            go.SetActive(true);
        }
        var sequence = DOTween.Sequence();
        // The fade-in starts after the sequence's 0.15 s delay, and the fade-out is placed 4.5 s
        // into the sequence.
        sequence.Append(go.transform.GetComponent<CanvasGroup>().DOFade(1,0.2f))
        .SetDelay(0.15f)
        .Insert(4.5f,go.transform.GetComponent<CanvasGroup>().DOFade(0,0.2f))
        .OnComplete(
            () =>
            {
                // An entry already trimmed by DelayEnableDestroy is no longer in m_list, so it is
                // not destroyed twice.
                if(m_list.Contains(go))
                {
                    Destroy(go);
                    m_list.Remove(go);
                }
            }
        );
        for(int i = 0; i < m_list.Count;i ++)
        {
            MoveUp(m_list[i].transform, go);
        }
    }

    void MoveUp(Transform rect,GameObject go)
    {
        // Lowers local Y by height over 0.2 s; every move's completion activates the same new
        // entry, which is harmless when repeated.
        rect.DOLocalMoveY(rect.localPosition.y - height, 0.2f).OnComplete(
            () =>
            {
                go.SetActive(true);
            }
        );
    }

    void AircraftAtkCitadel(Aircraft Atk,BattleState OldState,BattleState CurrentState)
    {
        ///初始化
        string AtkName = string.Empty;
        string rankText = string.Empty;
        // The banner is only for the local player, only at Finish, never in GuidanceMode,
        // and only for Rank 0 to 2. Rank is zero-based and shown as Rank + 1.
        if(Atk != Aircraft.Self)
        {
            return;
        }
        if(CurrentState != BattleState.Finish)
        {
            return;
        }
        if(GameInfo.subMode == GameSubMode.GuidanceMode || GameInfo.subMode == GameSubMode.GuidanceMode)
        {
            return;
        }
        if(Atk.Rank >= 3)
        {
            return;
        }
        if(GameInfo.teamType == TeamType.Team && Atk.TeamID == Aircraft.Self.TeamID)
        {
            AtkName = Utility.ColorText(Palette.Lightblue_Battle, Atk.Name);
            // Rank is zero-based, so Rank 1 is shown as "2".
            rankText = Utility.ColorText(Palette.Blue_Rank, (Atk.Rank + 1).ToString());
        }
        else
        {
            AtkName = Utility.ColorText(Palette.lightRad_Battle, Atk.Name);
            rankText = Utility.ColorText(Palette.Red_Rank, (Atk.Rank + 1).ToString());
        }

        var go = Instantiate(m_fx);
        go.transform.SetParent(m_broadcast, false);
        var text = go.transform.Find("Text").GetComponent<Text>();
        text.text = AtkName;

        // The prefab has slots Rank1 to Rank3, and only the slot matching Rank + 1 stays visible.
        // Example: Rank 1 keeps Rank2 and writes the colored "2" into it; Rank 0 keeps Rank1
        // without writing text, and for a teammate in team mode it hides the slot image and shows
        // its First child.
        for(int r = 1; r < 4; r++)
        {
            var rankItem = go.transform.Find("Rank" + r);
            if(r == Atk.Rank + 1)
            {
                if(r != 1)
                {
                    rankItem.Find("Rank").GetComponent<Text>().text = rankText;
                }
                else if(GameInfo.teamType == TeamType.Team && Atk.TeamID == Aircraft.Self.TeamID)
                {
                    rankItem.GetComponent<Image>().enabled = false;
                    rankItem.Find("First").gameObject.SetActive(true);
                }
            }
            else
            {
                rankItem.gameObject.SetActive(false);
            }
        }

        var firework = go.transform.Find("Firework").GetComponent<Image>();
        Atk.AirplaneTitle.WinFirework(firework);
        // When WinFirework leaves no sprite, the image is disabled.
        if(firework.sprite == null)
        {
            firework.enabled = false;
        }
        go.SetActive(false);
        duration += delayappear;
        // StartCoroutine needs an active object; when it is inactive the entry stays hidden under
        // the parent, though duration has still grown.
        if(gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayEnableDestroy(go, duration - delayappear));
        }
    }
    //击杀更新处理
    void Aircraft_onKilled(Aircraft killed,Unit killer,string skillId,Protocols.DeathType deathType)
    {
        // In strafe mode kills by aircraft are not announced. Kills by other units still are.
        if(killer is Aircraft && GameInfo.StrafeMode)
        {
            return;
        }
        GameObject go = Instantiate(m_Broadcast);
        go.transform.SetParent(m_broadcast, false);
        Image killerTeamBkg = go.transform.Find("LeftTeamBkg").GetComponent<Image>();
        Text killerName = go.transform.Find("KillerPonentName/Text").GetComponent<Text>();
        Image deathTypeIcon = go.transform.Find("SkillIcon").GetComponent<Image>();
        Text killedName = go.transform.Find("RightName/Text").GetComponent<Text>();
        Image killedTeamBkg = go.transform.Find("RightTeamBkg").GetComponent<Image>();
        Text killInfo = go.transform.Find("KillInfo").GetComponent<Text>();
        killInfo.text = string.Empty;
        go.SetActive(false);
        Aircraft killerAircraft = killer as Aircraft;

        // A team background with no sprite is hidden and the image is moved left by a background
        // width.
        if(killerTeamBkg.sprite == null)
        {
            Vector3 pos = killerTeamBkg.rectTransform.localPosition;
            killerTeamBkg.rectTransform.localPosition = new Vector3(pos.x - killerTeamBkg.rectTransform.sizeDelta.x, pos.y, pos.z);
            killerTeamBkg.enabled = false;
        }
        if(killedTeamBkg.sprite == null)
        {
            Vector3 pos = killedTeamBkg.rectTransform.localPosition;
            killedTeamBkg.rectTransform.localPosition = new Vector3(pos.x - killerTeamBkg.rectTransform.sizeDelta.x, pos.y, pos.z);
            killedTeamBkg.enabled = false;
        }

        // In team mode names are colored by team relative to the local player; the team test comes
        // before the Keeper test, so a keeper on the local team gets the team color.
        if(GameInfo.teamType == TeamType.Team)
        {
            if(killer == null)
            {
                killerName.text = string.Empty;
            }
            else if(killer.TeamID == Aircraft.Self.TeamID)
            {
                killerName.text = Utility.ColorText(Palette.Lightblue_Battle, killer.Name);
            }
            else if(killer is Keeper)
            {
                killerName.text = Utility.ColorText(Palette.Purple, killer.Name);
            }
            else
            {
                killerName.text = Utility.ColorText(Palette.lightRad_Battle, killer.Name);
            }
            if(killed.TeamID == Aircraft.Self.TeamID)
            {
                killedName.text = Utility.ColorText(Palette.Lightblue_Battle, killed.Name);
            }
            else
            {
                killedName.text = Utility.ColorText(Palette.lightRad_Battle, killed.Name);
            }
        }
        else
        {
            // Outside team mode the local player's names are white, keeper killers purple and all
            // others the red palette color.
            if(killed != null)
            {
                if(killed.IdentID == Aircraft.Self.IdentID)
                {
                    killedName.text = Utility.ColorText(Palette.White, killed.Name);
                }
                else
                {
                    killedName.text = Utility.ColorText(Palette.lightRad_Battle, killed.Name);
                }
            }
            if(killer == null)
            {
                killerName.text = string.Empty;
            }
            else if(killer.IdentID == Aircraft.Self.IdentID)
            {
                killerName.text = Utility.ColorText(Palette.White, killer.Name);
            }
            else if(killer is Keeper)
            {
                killerName.text = Utility.ColorText(Palette.Purple, killer.Name);
            }
            else
            {
                killerName.text = Utility.ColorText(Palette.lightRad_Battle, killer.Name);
            }
        }

        // Notes are written in order first blood, revenge, streak, and each overwrites the last,
        // so a streak of 4 or more wins over the other two.
        if(killerAircraft)
        {
            killDic[killerAircraft]++;
            if(GlobalData.instance.firstBlood)
            {
                killInfo.text = Utility.ColorText(Palette.Yellow_Battle, StringManager.GetString("第一滴血"));
            }
            if(killed != null)
            {
                // The killed aircraft remembers this killer; the same killer can be added more
                // than once, and each revenge removes one entry.
                m_KillDic[killed].Add(killerAircraft);
            }
            // The killed aircraft had earlier killed this killer, so this kill is revenge. The pair
            // is removed so the revenge is announced only once.
            if(m_KillDic[killerAircraft].Contains(killed))
            {
                killInfo.text = Utility.ColorText(Palette.Yellow_Battle, StringManager.GetString("无"));
                m_KillDic[killerAircraft].Remove(killed);
            }
            if(killDic[killerAircraft] >= 4)
            {
                // Example: a killer with 3 kills makes a fourth; the counter becomes 4 and the
                // note shows the number 4.
                killInfo.text = Utility.ColorText(Palette.Yellow_Battle, string.Format(StringManager.GetString("连杀<size=24> {0}</size>"), killDic[killerAircraft]));
            }
        }
        if(killed != null)
        {
            // The killed aircraft's counter is reset after the killer's is incremented, so a
            // self-kill ends at 0.
            killDic[killed] = 0;
            // Fonts are set after the colors, and only the local player's name gets fontTitle.
            killedName.font = fontMiscellaneous;
            if(killed.IdentID == Aircraft.Self.IdentID)
            {
                killedName.font = fontTitle;
            }
        }
        if(killer != null)
        {
            killerName.font = fontMiscellaneous;
            if(killer.IdentID == Aircraft.Self.IdentID)
            {
                killerName.font = fontTitle;
            }
        }
        duration += delayappear;
        // With no skill, a null killer shows the suicide icon and any other killer shows the
        // impact icon. An unknown skill id keeps the prefab's icon.
        if(string.IsNullOrEmpty(skillId))
        {
            if(killer == null)
            {
                deathTypeIcon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.suicide);
            }
            else
            {
                deathTypeIcon.overrideSprite = AtlasManager.LoadSprite(ResourcePath.impactUIMini);
            }
        }
        else if(m_skill2MiniIcon.ContainsKey(skillId))
        {
            deathTypeIcon.overrideSprite = AtlasManager.LoadSprite(m_skill2MiniIcon[skillId]);
        }
        if(gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayEnableDestroy(go, duration - delayappear));
        }
    }
    /// <summary>
    /// Builds a keeper kill entry from the same prefab as aircraft kills, with the keeper on the
    /// right in purple; no kill or revenge counters change.
    /// </summary>
    void Keeper_onKilled(Aircraft attacker, string skillId, Keeper keeper)
    {
        GameObject go = Instantiate(m_Broadcast);
        go.transform.SetParent(m_broadcast, false);
        Image killerTeamBkg = go.transform.Find("LeftTeamBkg").GetComponent<Image>();
        Text killerName = go.transform.Find("KillerPonentName/Text").GetComponent<Text>();
        Image skillImg = go.transform.Find("SkillIcon").GetComponent<Image>();
        Text keeperName = go.transform.Find("RightName/Text").GetComponent<Text>();
        Image keeperTeamBkg = go.transform.Find("RightTeamBkg").GetComponent<Image>();
        Text broadcastInfo = go.transform.Find("KillInfo").GetComponent<Text>();
        broadcastInfo.text = string.Empty;
        go.SetActive(false);

        if(killerTeamBkg.sprite == null)
        {
            Vector3 pos = killerTeamBkg.rectTransform.localPosition;
            killerTeamBkg.rectTransform.localPosition = new Vector3(pos.x - killerTeamBkg.rectTransform.sizeDelta.x, pos.y, pos.z);
            killerTeamBkg.enabled = false;
        }
        if(keeperTeamBkg.sprite == null)
        {
            Vector3 pos = keeperTeamBkg.rectTransform.localPosition;
            keeperTeamBkg.rectTransform.localPosition = new Vector3(pos.x - killerTeamBkg.rectTransform.sizeDelta.x, pos.y, pos.z);
            keeperTeamBkg.enabled = false;
        }

        // The local attacker is white; any other attacker is colored by whether it shares the
        // local player's team.
        if(attacker.IsSelfPlayer())
        {
            killerName.text =Utility.ColorText(Palette.White, attacker.Name);
        }
        else
        {
            if(attacker.TeamID == Aircraft.Self.TeamID)
            {
                killerName.text =Utility.ColorText(Palette.Lightblue_Battle, attacker.Name);
            }
            else
            {
                killerName.text =Utility.ColorText(Palette.lightRad_Battle, attacker.Name);
            }
        }
        keeperName.text = Utility.ColorText(Palette.Purple, keeper.Name);
        keeperName.font = fontMiscellaneous;
        killerName.font = fontMiscellaneous;
        if(attacker.IdentID == Aircraft.Self.IdentID)
        {
            killerName.font = fontTitle;
        }
        duration += delayappear;
        // With no skill id or an unknown one, the prefab's icon is kept; unlike aircraft kills,
        // there is no suicide or impact fallback.
        if(!string.IsNullOrEmpty(skillId))
        {
            if(m_skill2MiniIcon.ContainsKey(skillId))
            {
                skillImg.overrideSprite = AtlasManager.LoadSprite(m_skill2MiniIcon[skillId]);
            }
        }
        if(gameObject.activeInHierarchy)
        {
            StartCoroutine(DelayEnableDestroy(go, duration - delayappear));
        }
    }
    /// <summary>
    /// Waits the queued delay, then starts the entry's animation and adds it to m_list. When that
    /// makes three entries, the oldest is destroyed at once, so no more than maxCount remain
    /// listed.
    /// </summary>
    IEnumerator DelayEnableDestroy(GameObject go,float delaytime)
    {
        yield return new WaitForSeconds(delaytime);
        AppearAnimation(go);
        m_list.Add(go);
        if(m_list.Count > maxCount)
        {
            Destroy(m_list[0]);
            m_list.Remove(m_list[0]);
        }
    }
    /// <summary>
    /// Assigning through the indexer means a repeated skill id keeps the last icon read.
    /// </summary>
    void LoadBroadcasttom()
    {
        var skillNames = ConfigManager.GetSkillIds();
        for(int i = 0; i < skillNames.Length; i++)
        {
            m_skill2MiniIcon[skillNames[i]] = ConfigManager.GetSkillConfig(skillNames[i]).MiniIcon;
        }
    }
}
