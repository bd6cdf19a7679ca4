/*
 * Sets up an aircraft from its Player_InitData. Init first fills in properties, weapon points,
 * skill slots, engine audio and an optional self skill or pair of wingmen. Unless preview mode is
 * on, it then builds the race path, the material, and effect objects from marker children (sparks,
 * lightning, glow, shadow quad, smoke, burn hull, title), registers with shadow and lighting
 * managers, and unloads the model bundle. The early returns in the wingman branch and in preview
 * mode skip all later steps. Start hooks p9BuRMsm22 to the static s_self's buffer-state event when
 * s_self exists.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Protocols;
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngineExt;

using Object = UnityEngine.Object;

public partial class Aircraft : Unit
{
    /// <summary>
    /// 初始化飞机数据
    /// </summary>
    /// <param name="data"></param>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(Player_InitData data)
    {
        InitProperty(data.playerInfo, data.config, data.index, data.enemy);
        InitWeaponPoints();
        State = data.state;
        m_aircraftConfigId = data.playerInfo.aircraft_info.aircraft_id;
        // s_finishOrder is static, so every Init call resets it to 0 for all aircraft, not only
        // this one.
        s_finishOrder = 0;
        // Each of the three skill slots is bound to this aircraft with its own ShootType.
        m_leftSkillSlot.Init(this, ShootType.Left);
        m_rightSkillSlot.Init(this, ShootType.Right);
        m_normalSkillSlot.Init(this, ShootType.Normal);

        // The engine clip loops and is fully 3D (spatialBlend 1) with Doppler, and fades between 5
        // and 1000 units; playback is not started here.
        m_engineSound = gameObject.AddComponent<AudioSource>();
        m_engineSound.clip = AssetManager.Load(data.config.EngineSound) as AudioClip;
        m_engineSound.loop = true;
        m_engineSound.spatialBlend = 1;
        m_engineSound.dopplerLevel = 1;
        m_engineSound.minDistance = 5;
        m_engineSound.maxDistance = 1000;

        // The self skill is loaded only for non-NPC aircraft outside endless mode with a non-empty
        // SkillIDRef; otherwise m_selfSkill keeps its prior value.
        if (data.config.SkillIDRef != string.Empty && !IsNpc() && GameInfo.subMode != GameSubMode.EndlessMode)
        {
            m_selfSkill = ConfigManager.GetSkillConfig(data.config.SkillIDRef);
        }

        // Wingmen are never spawned for NPCs, in the endless sub-mode or in strafe mode. The
        // wingman's skill replaces any skill loaded from SkillIDRef above.
        if (data.playerInfo.aircraft_info.wingman != string.Empty && !IsNpc() && GameInfo.subMode != GameSubMode.EndlessMode && !GameInfo.StrafeMode)
        {
            WingmanConfig wingmanConfig = ConfigManager.GetWingmanConfig(data.playerInfo.aircraft_info.wingman);
            m_wingmen = new List<WingPlane>();
            // The skill is looked up only when wingmanConfig was found; a missing config returns
            // at the check on the next line.
            m_selfSkill = wingmanConfig != null ? ConfigManager.GetSkillConfig(wingmanConfig.Skill) : null;
            // Returning here skips everything below, including bounds, materials, effects, title
            // and race path, although m_wingmen has already been created empty.
            if (wingmanConfig == null || m_selfSkill == null)
            {
                return;
            }
            GameObject wingmanPrefab = AssetManager.Load<GameObject>(wingmanConfig.ModelPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41660));
            // Two wingmen are spawned, with indices 0 and 1 passed to WingPlane.Init. Each goes
            // under this aircraft's parent, not under the aircraft, and copies its local scale.
            for (int i = 0; i < 2; ++i)
            {
                GameObject wingman = Object.Instantiate(wingmanPrefab);
                wingman.transform.SetParent(transform.parent, false);
                wingman.transform.localScale = transform.localScale;
                wingman.layer = GameLayers.WingmanLayer;
                // The component type is resolved by name from wingmanConfig.Script and cast to
                // WingPlane, so that script must derive from WingPlane or the cast throws.
                Type wingType = ReflectManager.GetTypeByName(wingmanConfig.Script);
                WingPlane wingPlane = (WingPlane)wingman.AddComponent(wingType);
                wingPlane.Init(this, i, wingmanConfig);
                m_wingmen.Add(wingman.GetComponent<WingPlane>());
            }
            // WEkuyLPHXY is added to onTracked only for the SKILL_WINGMAN skill on a non-network
            // player.
            if (m_selfSkill.ID == GlobalConst.SKILL_WINGMAN && !IsNetPlayer())
            {
                onTracked.AddListener(WEkuyLPHXY);
            }
        }

        // The root object must have a MeshFilter. Its bounds later place the smoke trail.
        m_bounds = gameObject.GetComponent<MeshFilter>().sharedMesh.bounds;
        // Preview mode keeps only the bounds and a unique material; no path, effects, title or
        // bundle unload follow.
        if (GameInfo.PreviewMode)
        {
            m_uniqueMaterial = gameObject.GetUniqueMaterial();
            return;
        }

        nNJuQAINkg = 0;
        if (MySceneManager.PathRoot != null)
        {
            // In the endless and boss sub-modes the lap limit is int.MaxValue, so the path loops with no
            // finish. m_racePath stays null when PathRoot is null, yet the loopback branch below and
            // the AI branch further down use it.
            m_racePath = new RacePathNew(MySceneManager.PathRoot, transform, GameInfo.subMode != GameSubMode.EndlessMode && GameInfo.subMode != GameSubMode.BossMode ? 1 : int.MaxValue);
        }
        if (GameInfo.subMode == GameSubMode.EndlessMode || GameInfo.subMode == GameSubMode.BossMode)
        {
            m_racePath.SetLoopback(true);
        }
        gameObject.layer = GameLayers.VehicleLayer;

        m_meshRenderer = gameObject.GetComponent<MeshRenderer>();
        // Shadows and light probes are turned off on the flying aircraft; lighting comes from the
        // replaced shader and the scene cubemap set below.
        m_meshRenderer.shadowCastingMode = ShadowCastingMode.Off;
        m_meshRenderer.receiveShadows = false;
        m_meshRenderer.useLightProbes = false;
        //提升正在行驶的飞机的shader不受反射探针影响
        m_meshRenderer.reflectionProbeUsage = ReflectionProbeUsage.Off;
        m_uniqueMaterial = gameObject.GetUniqueMaterial();
        m_uniqueMaterial.shader = Shader.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41736));
        m_uniqueMaterial.SetTexture(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41780), MySceneManager.Cubemap);
        m_remapTexture = AssetManager.Load(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41816)) as Texture2D;
        aW7ut0udUR(CharacterShaderFeature.Normal);
        // The fracture pool shares the same unique material that was just configured.
        m_fracturePool = CreateFracturePool(data.config.ModelPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41884), m_uniqueMaterial);

        m_sparkPoints = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41920));
        // The child array is taken before new effects are added, so only the original markers are
        // visited. Each marker is swapped for an effect with its name, position and rotation, and
        // is then destroyed.
        Transform[] sparkChildren = m_sparkPoints.GetChildren();
        for (int i = 0; i < sparkChildren.Length; ++i)
        {
            GameObject spark = Object.Instantiate(AssetManager.Load(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41946)), sparkChildren[i].position, sparkChildren[i].rotation) as GameObject;
            spark.name = sparkChildren[i].name;
            spark.transform.parent = m_sparkPoints;
            Object.Destroy(sparkChildren[i].gameObject);
        }

        m_lightningPoints = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42006));
        GameObject lightningObj = Object.Instantiate(AssetManager.Load(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42040)), transform.position, transform.rotation) as GameObject;
        lightningObj.transform.parent = transform;
        // Lightning markers are used in pairs of local positions. For example, 5 children give
        // pairCount 2 and 4 points, and the fifth is ignored. The markers are then deactivated,
        // not destroyed.
        int pairCount = m_lightningPoints.childCount / 2;
        m_liveLightning = new LiveLightning(pairCount, 4, 0f, 0.2f, Color.white, 1f, 0.1f, 0.3f);
        m_liveLightning.material = lightningObj.GetComponent<MeshRenderer>().material;
        Vector3[] pairPoints = new Vector3[pairCount * 2];
        for (int i = 0; i < pairPoints.Length; ++i)
        {
            pairPoints[i] = m_lightningPoints.GetChild(i).localPosition;
        }
        m_liveLightning.CreatePairs(lightningObj.transform, pairPoints);
        m_lightningPoints.gameObject.SetActive(false);

        MeshRenderer[] meshRenderers = transform.GetComponentsInChildren<MeshRenderer>();
        foreach (MeshRenderer meshRenderer in meshRenderers)
        {
            // m_glowRenderers is appended to and never cleared here. It takes renderers whose own
            // name matches the prefix or whose parent has the given name.
            if (meshRenderer.transform.name.StartsWith(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42110))
                || (meshRenderer.transform.parent && meshRenderer.transform.parent.name == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42136)))
            {
                m_glowRenderers.Add(meshRenderer);
            }
        }

        m_glowMaterials = new Material[m_glowRenderers.Count];
        for (int i = 0; i < m_glowRenderers.Count; ++i)
        {
            m_glowMaterials[i] = m_glowRenderers[i].material;
            // Reading .material makes a per-renderer copy, and the offsets spread evenly. With 4
            // renderers they are 0, 0.25, 0.5 and 0.75. The base color comes only from the first.
            m_glowMaterials[i].mainTextureOffset = new Vector2((float)i / m_glowRenderers.Count, 0f);
            if (i == 0)
            {
                m_glowBaseColor = m_glowMaterials[i].GetColor(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42164));
            }
        }

        m_shadowQuad = Object.Instantiate(AssetManager.Load<GameObject>(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42188)));
        m_shadowQuad.transform.parent = transform;
        m_shadowQuadMaterial = m_shadowQuad.GetComponent<MeshRenderer>().material;
        m_shadowQuadMaterial.mainTexture = AssetManager.Load<Texture2D>(data.config.ModelPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42252));

        m_rubPoints = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42278)).GetChildren();
        for (int i = 0; i < m_rubPoints.Length; ++i)
        {
            GameObject rubPoint = Object.Instantiate(AssetManager.Load(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(41946)), m_rubPoints[i].position, m_rubPoints[i].rotation) as GameObject;
            rubPoint.name = m_rubPoints[i].name;
            rubPoint.transform.parent = m_rubPoints[i].parent;
            m_rubPoints[i].parent = null;
            Object.Destroy(m_rubPoints[i].gameObject);
        }
        m_rubPoints = transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42278)).GetChildren();

        GameObject trail = Object.Instantiate(AssetManager.Load<GameObject>(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42300)), transform.position, transform.rotation);
        trail.transform.parent = transform;
        // The trail sits at half the mesh's lowest y. A bounds min.y of -2 puts it at local y -1.
        trail.transform.localPosition = new Vector3(0f, m_bounds.min.y / 2f, 0f);
        m_smokeTrail = trail.GetComponent<ParticleSystem>();
        // The starting emission rate and lifetime are kept as baselines for the trail.
        m_smokeEmissionRate = m_smokeTrail.emissionRate;
        m_smokeLifetime = m_smokeTrail.startLifetime;

        m_hullMesh = AssetManager.Load<Mesh>(data.config.ModelPath + VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42362));
        m_burnObject = Object.Instantiate(AssetManager.Load(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42388)), transform.position, transform.rotation) as GameObject;
        m_burnObject.transform.parent = transform;
        // The burn object reuses the loaded hull mesh and starts hidden.
        m_burnObject.GetComponent<MeshFilter>().sharedMesh = m_hullMesh;
        m_burnObject.SetActive(false);

        m_titleObj = Object.Instantiate(AssetManager.Load(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42454))) as GameObject;
        m_titleObj.transform.SetParent(transform);
        m_aircraftTitle = m_titleObj.GetComponent<AircraftTitle>();
        m_aircraftTitle.Init(data, this);

        m_spawnPosition = data.spawnPos;
        m_spawnDirection = data.spawnDirection;
        m_spawnDistance = data.spawnDistance;
        OKHtyZIOfR = new string[3];
        OKHtyZIOfR.Shuffle();

        // Both the aircraft and its shadow quad receive shadows, but only the aircraft is added
        // for indirect light.
        ShadowManager.AddReceiver(gameObject);
        ShadowManager.AddReceiver(m_shadowQuad);
        IndirectLightManager.AddReceiver(gameObject);

        if (IsAIPlayer())
        {
            // AI aircraft get a FollowPath built from the race path nodes and items. It is added
            // disabled, so something else must enable it.
            FollowPath followPath = gameObject.AddComponent<FollowPath>();
            followPath.Init(m_racePath.PathNodes, 1, m_racePath.ItemsOfPathNodes, false);
            followPath.enabled = false;
        }

        GameObject wingmanFxPrefab = AssetManager.Load<GameObject>(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42516));
        GameObject wingmanFx = Object.Instantiate(wingmanFxPrefab);
        wingmanFx.transform.SetParent(transform, false);
        m_waveParticles = wingmanFx.GetComponent<ParticleSystem>();
        // The wave particles are stopped right after they are created.
        m_waveParticles.Stop();
        // The model bundle is unloaded only after every asset loaded from ModelPath above.
        AssetManager.UnloadBundle(data.config.ModelPath);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Start()
    {
        // Unity's bool conversion also treats a destroyed s_self as absent.
        if (s_self)
        {
            s_self.onBuferStateChanged.AddListener(p9BuRMsm22);
        }
    }
}
