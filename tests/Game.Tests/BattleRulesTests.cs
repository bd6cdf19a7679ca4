using System.Runtime.CompilerServices;
using NFCoreEx;
using Protocols;
using UnityEngine;
using UnityEngineExt;
using Xunit;

namespace Game.Tests;

/// <summary>The battle rules: buffers, damage and death, skill cooldown, power-up picks, race path positions, the boss keeper's hits, a wingman's intercept.</summary>
[Collection("Engine")]
public class BattleRulesTests : IDisposable
{
    public BattleRulesTests()
    {
        string dir = SourceFile();
        while (!Directory.Exists(Path.Combine(dir, "Assets", "StreamingAssets")))
            dir = Path.GetDirectoryName(dir);
        string assets = Path.Combine(dir, "Assets"), streaming = Path.Combine(assets, "StreamingAssets"), root = Path.Combine(streaming, "1");
        EngineHost.SetPaths(assets, streaming, Path.Combine(Path.GetTempPath(), "BattleRulesTests"));
        EngineHost.Reset();
        AssetManager.Init(AssetManager.Source.AssetBundle, "AssetDatabase", Path.Combine(root, "AssetDatabase.bytes"), null);
        NFCElementManager.Instance.Load(string.Empty, path => File.ReadAllText(Path.Combine(root, path)));
        SingletonTemplate<ConfigDataManager>.Instance.LoadAll();
        GlobalVar.Init();
        // The start scene's GameMain holds the shared sound pool; it is kept from starting the game itself.
        new GameObject("GameMain").AddComponent<GameMain>().enabled = false;
        new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
        SingletonTemplate<MySceneManager>.Instance.playerList = new Google.Protobuf.Collections.RepeatedField<PlayerBattleInfo>();
        Singleton<BattleRoom>.Instance.m_aircrafts.Clear();
        // What the battle scene's start builds: the global data and the effect pools.
        GlobalData global = new GameObject("GlobalData").AddComponent<GlobalData>();
        global.StartCoroutine(Singleton<EffectManager>.Instance.Init());
        EngineHost.Run(30);
        GameInfo.gameType = GameType.PVE;
        GameInfo.PreviewMode = false;
    }

    static string SourceFile([CallerFilePath] string path = "") => path;

    public void Dispose()
    {
        GameInfo.subMode = default;
        MySceneManager.PathRoot = null;
        MySceneManager.RacePath = null;
        EngineHost.Reset();
    }

    /// <summary>A racer as BattleRoom spawns a remote one: the model's body, an AircraftControl on it, Init with the battle data.</summary>
    static AircraftControl Spawn(long id, long camp, int maxHp = 100, string wingman = "", bool ai = false)
    {
        var data = new Player_InitData();
        data.index = 1;
        data.state = BattleState.NotStart;
        data.config = ConfigManager.GetAircraftConfig("SJ-1");
        data.playerInfo = new PlayerBattleInfo { id = id, name = "Racer" + id, camp = camp, isAI = ai,
            aircraft_info = new AircraftInfo { aircraft_id = "SJ-1", wingman = wingman },
            aircraft_param = new AircraftParam { max_hp = maxHp, max_speed = 1000, boost_power = 100, maneuverability = 100 } };
        SingletonTemplate<MySceneManager>.Instance.playerList.Add(data.playerInfo);
        GameObject body = UnityEngine.Object.Instantiate(AssetManager.Load<GameObject>(data.config.ModelPath + "Aircraft_Body"));
        body.SetActive(false);
        AircraftControl aircraft = body.AddComponent<AircraftControl>();
        aircraft.Init(data);
        body.SetActive(true);
        return aircraft;
    }

    /// <summary>Seconds as whole frames of the engine's step.</summary>
    static void RunFor(float seconds) => EngineHost.Run((int)Math.Ceiling(seconds / Time.deltaTime));

    // The attribute name of a speed-up buffer (hidden string 45208: the accessor gives the digits).
    const string SpeedUp = "45208";

    [Fact]
    public void AttributeBuffersOfOneNameRefreshAndOfOthersAddUpUntilTheyExpire()
    {
        AircraftControl plane = Spawn(5, 1);
        BufferManager buffers = plane.bufferManager;

        buffers.CreateSpeedUpBuffer("ring", 0.2f, 1f);
        Assert.Equal(0.2f, plane.GetEffectProPercent(SpeedUp), 4);
        Assert.Equal(120f, plane.BufferedValue(SpeedUp, 100f), 3);
        // The same name replaces its buffer (one live buffer per id), so the bonus does not grow.
        RunFor(0.5f);
        buffers.CreateSpeedUpBuffer("ring", 0.2f, 1f);
        Assert.Equal(0.2f, plane.GetEffectProPercent(SpeedUp), 4);
        // Another name stacks on top.
        buffers.CreateSpeedUpBuffer("boost", 0.3f, 2f);
        Assert.Equal(0.5f, plane.GetEffectProPercent(SpeedUp), 4);

        // The refreshed "ring" runs its full second from the refresh, then only "boost" is left.
        RunFor(0.8f);
        Assert.Equal(0.5f, plane.GetEffectProPercent(SpeedUp), 4);
        RunFor(0.4f);
        Assert.Equal(0.3f, plane.GetEffectProPercent(SpeedUp), 4);
        RunFor(1f);
        Assert.Equal(0f, plane.GetEffectProPercent(SpeedUp), 4);
        Assert.Equal(100f, plane.BufferedValue(SpeedUp, 100f), 3);

        // In flight the aircraft's whole update runs too, and a buffer still lasts its full second.
        plane.State = BattleState.Fly;
        buffers.CreateSpeedUpBuffer("ring", 0.2f, 1f);
        RunFor(0.6f);
        Assert.Equal(0.2f, plane.GetEffectProPercent(SpeedUp), 2);
    }

    [Fact]
    public void ABufferWithoutEndStaysAndTheSlowdownStopsAtMinusAll()
    {
        AircraftControl plane = Spawn(5, 1);

        plane.bufferManager.CreateSpeedUpBuffer("brake", -0.8f, -1f);
        plane.bufferManager.CreateSpeedUpBuffer("mud", -0.7f, -1f);
        RunFor(5f);
        Assert.Equal(-1.5f, plane.GetEffectProPercent(SpeedUp), 4);
        // Percent bonuses are floored at -100%, so the value never turns negative.
        Assert.Equal(0f, plane.BufferedValue(SpeedUp, 100f), 3);
        plane.bufferManager.RemoveAllBuffer();
        Assert.Equal(100f, plane.BufferedValue(SpeedUp, 100f), 3);
    }

    [Fact]
    public void AStateBufferSetsItsStateRestartsWhenAppliedAgainAndClearsOnExpiry()
    {
        AircraftControl plane = Spawn(5, 1);
        var changes = new List<(BufferState, bool)>();
        plane.onBuferStateChanged.AddListener((state, on) => changes.Add((state, on)));

        plane.bufferManager.CreateStateBuffer(BufferState.Invincible, 1f);
        Assert.True(plane.HasState(BufferState.Invincible));
        Assert.Equal(new[] { (BufferState.Invincible, true) }, changes);

        RunFor(0.6f);
        plane.bufferManager.CreateStateBuffer(BufferState.Invincible, 1f);
        RunFor(0.6f);
        Assert.True(plane.HasState(BufferState.Invincible));
        RunFor(0.5f);
        Assert.False(plane.HasState(BufferState.Invincible));
        Assert.Equal(new[] { (BufferState.Invincible, true), (BufferState.Invincible, false), (BufferState.Invincible, true), (BufferState.Invincible, false) }, changes);
    }

    /// <summary>A shot of the skill row <paramref name="id"/> (by default the cannon, Damage 20) fired by owner, as the skill manager starts one.</summary>
    static FXBase Shot(Unit owner, string id = "SkillBaseAttack")
    {
        SkillConfig config = ConfigManager.GetSkillConfig(id);
        GameObject fx = UnityEngine.Object.Instantiate(AssetManager.Load<GameObject>(config.Prefab));
        FXBase shot = (FXBase)fx.AddComponent(ReflectManager.GetTypeByName(config.Script));
        shot.Init(owner, config.ID, config, 0, 0, new List<Entity>());
        return shot;
    }

    [Fact]
    public void HitsTakeTheShieldFirstThenHitPointsAndTheLastOneKills()
    {
        AircraftControl plane = Spawn(5, 1, maxHp: 50);
        AircraftControl enemy = Spawn(6, 2);
        plane.State = enemy.State = BattleState.Fly;
        var states = new List<(BattleState, BattleState)>();
        var kills = new List<(Aircraft, Unit, string, DeathType)>();
        plane.onStateChanged.AddListener((a, from, to) => states.Add((from, to)));
        plane.onKilled.AddListener((a, killer, skill, death) => kills.Add((a, killer, skill, death)));

        // A shield larger than the damage takes it all; a smaller one is used up and the rest goes to HP.
        plane.Shield = 30;
        Assert.True(plane.HitBy(Shot(enemy), EResultMask.EMASK_ALL));
        Assert.Equal(10f, plane.Shield);
        Assert.Equal(50f, plane.HP);
        plane.HitBy(Shot(enemy), EResultMask.EMASK_ALL);
        Assert.Equal(0f, plane.Shield);
        Assert.Equal(40f, plane.HP);

        // While invincible, another side's shots do not land.
        plane.bufferManager.CreateStateBuffer(BufferState.Invincible, 1f);
        Assert.False(plane.HitBy(Shot(enemy), EResultMask.EMASK_ALL));
        Assert.Equal(40f, plane.HP);
        plane.bufferManager.RemoveAllBuffer();

        plane.HitBy(Shot(enemy), EResultMask.EMASK_ALL);
        Assert.Equal(20f, plane.HP);
        Assert.Equal(BattleState.Fly, plane.State);
        Assert.Empty(kills);

        // Damage that reaches exactly zero HP kills: the state turns to Die, then onKilled names the killer and skill.
        plane.HitBy(Shot(enemy), EResultMask.EMASK_ALL);
        Assert.Equal(0f, plane.HP);
        Assert.Equal(BattleState.Die, plane.State);
        Assert.True(plane.IsDead());
        Assert.Equal(new[] { (BattleState.Fly, BattleState.Die) }, states);
        Assert.Equal(new[] { ((Aircraft)plane, (Unit)enemy, "SkillBaseAttack", DeathType.Normal_Death) }, kills);

        // A dead aircraft takes no further hits and is not killed twice.
        Assert.False(plane.HitBy(Shot(enemy), EResultMask.EMASK_ALL));
        plane.KillBy(enemy, "SkillBaseAttack");
        Assert.Single(kills);
        Assert.Single(states);
    }

    [Fact]
    public void ASkillSlotIsBlockedForItsCooldownAndEmptiesWithItsLastCharge()
    {
        AircraftControl plane = Spawn(5, 1);
        var actions = new List<(string, SkillAction)>();
        plane.onSkillChanged.AddListener((id, slot, action) => actions.Add((id, action)));
        var slot = new SkillSlot();
        slot.Init(plane, ShootType.Left);

        // The shipped missile row: CD 3000 ms; a second pick of the same skill adds a charge.
        slot.Set("SkillMissile");
        slot.Set("SkillMissile");
        Assert.Equal(2, slot.Count);
        Assert.Equal(3f, slot.CD);
        RunFor(3f);
        Assert.True(slot.Verify());

        slot.Use();
        Assert.Equal(1, slot.Count);
        Assert.False(slot.Verify());
        Assert.True(slot.Verify(loop: true));
        RunFor(2.5f);
        Assert.False(slot.Verify());
        Assert.True(slot.CDrate() > 0.8f && slot.CDrate() < 1f);
        RunFor(0.6f);
        Assert.True(slot.Verify());
        Assert.Equal(1f, slot.CDrate());

        slot.Use();
        Assert.Equal(0, slot.Count);
        Assert.False(slot.On);
        Assert.Equal(string.Empty, slot.Id);
        RunFor(4f);
        Assert.False(slot.Verify());
        Assert.False(slot.Verify(loop: true));
        Assert.Equal(new[] { ("SkillMissile", SkillAction.Eat), ("SkillMissile", SkillAction.Eat), ("SkillMissile", SkillAction.Use), (string.Empty, SkillAction.Use) }, actions);

        // Another skill replaces the charges instead of adding to them.
        slot.Set("SkillMissile", 2);
        slot.Set("SkillSpeedUp");
        Assert.Equal(1, slot.Count);
        Assert.Equal(8f, slot.CD);
    }

    /// <summary>How often each skill comes out of n pickups of a random power-up; with fresh, the last pick is forgotten before each.</summary>
    static Dictionary<string, int> Picks(PowerUpManager manager, Aircraft eater, string item, int n, bool fresh, out int repeats)
    {
        var counts = new Dictionary<string, int>();
        repeats = 0;
        for (int i = 0; i < n; i++)
        {
            string last = eater.LastAcquireSkill;
            if (fresh)
                eater.LastAcquireSkill = null;
            manager.Eat(eater, item);
            string pick = eater.LastAcquireSkill;
            counts[pick] = counts.GetValueOrDefault(pick) + 1;
            if (pick == last)
                repeats++;
        }
        return counts;
    }

    [Fact]
    public void APowerUpPicksOverTheWeightsOfTheEatersRankAndAvoidsRepeats()
    {
        SingletonTemplate<MySceneManager>.Instance.m_campaignConfig = ConfigManager.GetCampaignConfig("TestPVE");
        AircraftControl leader = Spawn(5, 1);
        AircraftControl last = Spawn(6, 2);
        Singleton<BattleRoom>.Instance.m_aircrafts.Add(leader);
        Singleton<BattleRoom>.Instance.m_aircrafts.Add(last);
        last.Distance = -GlobalVar.Const.PowerUpDisFactor * 10;
        var item = new GameObject("PowerUp_1").transform;
        var manager = new PowerUpManager(new List<Transform> { item });
        UnityEngine.Random.InitState(7);

        // Rank 0 (the leader) draws from R1: missile 10, sprint 5; rank 7 from R8: missile 10, sprint 20.
        Dictionary<string, int> front = Picks(manager, leader, "PowerUp_1", 600, true, out _);
        Dictionary<string, int> back = Picks(manager, last, "PowerUp_1", 600, true, out _);
        Assert.Equal(new[] { "44554", "SkillSpeedUp" }, front.Keys.Order());
        Assert.InRange(front["44554"] / 600f, 0.6f, 0.73f);
        Assert.InRange(back["44554"] / 600f, 0.27f, 0.4f);

        // A draw equal to the last pick is drawn again (up to five draws), so repeats are rare.
        Picks(manager, leader, "PowerUp_1", 600, false, out int repeats);
        Assert.InRange(repeats, 1, 120);
    }

    [Fact]
    public void AnArmourPackHealsItsEaterAndFillsNoSkillSlotInALevelAndInAMatch()
    {
        // An AI racer (whose own client heals it) follows the race path.
        StraightPath(500);
        AircraftControl plane = Spawn(5, 1, 1000, ai: true);
        plane.State = BattleState.Fly;
        plane.HP = 500;
        var manager = new PowerUpManager(new List<Transform>());
        manager.AddArmorPack(new GameObject("ArmorPack_1"));
        manager.AddArmorPack(new GameObject("ArmorPack_2"), 20);

        manager.Eat(plane, "ArmorPack_1");
        Assert.Equal(500 + GlobalVar.Const.ArmorPackValue, plane.HP);
        // In a match the battle server's answer names the pack eaten.
        GameInfo.gameType = GameType.PVP;
        manager.EatNet(plane, "I_item_powerup_armour", long.MaxValue, 20);
        Assert.Equal(500 + 2 * GlobalVar.Const.ArmorPackValue, plane.HP);
        Assert.False(plane.LeftSkillSlot.On);
    }

    static Transform Node(Transform root, float x, float z)
    {
        var node = new GameObject("Node").transform;
        node.SetParent(root);
        node.position = new Vector3(x, 0, z);
        return node;
    }

    /// <summary>The battle's race path (MySceneManager.PathRoot): a start node at the origin and a finish node <paramref name="length"/> ahead.</summary>
    static Transform StraightPath(float length)
    {
        MySceneManager.PathRoot = new GameObject("PathRoot").transform;
        Node(MySceneManager.PathRoot, 0, 0);
        Node(MySceneManager.PathRoot, 0, length);
        return MySceneManager.PathRoot;
    }

    [Fact]
    public void PathPositionFollowsTheSegmentsAndWrapsPastTheEnd()
    {
        var root = new GameObject("Path").transform;
        Node(root, 0, 0); Node(root, 10, 0); Node(root, 10, 10);
        var owner = new GameObject("Plane").transform;
        var path = new RacePathNew(root, owner, 1);

        Assert.Equal(20f, path.MaxDistance, 3);
        Vector3 position = default; Quaternion rotation = Quaternion.identity; int next = 0;
        path.PositionFromDistance(15f, ref position, ref rotation, ref next);
        AssertNear(new Vector3(10, 0, 5), position);
        Assert.Equal(2, next);
        AssertNear(new Vector3(0, 0, 0), path.PositionFromDistance(-5f));
        // Past the end the point is on the first lap again; SetDistance shifts the owner by a lap.
        AssertNear(new Vector3(5, 0, 0), path.PositionFromDistance(25f));
        path.SetDistance(25f, true);
        AssertNear(new Vector3(15, 0, 10), owner.position);
        Assert.Equal(1, path.NextNode);
    }

    [Fact]
    public void LoopedPathClosesBackToTheFirstNode()
    {
        var root = new GameObject("Path").transform;
        Node(root, 0, 0); Node(root, 10, 0); Node(root, 10, 10);
        var path = new RacePathNew(root, null, int.MaxValue);
        path.SetLoopback(true);

        float closing = Mathf.Sqrt(200f);
        Assert.Equal(20f + closing, path.MaxDistance, 3);
        AssertNear(new Vector3(5, 0, 5), path.PositionFromDistance(20f + closing / 2));
        AssertNear(new Vector3(5, 0, 0), path.PositionFromDistance(path.MaxDistance + 5f));
        Assert.Equal(Vector3.zero, path.LapOffset);

        var preview = new RacePath(new[] { root.GetChild(0), root.GetChild(1), root.GetChild(2) }, root.GetChild(1));
        var mover = new GameObject("Preview").transform;
        preview.SetDistance(mover, 5f);
        AssertNear(new Vector3(10, 0, 5), mover.position);
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True(Vector3.Distance(expected, actual) < 1e-3f, $"expected {expected}, got {actual}");
    }

    [Fact]
    public void TheBossKeeperTakesAFlatHitFromTheCannonAndChargesUpBelowFortyPercent()
    {
        // The boss level's keeper as the battle builds it, brought in 240 ahead of the first aircraft.
        GameInfo.subMode = GameSubMode.BossMode;
        SingletonTemplate<MySceneManager>.Instance.m_campaignConfig = ConfigManager.GetCampaignConfig("HexiBoss");
        MySceneManager.RacePath = new RacePathNew(StraightPath(2000), null, 1);
        AircraftControl plane = Spawn(5, 1);
        Singleton<BattleRoom>.Instance.m_aircrafts.Add(plane);
        GameObject body = UnityEngine.Object.Instantiate(AssetManager.Load<GameObject>("Aircrafts/Keepers/Keeper"));
        body.SetActive(false);
        Keeper keeper = body.AddComponent<Keeper>();
        keeper.Init("405", -1);
        keeper.Respawn(Vector3.zero, Vector3.zero);
        ParticleSystem charge = body.transform.Find("equalize_trail_group_deactivate(Clone)").GetComponent<ParticleSystem>();
        Assert.Equal(5000f, keeper.HP);
        Assert.Equal(240f, keeper.transform.position.z, 1);

        // A cannon shell takes 120 whatever its row's damage; a missile its row's 150.
        keeper.HitBy(Shot(plane, "SkillBaseAttack"), EResultMask.EMASK_ALL);
        Assert.Equal(4880f, keeper.HP);
        keeper.HitBy(Shot(plane, "SkillMissile"), EResultMask.EMASK_ALL);
        Assert.Equal(4730f, keeper.HP);
        EngineHost.Run(2);
        Assert.False(charge.isPlaying);

        // Below 40% of its HP it charges up (and stays up: nothing but its death ends the boss level).
        for (int i = 0; i < 23; i++)
            keeper.HitBy(Shot(plane, "SkillBaseAttack"), EResultMask.EMASK_ALL);
        Assert.Equal(1970f, keeper.HP);
        EngineHost.Run(2);
        Assert.True(charge.isPlaying);
        Assert.True(keeper.IsValid() && body.activeSelf);
    }

    [Fact]
    public void AKeeperOutsideTheBossLevelRespawnsWithItsHitPointsAndStaysUp()
    {
        // The lead level's keeper, which PVEGameModeManager brings in 30 s after the start.
        GameInfo.subMode = GameSubMode.PioneerMode;
        MySceneManager.RacePath = new RacePathNew(StraightPath(2000), null, 1);
        Singleton<BattleRoom>.Instance.m_aircrafts.Add(Spawn(5, 1));
        GameObject body = UnityEngine.Object.Instantiate(AssetManager.Load<GameObject>("Aircrafts/Keepers/Keeper"));
        body.SetActive(false);
        Keeper keeper = body.AddComponent<Keeper>();
        keeper.Init("405", -1);
        Assert.False(keeper.IsValid());

        keeper.Respawn(Vector3.zero, Vector3.zero);
        EngineHost.Run(2);
        Assert.Equal(5000f, keeper.HP);
        Assert.True(keeper.IsValid() && body.activeSelf);
    }

    [Fact]
    public void ADroneOfTheLoadoutInterceptsAMissileTrackingItsOwnerAndTakesTheHit()
    {
        AircraftControl owner = Flying("Wingman1", 1000, out WingPlaneDefender[] drones), enemy = Spawn(2, 2, 1000, "", true);
        enemy.State = BattleState.Fly;
        EngineHost.Run(2);
        Assert.Empty(enemy.GetComponentsInChildren<WingPlane>());

        enemy.sfxManager.PlayLocalSkill("SkillMissile", new List<Entity> { owner });
        FXBase missile = enemy.sfxManager.GetLastSkill();
        // The tracked owner picks a drone by a roll of 0-99 (under 30: the first): a seed whose first roll picks it.
        int seed = 0;
        do UnityEngine.Random.InitState(++seed); while (UnityEngine.Random.Range(0, 100) >= 30);
        UnityEngine.Random.InitState(seed);
        owner.onTracked.Invoke(owner, TrackState.Track, 1f, missile);
        EngineHost.Run(30);

        // The first drone's skill (FXIntercept) turned the missile onto itself; the owner stays unhurt.
        Assert.Same(drones[0], missile.target);
        EngineHost.Run(90);
        Assert.Equal(1000f, owner.HP);
    }

    /// <summary>A racer with the loadout's wingman <paramref name="wingman"/>, flying on a two-node path, and its two drones of type T.</summary>
    static AircraftControl Flying<T>(string wingman, int maxHp, out T[] drones) where T : WingPlane
    {
        StraightPath(500);
        AircraftControl owner = Spawn(1, 1, maxHp, wingman, true);
        owner.transform.position = new Vector3(0, 0, 120);
        owner.State = BattleState.Fly;
        EngineHost.Run(2);
        WingPlane[] all = UnityEngine.Object.FindObjectsOfType<WingPlane>();
        Assert.Equal(2, all.Length);
        drones = all.Select(d => Assert.IsType<T>(d)).OrderBy(d => d.Index).ToArray();
        Assert.All(drones, d => Assert.True(d.gameObject.activeSelf));
        return owner;
    }

    [Fact]
    public void ABomberDropsItsBombWhenShotDownOrWhenItsOwnerGoesDown()
    {
        AircraftControl owner = Flying("Wingman2", 100, out WingPlaneBomber[] bombers);
        AircraftControl enemy = Spawn(2, 2);
        enemy.State = BattleState.Fly;

        // Two missiles (150 each) bring the first bomber's 300 down: it drops its bomb (the skill's FXImplosion, fired through its owner) and is gone.
        bombers[0].HitBy(Shot(enemy, "SkillMissile"), EResultMask.EMASK_ALL);
        EngineHost.Run(2);
        Assert.Empty(UnityEngine.Object.FindObjectsOfType<FXImplosion>());
        bombers[0].HitBy(Shot(enemy, "SkillMissile"), EResultMask.EMASK_ALL);
        EngineHost.Run(2);
        FXImplosion first = Assert.Single(UnityEngine.Object.FindObjectsOfType<FXImplosion>());
        Assert.Same(owner, first.owner);
        Assert.Same(bombers[0], owner.sfxManager.GetWingPlane(first.skillIndex));
        Assert.False(bombers[0].gameObject.activeSelf);
        Assert.True(bombers[1].gameObject.activeSelf);

        // The owner shot down: the other bomber drops its bomb too instead of only falling with it.
        owner.HitBy(Shot(enemy, "SkillMissile"), EResultMask.EMASK_ALL);
        Assert.Equal(BattleState.Die, owner.State);
        EngineHost.Run(2);
        FXImplosion second = Assert.Single(UnityEngine.Object.FindObjectsOfType<FXImplosion>(), b => b != first);
        Assert.Same(bombers[1], owner.sfxManager.GetWingPlane(second.skillIndex));
        Assert.False(bombers[1].gameObject.activeSelf);
    }

    [Fact]
    public void ACatcherHandsThePowerUpItFliesThroughToItsOwner()
    {
        SingletonTemplate<MySceneManager>.Instance.m_campaignConfig = ConfigManager.GetCampaignConfig("TestPVE");
        AircraftControl owner = Flying("Wingman3", 100, out WingPlaneCatcher[] catchers);
        Singleton<BattleRoom>.Instance.m_aircrafts.Add(owner);
        var item = new GameObject("PowerUp_1") { layer = GameLayers.PowerUpLayer };
        item.AddComponent<BoxCollider>();
        MySceneManager.PowerUpManager = new PowerUpManager(new List<Transform> { item.transform });
        EngineHost.Run(60);

        // The item lies on the catcher's side, clear of the owner's own box: only the catcher touches it.
        Vector3 side = catchers[0].transform.position - owner.transform.position;
        item.transform.position = catchers[0].transform.position + side.normalized * 1f;
        EngineHost.Run(1);
        Assert.False(item.activeSelf);
        Assert.NotNull(owner.LastAcquireSkill);
    }

    [Fact]
    public void ADecoyDrawsTheMissileHandedToItAndIsBusyUntilItsDecoyEnds()
    {
        AircraftControl owner = Flying("Wingman4", 1000, out WingPlaneDecoy[] decoys);
        AircraftControl enemy = Spawn(2, 2, 1000, "", true);
        enemy.State = BattleState.Fly;
        enemy.sfxManager.PlayLocalSkill("SkillMissile", new List<Entity> { owner });
        FXBase missile = enemy.sfxManager.GetLastSkill();

        // As the tracked owner hands a tracking missile to a free drone: the decoy fires its skill (FXIntercept) and is busy.
        decoys[0].UseSkill(missile);
        Assert.False(decoys[0].SkillEnable);
        Assert.True(decoys[1].SkillEnable);
        EngineHost.Run(30);
        Assert.Same(decoys[0], missile.target);
        EngineHost.Run(60);
        Assert.Equal(1000f, owner.HP);
        // The decoy ended: the drone is free again.
        Assert.True(decoys[0].SkillEnable);
    }

    [Fact]
    public void ARadarRevealsAStealthedEnemyWithinItsScoutRangeToTheWholeTeam()
    {
        AircraftControl owner = Flying("Wingman5", 100, out WingPlaneRadar[] radars);
        AircraftControl mate = Spawn(3, 1), enemy = Spawn(2, 2);
        Singleton<BattleRoom>.Instance.m_aircrafts.AddRange(new Aircraft[] { owner, mate, enemy });
        mate.State = enemy.State = BattleState.Fly;
        enemy.bufferManager.CreateStateBuffer(BufferState.Stealth, 30f);
        mate.transform.position = owner.transform.position + new Vector3(0, 0, 600);

        // The radar's scout skill (AttackRange 300) pulses around its owner.
        EngineHost.Run(2);
        Assert.NotEmpty(UnityEngine.Object.FindObjectsOfType<FXScout>());
        enemy.transform.position = owner.transform.position + new Vector3(0, 0, 250);
        Assert.True(enemy.IsAttackableBy(owner, false, false));
        Assert.True(enemy.IsAttackableBy(mate, false, false));
        enemy.transform.position = owner.transform.position + new Vector3(0, 0, 350);
        Assert.False(enemy.IsAttackableBy(owner, false, false));
        Assert.False(enemy.IsAttackableBy(mate, false, false));
    }
}
