/*
 * Declares the battle room's typed UnityEvent payload classes, a coroutine that preloads battle
 * assets, handlers for server notifications, and two comparers for ordering aircraft. LoadAssets
 * yields each asynchronous load in turn, so loads run one after another. The notification handlers
 * look up planes with GetUnitByID and skip ones that resolve to nothing. OnAckSingleGameEnd
 * returns to the Login scene once the battle-over panel coroutine calls back. The comparers cast
 * their object arguments to Aircraft and return a negative value when the first plane should be
 * listed ahead.
 */
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using SharpServer;
using Protocols;
using DG.Tweening;

using Debug = UnityEngine.Debug;

using Random = UnityEngine.Random;


using Umeng;
using UnityEngineExt;

public partial class BattleRoom : Singleton<BattleRoom>
{
    /// <summary>
    /// Each subclass fixes the UnityEvent payload type, so listeners are registered for one
    /// specific message.
    /// </summary>
    public class CountDownEvent : UnityEvent<BattleState, int> { }

    public class SingleGameEndEvent : UnityEvent<AckSingleGameEnd> { }

    public class BattleEndEvent : UnityEvent<NtfBattleEnd> { }

    public class LoadBattleSceneEvent : UnityEvent<NtfLoadReady> { }

    public class BattleStartEvent : UnityEvent { }

    public class NewMedalEvent : UnityEvent<NtfNewMedal> { }

    public IEnumerator LoadAssets()
    {
        // Only skills with a prefab path and an ID not starting with "baoju" are preloaded.
        var skillIDs = ConfigManager.GetSkillIds();

        foreach (var skillID in skillIDs)
        {
            var skillInfo = ConfigManager.GetSkillConfig(skillID);

            if (string.IsNullOrEmpty(skillInfo.Prefab))
            {
                continue;
            }

            //加载子弹资源
            if (skillInfo.ID.StartsWith("baoju"))
            {
                continue;
            }

            var bulletPrefab = skillInfo.Prefab;
            var assetRequest = AssetManager.LoadAsync(bulletPrefab);
            // Yielding suspends the coroutine until this load completes, so prefabs load one at a
            // time.
            yield return assetRequest;
        }

        // The icon paths are fixed here rather than read from config, and each one is loaded in
        // sequence.
        var skillicons = new List<string>() { "jineng/jineng_daodankuangxin", "jineng/jineng_bendigonghying", "jineng/jineng_kongzhihemi", "jineng/jineng_hanjiatangmingqiu", "jineng/jineng_shanguang", "jineng/jineng_sudu", "jineng/jineng_fensanshoulei", "jineng/jineng_zhen", "jineng/jineng_zaodan" };

        foreach (var flair in skillicons)
        {
            var url = $"{flair}";
            var flairRequest = AssetManager.LoadAsync(url);
            yield return flairRequest;
        }

        var bulletImpacts = new string[] { "Particle/BulletImpactGroundV4", "Particle/BulletImpactInAir" };
        foreach (var icon in bulletImpacts)
        {
            var atlasName = $"{icon}";
            // GetAtlas is called without yielding, so the coroutine does not wait on these two
            // entries.
            AtlasManager.GetAtlas(atlasName);
        }
    }


    void OnDestroy()
    {
        if (m_client != null)
        {
            m_client.Dispose();
        }
    }


    void OnAckSingleGameEnd(AckSingleGameEnd ack)
    {
        Debug.Log("PveResult-----");

        // The saved request is cleared once the server's acknowledgement arrives.
        PlayerPrefData.ReqSingleGameEnd = string.Empty;

        // Only a positive gold award is reported to analytics as a bonus.
        if (ack.award.gold > 0)
        {
            GameAnalytics.Bonus(ack.award.gold, GA.BonusSource.通关奖励);
        }

        // windowType is set before the load, so it is already in place when the Login scene
        // starts.
        StartCoroutine(ShowBattleOverPanel(() =>
        {
            GlobalData.windowType = WindowType.MatchPanel;
            SingletonTemplate<MySceneManager>.Inst().LoadScene(SceneType.Login);
        }));
    }

    void OnAircraftUseItem(NtfStartUseItem a)
    {
        Aircraft plane = GetUnitByID(a.idfrom) as Aircraft;
        // Only the first target id is used; with no targets, target is null.
        Aircraft target = a.playerIdTo.Count > 0 ? GetUnitByID(a.playerIdTo[0]) as Aircraft : null;
        Vector3 position = Utility.PostionToVector3(a.position.x, a.position.y, a.position.z);
        Quaternion rotation = Quaternion.Euler(Utility.PostionToVector3(a.rotation.x, a.rotation.y, a.rotation.z));

        if (!plane)
        {
            return;
        }

        // Events for the local player or an AI plane are dropped, so only other planes replay the
        // wingman skill here.
        if (plane.IsSelfPlayer() || plane.IsAIPlayer())
        {
            return;
        }

        if (a.wingmanAction == WingmanAction.Start)
        {
            // A first item id other than -1 names a skill on the target, which is fetched from its
            // sfxManager; nothing happens if the target is missing. Otherwise the target aircraft
            // itself, possibly null, is passed.
            if (a.itemIdTo.Count > 0 && a.itemIdTo[0] != -1L)
            {
                if (target)
                {
                    plane.WingPlaneUseSkill(a.skillID, a.wingmanIndex, target.sfxManager.GetSkill((int)a.itemIdTo[0]), a.skillIndex, position, rotation);
                }
            }
            else
            {
                plane.WingPlaneUseSkill(a.skillID, a.wingmanIndex, target, a.skillIndex, position, rotation);
            }
        }
        else if (a.wingmanAction == WingmanAction.Effect)
        {
            // The Effect phase ends the wingman skill on the target's skill with the first item
            // id, and it is skipped when no target resolves.
            if (target)
            {
                plane.WingPlaneUseSkillEnd(a.wingmanIndex, target.sfxManager.GetSkill((int)a.itemIdTo[0]));
            }
        }
    }

    void OnAircraftChangeAIControl(NtfChangeAIControl ntf)
    {
        for (int k = 0, max = ntf.AIAirplaneID.Count; k < max; k++)
        {
            long id = ntf.AIAirplaneID[k];

            Unit unit = GetUnitByID(id);
            if (!unit)
            {
                continue;
            }

            // A unit is converted only if it is an AircraftControl and still has a DummyAircraft
            // component.
            AircraftControl control = unit as AircraftControl;
            DummyAircraft dummyAircraft = unit.GetComponent<DummyAircraft>();

            if (!dummyAircraft || !control)
            {
                continue;
            }

            dummyAircraft.gameObject.AddComponent<AircraftAI>();

            FollowPath tween = dummyAircraft.gameObject.AddComponent<FollowPath>();
            // FollowPath starts from the control's current NextNode rather than the beginning of
            // the path.
            tween.Init(control.RacePath.PathNodes, control.RacePath.NextNode, control.RacePath.ItemsOfPathNodes, false);

            control.SetPlayerTypePVP();
            control.sfxManager.ChangeAIController();

            // Only the DummyAircraft component is destroyed; the GameObject stays, now driven by
            // the added AI components.
            GameObject.Destroy(dummyAircraft);
        }
    }

    /// <summary>
    /// 排名比较.【胜利，保持无人机， 得分】
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private static int AircraftComparisonOfRank(object a, object b)
    {
        Aircraft A = (Aircraft)a;
        Aircraft B = (Aircraft)b;

        int ans;
        // A disconnected A is placed ahead of B before anything else is checked; two disconnected
        // planes are ordered by Distance.
        if (A.State == BattleState.Disconnected)
        {
            // The distance is compared as B against A, so the larger Distance sorts first.
            return B.State == BattleState.Disconnected ? B.Distance.CompareTo(A.Distance) : -1;
        }
        else if (B.State == BattleState.Disconnected)
        {
            return 1;
        }
        else if (A.State >= BattleState.GameOver)
        {
            if (B.State >= BattleState.GameOver)
            {
                return A.Rank.CompareTo(B.Rank);
            }

            return -1;
        }
        else if (B.State >= BattleState.GameOver)
        {
            return 1;
        }

        // Knocked-out planes follow, with the larger Distance first.
        if (A.State == BattleState.Knockout)
        {
            if (B.State == BattleState.Knockout)
            {
                return B.Distance.CompareTo(A.Distance);
            }
            else
            {
                return -1;
            }
        }
        else if (B.State == BattleState.Knockout)
        {
            return 1;
        }

        if (A.State == BattleState.Disconnected)
        {
            if (B.State == BattleState.Disconnected)
            {
                ans = 0;
            }
            else
            {
                ans = -1;
            }
        }
        else
        {
            if (B.State == BattleState.Disconnected)
            {
                ans = 1;
            }
            else
            {
                ans = 0;
            }
        }

        if (A == B)
        {
            return 0;
        }

        // The remaining planes are ordered by larger Distance first: with A at 500 and B at 300,
        // 300.CompareTo(500) gives -1, which puts A ahead.
        if (ans == 0)
        {
            return B.Distance.CompareTo(A.Distance);
        }

        return ans;
    }

    /// <summary>
    /// 击杀比较.【战绩数】
    /// </summary>
    /// <param name="a"></param>
    /// <param name="b"></param>
    /// <returns></returns>
    private static int AircraftComparisonOfKill(object a, object b)
    {
        Aircraft A = (Aircraft)a;
        Aircraft B = (Aircraft)b;

        // More kills sorts first: 5 kills against 3 gives -(5-3) = -2, so A leads.
        if (A.Kills != B.Kills)
        {
            return -(A.Kills - B.Kills);
        }

        if (A.Deaths != B.Deaths)
        {
            // When kills are equal, fewer deaths sorts first.
            return A.Deaths - B.Deaths;
        }

        // The final tie-break puts the higher Index first.
        return -(A.Index - B.Index);
    }
}
