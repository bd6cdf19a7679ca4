/*
 * Builds battle objects as coroutines, each of which loads an asset asynchronously and yields
 * until it arrives. CreatePlayers instantiates one aircraft model per player, picks its controller
 * type from who owns it and the game mode, and registers it in m_aircraftsUnsorted and
 * m_aircrafts. CreateKeeper and CreateTurret place a keeper at the race path start and swap the
 * path's turret markers for turret prefabs. The methods share fields on this partial class, and
 * callers must run each enumerator to completion for its objects to exist.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;
using Protocols;

public partial class BattleRoom : Singleton<BattleRoom>
{
    /// <summary>
    /// 初始化玩家模型
    /// </summary>
    public System.Collections.IEnumerator CreatePlayers(PlayerBattleInfo item, int index, bool enemy)
    {
        // Formation offsets in spawn-point local space, indexed by player index, so index must be
        // 0 to 7; any larger index throws.
        Vector3[] posSet = new Vector3[]{
            new Vector3(-1, 0 , 0),
            new Vector3(1 ,0, 0),
            new Vector3(-2 ,1, 0),
            new Vector3(2 ,1, 0),
            new Vector3(-2 ,-1, 0),
            new Vector3(2 ,-1, 0),
            new Vector3(-3 ,0, 0),
            new Vector3(3 ,0, 0),
        };
        int spawnDistance = 7;

        Player_InitData init_PlayerData = new Player_InitData();
        init_PlayerData.index = index;
        init_PlayerData.state = BattleState.NotStart;
        init_PlayerData.spawnDistance = index * 100;
        init_PlayerData.spawnDirection = MySceneManager.RacePath.SpawnPoint.forward;
        // For index 2, the offset is (-2,1,0) times 7, giving (-14,7,0), which the spawn point's
        // transform converts to a world position.
        init_PlayerData.spawnPos = MySceneManager.RacePath.SpawnPoint.TransformPoint(posSet[index] * spawnDistance);
        init_PlayerData.playerInfo = item;
        init_PlayerData.config = ConfigManager.GetAircraftConfig(item.aircraft_info.aircraft_id);
        init_PlayerData.enemy = enemy;

        // Players whose aircraft id has no config get no model, and the coroutine ends without
        // registering anything.
        if (init_PlayerData.config == null)
        {
            yield break;
        }

        AssetRequest req = AssetManager.LoadAsync(init_PlayerData.config.ModelPath + "Aircraft_Body");
        yield return req;

        if (req.asset == null)
        {
            yield break;
        }

        GameObject objPlayer = GameObject.Instantiate(req.asset as GameObject);

        if (m_aircraftRoot == null)
        {
            m_aircraftRoot = new GameObject("AircraftRoot");
        }
        objPlayer.transform.parent = m_aircraftRoot.transform;

        objPlayer.name = init_PlayerData.playerInfo.name;
        objPlayer.GetUniqueMaterial();

        // The skin component is added only to apply the paint and colour, then destroyed.
        AircraftSkin skin = objPlayer.AddComponent<AircraftSkin>();
        AircraftInfo planeInfo = init_PlayerData.playerInfo.aircraft_info;
        skin.SetPaint(planeInfo.aircraft_id, planeInfo.paint, planeInfo.color);
        GameObject.Destroy(skin);

        AircraftControl aircraft = null;
        // Components added to an inactive object do not run Awake until it is activated, so Init
        // below runs with the object still off.
        objPlayer.SetActive(false);

        //创建飞行器
        if (init_PlayerData.playerInfo.id == PlayerManager.Instance.PlayerID)
        {
            // The local player's aircraft is also stored as m_aircraftControl and handed to
            // Aircraft.SetSelf.
            aircraft = objPlayer.AddComponent<PlayerAircraft>();
            m_aircraftControl = aircraft;
            Aircraft.SetSelf(m_aircraftControl as PlayerAircraft);
            objPlayer.tag = "Player";
        }
        else if (GameInfo.gameType == GameType.PVE)
        {
            // In strafe mode, NpcManager takes the object and aircraft stays null, so it is
            // neither activated nor registered here.
            if (GameInfo.StrafeMode)
            {
                NpcManager.Instance.Create(objPlayer, init_PlayerData);
            }
            else
            {
                // In practice mode no controller is added, so the object stays inactive and
                // unregistered.
                if (GameInfo.subMode != GameSubMode.Practice)
                {
                    aircraft = objPlayer.AddComponent<AircraftControl>();
                    objPlayer.AddComponent<AircraftAI>();
                }
            }
        }
        else
        {
            // In non-PVE modes, finds the local player's entry to see which AI planes it owns.
            PlayerBattleInfo info = null;
            foreach (PlayerBattleInfo player in MySceneManager.Instance.playerList)
            {
                if (player.id == PlayerManager.Instance.PlayerID)
                {
                    info = player;
                    break;
                }
            }

            // AI planes owned by the local player are driven by AircraftAI on this client.
            if (info != null && info.OwnerAIPlanes.Contains(item.id))
            {
                aircraft = objPlayer.AddComponent<AircraftControl>();
                objPlayer.AddComponent<AircraftAI>();
            }
            else
            {
                // Every other remote aircraft gets DummyAircraft and is flagged as not AI.
                init_PlayerData.playerInfo.isAI = false;
                aircraft = objPlayer.AddComponent<AircraftControl>();
                objPlayer.AddComponent<DummyAircraft>();
            }
        }

        if (aircraft != null)
        {
            // Only aircraft that got a controller are initialised, activated and added to both
            // lists.
            aircraft.Init(init_PlayerData);
            objPlayer.SetActive(true);
            m_aircraftsUnsorted.Add(aircraft);
            m_aircrafts.Add(aircraft);
        }
    }
    public System.Collections.IEnumerator CreateKeeper()
    {
        var request = AssetManager.LoadAsync("Aircrafts/Keepers/Keeper");
        yield return request;

        if (request.asset == null)
        {
            Debug.LogError("Null");
            yield break;
        }

        GameObject kp = GameObject.Instantiate(request.asset as GameObject);
        kp.transform.position = MySceneManager.RacePath.PathNodes[0].position;
        // Yielding the object waits one frame before the keeper is deactivated.
        yield return kp;

        // Keeper is added while the object is inactive, so its Awake waits for later activation.
        kp.SetActive(false);
        m_keeper = kp.AddComponent<Keeper>();
    }
    public System.Collections.IEnumerator CreateTurret()
    {
        List<Transform> Turrets = MySceneManager.RacePath.Turrets;
        // Local, so turrets share pools only within one call to this method.
        Dictionary<GameObject, InstancePool> TurretPoolDictionary = new Dictionary<GameObject, InstancePool>();
        for (int i = 0; i < Turrets.Count; i++)
        {
            Transform trans = Turrets[i];
            string pathPrefix = null;
            string modelName = null;

            // The marker name prefix selects the prefab folder and the model name; markers with
            // any other name are logged and skipped.
            if (trans.name.StartsWith("GunTurret"))
            {
                pathPrefix = "GunTurret";
                modelName = "GunTrun";
            }
            else if (trans.name.StartsWith("ImplosionTurret"))
            {
                pathPrefix = "ImplosionTurret";
                modelName = "ImplosionTrun";
            }
            else if (trans.name.StartsWith("MissleTurret"))
            {
                pathPrefix = "MissleTurret";
                modelName = "MisileTrun";
            }
            else
            {
                Debug.LogErrorFormat("未知的炮台名称：{0}", trans.name);
                continue;
            }

            AssetRequest req = AssetManager.LoadAsync("Npc/Turrets/" + pathPrefix + "/Turret");
            yield return req;

            // Turret prefabs load one at a time, each waiting for its own request before the next
            // marker.
            GameObject obj = Object.Instantiate(req.asset as GameObject);
            trans.gameObject.ReplaceWith(obj);
            Turret turret = obj.GetComponent<Turret>();
            // The turret starts disabled and is collected in m_turrets.
            turret.enabled = false;

            //暂时将模型作为预制体使用，便于修改参数
            GameObject modelPrefab = AssetManager.Load<GameObject>(string.Format("Npc/Turrets/Models/{0}Trun_Fire", pathPrefix));
            InstancePool pool;
            // Turrets whose fire model is the same prefab reuse one InstancePool, created on first
            // use with capacity 5.
            if (TurretPoolDictionary.TryGetValue(modelPrefab, out pool))
            {
                turret.Init(modelName, pool);
            }
            else
            {
                pool = new InstancePool(modelPrefab, 5);
                TurretPoolDictionary.Add(modelPrefab, pool);
                turret.Init(modelName, pool);
            }
            m_turrets.Add(turret);
        }

    }

    private System.Collections.IEnumerator AddDummyTest(Aircraft aircraft)
    {
        // Reuses an existing DummyTest so the aircraft never gets a second one.
        DummyTest dummyTest = aircraft.gameObject.GetComponent<DummyTest>();
        if (dummyTest == null)
        {
            dummyTest = aircraft.gameObject.AddComponent<DummyTest>();
        }
        yield return new WaitForSeconds(Random.Range(0f, 0f));
    }
}
