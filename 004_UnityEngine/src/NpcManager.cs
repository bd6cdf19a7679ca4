/*
 * Spawns rival aircraft from a pool along the player's race path during strafe-mode battles.
 * Create registers each pooled object and its init data at the same index in two parallel lists.
 * Update runs two independent timers: one places rivals behind the player flying along the path,
 * the other places them at the player's distance facing back. PickNpcIndex hands out each pooled
 * object once and records it in ExistInScene. Clear stops pending spawns and empties the pool.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;
using GameNpc;

public class NpcManager : Singleton<NpcManager>
{
    bool isInited = false;

    List<GameObject> npcList = new List<GameObject>();

    /// <summary>
    /// Pooled objects already placed; PickNpcIndex skips these, so a rival is reused only after it
    /// is removed from this list.
    /// </summary>
    public List<GameObject> ExistInScene
    {
        get { return existInScene; }
        set { existInScene = value; }
    }

    List<GameObject> existInScene = new List<GameObject>();

    /// <summary>
    /// Parallel to npcList: datas[i] is the init data of npcList[i].
    /// </summary>
    List<Player_InitData> datas = new List<Player_InitData>();

    /// <summary>
    /// Seconds since Create, compared against two deadlines: spawnTime for rivals behind the
    /// player, NextSpawTime for rivals at the player's distance.
    /// </summary>
    float npcTime = 0;

    float spawnTime = 10;

    float NextSpawTime= 0;

    int Dislocation = 0;

    /// <summary>
    /// Id passed to the next spawned rival; starts at 1 and grows by one per completed spawn.
    /// </summary>
    int CurrentNPCIndex = 1;

    List<GameObject> randomNPCs = new List<GameObject>();

    /// <summary>
    /// Registers a pooled rival. The NpcAircraft is added here, but the rival stays unplaced until
    /// it is picked.
    /// </summary>
    public void Create(GameObject go, Player_InitData initData)
    {
        // Each call resets the timers, so the first spawns come 10 seconds after the last
        // registration.
        isInited = true;
        CurrentNPCIndex = 1;
        npcTime = 0f;
        spawnTime = 10f;
        NextSpawTime = 10f;

        initData.index = -1;
        initData.playerInfo.id = 1L;

        var flyControl = go.AddComponent<NpcAircraft>();
        flyControl.Init(initData);

        datas.Add(initData);

        npcList.Add(go);
    }

    public void Update()
    {
        if(isInited == false)
        {
            return;
        }

        if (SingletonTemplate<MySceneManager>.Instance.m_currentSceneType != SceneType.Battle)
        {
            return;
        }

        if(!GameInfo.StrafeMode)
        {
            return;
        }

        // Spawning stops once the player's distance plus the offset passes the round distance.
        var distance = (Aircraft.Self.Distance + Dislocation);

        if (distance > SingletonTemplate<MySceneManager>.Instance.roundDistance)
        {
            return;
        }

        npcTime += Time.deltaTime;

        // Each deadline advances by a random 10 to 13 seconds when it fires, so the two streams
        // drift apart; e.g. spawnTime 10 becomes 21.5 after an 11.5 draw.
        if (npcTime > spawnTime)
        {
            var hardyNpc = Random.Range(10f, 13f);
            spawnTime += hardyNpc;
            CreatBehindNPC();
        }

        if (npcTime > NextSpawTime)
        {
            var easyNpc = Random.Range(10f, 13f);
            NextSpawTime += easyNpc;
            CreatNPC();
        }

        // Shifting all three values by 900 keeps the gaps between them unchanged, so no pending
        // spawn fires early or late.
        if (npcTime > 1000f)
        {
            npcTime -= 900;
            spawnTime -= 900;
            NextSpawTime -= 900;
        }
    }

    void CreatBehindNPC()
    {
        // The int overload excludes its upper bound, so this is always 1.
        var randomNPCCount = Random.Range(1, 2);
        var currentPosition = 1f;
        // Places the rival 100 units of path behind the player, e.g. Distance 250 gives 150; below
        // 100 it falls back to 1.
        if (Aircraft.Self.Distance > 100f)
        {
            currentPosition = Aircraft.Self.Distance - 100f;
        }

        for (int i = 0; i < randomNPCCount; i++)
        {
            var index = PickNpcIndex();
            if (index == -1)
            {
                continue;
            }
            // Indices into npcList and datas line up because Create adds to both together.
            StartCoroutine(CreatePlay3(npcList[index], datas[index], currentPosition, i * 3f));
        }
    }

    IEnumerator CreatePlay3(GameObject go, Player_InitData config, float distance, float delayTime)
    {
        // The i * 3 delay staggers rivals spawned in the same batch.
        yield return new WaitForSeconds(delayTime);
        Vector3 position = Vector3.zero; Quaternion rotation = Quaternion.identity; int start = 0;
        Aircraft.Self.m_racePath.PositionFromDistance(distance, ref position, ref rotation, ref start);
        GameObject npc = go;
        npc.transform.position = position;
        npc.transform.rotation = rotation;
        NpcAircraft flyControl = npc.GetComponent<NpcAircraft>();
        npc.gameObject.SetActive(true);
        flyControl.Spawn(CurrentNPCIndex, false);
        FollowPath follow = npc.gameObject.AddComponent<FollowPath>();
        follow.Init(Aircraft.Self.m_racePath.PathNodes, start, null, false);
        flyControl.State = BattleState.Fly;
        CurrentNPCIndex++;
    }
    
    void CreatNPC()
    {
        var randomNPCCount = Random.Range(1, 2);
        var disNPC = Aircraft.Self.Distance + Dislocation;
        for (int i = 0; i < randomNPCCount; i++)
        {
            var index = PickNpcIndex();
            if (index == -1)
            {
                continue;
            }
            StartCoroutine(CreatPlay2(npcList[index], datas[index] ,disNPC, i * 3f));
        }
    }

    IEnumerator CreatPlay2(GameObject go, Player_InitData config, float distance, float delayTime)
    {
        yield return new WaitForSeconds(delayTime);
        Vector3 position = Vector3.zero; Quaternion rotation = Quaternion.identity; int start = 0;
        // Clamping to one unit short of MaxDistance keeps the lookup on the path when the player
        // is near its end.
        Aircraft.Self.m_racePath.PositionFromDistance(Mathf.Min(Aircraft.Self.m_racePath.MaxDistance-1f, distance), ref position, ref rotation, ref start);
        GameObject npc = go;
        npc.transform.position = position;
        // Turns the path rotation round so the rival faces back along the path.
        npc.transform.rotation = Quaternion.LookRotation(rotation *Vector3.back);
        NpcAircraft flyControl = npc.GetComponent<NpcAircraft>();
        npc.gameObject.SetActive(true);
        flyControl.Spawn(CurrentNPCIndex, true);
        FollowPath follow = npc.gameObject.AddComponent<FollowPath>();
        follow.Init(Aircraft.Self.m_racePath.PathNodes, start, null, true);
        flyControl.State = BattleState.Fly;
        CurrentNPCIndex++;
    }

    /// <summary>
    /// Collects pooled objects not in ExistInScene, picks one at random, marks it placed and
    /// returns its npcList index; returns -1 when none remain, including when the pool is empty.
    /// </summary>
    int PickNpcIndex()
    {
        var allExist = true;
        randomNPCs.Clear();

        for (int i = 0; i < npcList.Count; i++)
        {
            if(ExistInScene.Contains(npcList[i]))
            {
                continue;
            }
            allExist = false;
            randomNPCs.Add(npcList[i]);
        }

        if (allExist)
        {
            Debug.Log("Loop Clear");
            return -1;
        }

        var random1 = Random.Range(0, randomNPCs.Count);
        var _index = npcList.IndexOf(randomNPCs[random1]);
        ExistInScene.Add(npcList[_index]);

        return _index;
    }

    public void Clear()
    {
        isInited = false;
        // Stops delayed spawns still waiting; Update stays idle until Create runs again.
        StopAllCoroutines();
        npcList.Clear();
        datas.Clear();
    }

    public int GetNPCCount()
    {
        // CurrentNPCIndex starts at 1, so after three spawns it is 4 and this returns 3.
        return CurrentNPCIndex - 1;
    }
}
