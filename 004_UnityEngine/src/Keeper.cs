/*
 * Runs an NPC guard unit that follows the race path a fixed distance ahead of the lead aircraft,
 * shoots at it on a random cooldown, and explodes when killed or when it reaches the path's end.
 * Init must run first: it builds the glow material, the fracture pool, the shadow decal object,
 * the charge particle effect and the light, and leaves the object inactive. Each frame, Update
 * checks for respawn, moves and aims the unit, and fires only when no buff is active; LateUpdate
 * then places the projected shadow decal. Firing starts a glow tween that fades out and, outside
 * boss mode, spins the unit once, and aiming pauses during the spin. Damage is applied locally in
 * PVE; in other game types hits are reported to the server and its result arrives through
 * HitByNet.
 */
using System.Collections;
using System.Collections.Generic;
using Protocols;
using DG.Tweening;
using UnityEngineExt;
using UnityEngine;
using UnityEngine.Events;

public class Keeper : Unit
{
    /// <summary>
    /// 护卫舰血量
    /// </summary>
    private float hp = 0;
    /// <summary>
    /// Read-only outside the class; hp changes only in Init (boss only), Respawn, HitBy, HitByNet
    /// and the path-end self-destruct.
    /// </summary>
    public float HP
    {
        get
        {
            return hp;
        }
    }

    private float maxHP;
    public float MaxHP
    {
        get
        {
            return maxHP;
        }
    }

    /// <summary>
    /// Earliest Time.time at which Shoot may fire; Shoot ignores calls before it and then pushes it
    /// forward by a random cooldown.
    /// </summary>
    private float lastRetrieveTime;
    /// <summary>
    /// Time of the last death, read by CheckRespawn; the self-destruct sets float.MaxValue so the
    /// elapsed time never reaches the relive delay.
    /// </summary>
    private float lastDestroyTime;
    /// <summary>
    /// Position before the latest move; its difference from the current position gives the
    /// direction of the death explosion.
    /// </summary>
    private Vector3 lastPos;
    Tween moveAnim;
    Tween luminousAnim;
    Tween rotateAnim;

    //buff
    private Dictionary<BuffConfig, float> buffExpireTime; //key: buff, value:到期时间
    private Dictionary<BuffConfig, FXBase> timerBuffs;  //key: buff, value: 技能

    /// <summary>
    /// Mesh渲染
    /// </summary>
    private MeshRenderer Mesh;

    /// <summary>
    /// One instanced material per collected renderer; Init shifts each one's texture offset by
    /// i/count, so 4 renderers get offsets 0, 0.25, 0.5 and 0.75.
    /// </summary>
    Material[] MatEmissions;
    private List<MeshRenderer> renderers_pro = new List<MeshRenderer>();
    private Material mat_emission;
    private Color emissionColor;

    /// <summary>
    /// Ground decal that shows the unit's shadow, positioned and textured by Projector.
    /// </summary>
    private GameObject ProjectedNewTexObject;
    private Material NewTexObjMat;
    private Mesh ProjectMesh;
    private InstancePool DeadPool;
    private Bounds localBounds;

    // 守卫舰充能
    private ParticleSystem EffectPS = null;
    /// <summary>
    /// Baseline emission rate and lifetime captured in Init; UpdateChargeEffect scales both down
    /// from these values.
    /// </summary>
    private float ePs_startEmissionRate = 0f;
    private float ePs_startLifeTime = 0f;
    /// <summary>
    /// Eased toward half the main light intensity, and only while the unit is active.
    /// </summary>
    private float projectionIntensity = 0f;

    /// <summary>
    /// Point and normal of the last decal hit; the next frame's search stops early when the new
    /// surface normal agrees with projectDecalDir (dot of 0.5 or more).
    /// </summary>
    private Vector3 projectDecalPos;
    private Vector3 projectDecalDir;
    private Light lightSelf;
    private Aircraft nowTargetAirCraft=null;
    /// <summary>
    /// 0 means the unit snaps to face the target each frame; any other value means it is still
    /// turning toward a newly chosen target.
    /// </summary>
    private float lockOnTime = 0f;
    /// <summary>
    /// Path distance the unit is heading for, eased each frame toward the leader's distance plus
    /// 240.
    /// </summary>
    private float motDist;

    private string[] skill_ids;
    private bool isKeperBOSS = false;
    private bool isFleeing = false;
    /// <summary>
    /// Path distance past which the boss is drawn one lap ahead; it starts at the path length and
    /// grows by one path length each time the boss wraps.
    /// </summary>
    private float bossFleeDistance;

    /// <summary>
    /// True while the spin from FadeAndSpin runs; Update skips all aiming then.
    /// </summary>
    bool isPlayingIdleRot = false;

    /// <summary>
    /// Event arguments are the killer aircraft, the skill id and this keeper.
    /// </summary>
    public class killedEvent : UnityEvent<Aircraft, string, Keeper>
    {
    }
    public killedEvent onKilled;

    public void Init(string name, long keeper_id)
    {
        InitUnit(name, keeper_id, PlaneType.npc, -1, true);

        // The mesh bounds set the decal footprint and how far down the charge effect sits.
        localBounds=gameObject.GetComponent<MeshFilter>().sharedMesh.bounds;
        Mesh = gameObject.GetComponent<MeshRenderer>();
        Mesh.shadowCastingMode = UnityEngine.Rendering.ShadowCastingMode.Off;
        Mesh.receiveShadows = false;
        Mesh.useLightProbes = false;
        Mesh.reflectionProbeUsage = UnityEngine.Rendering.ReflectionProbeUsage.Off;

        mat_emission = gameObject.GetUniqueMaterial();
        // A _Cutoff of 0 is the resting glow value that LuminousAnimation's Stop case also writes.
        mat_emission.SetFloat("_Cutoff", 0f);
        // The pool is built from the glow material and is passed to ExplosionAt on every death
        // path.
        DeadPool = CreateFracturePool("vanish_Explosion", mat_emission);

        foreach (MeshRenderer renderer in transform.GetComponentsInChildren<MeshRenderer>())
        {
            if (renderer.transform.name.StartsWith("") ||
                (renderer.transform.parent != null && renderer.transform.parent.name == ""))
            {
                renderers_pro.Add(renderer);
            }
        }

        MatEmissions = new Material[renderers_pro.Count];
        for (int i = 0; i < renderers_pro.Count; i++)
        {
            MatEmissions[i] = renderers_pro[i].material;
            // Spreads the renderers across the texture horizontally by index, e.g. the third of 4
            // renderers gets an offset of 0.5.
            MatEmissions[i].mainTextureOffset = new Vector2((float)i / renderers_pro.Count, 0f);
            if (i == 0)
                emissionColor = MatEmissions[i].GetColor("");
        }

        ProjectedNewTexObject = Object.Instantiate(AssetManager.Load<GameObject>("HitDecal_projector7"));
        ProjectedNewTexObject.transform.parent = transform;
        NewTexObjMat = ProjectedNewTexObject.GetComponent<MeshRenderer>().material;
        NewTexObjMat.mainTexture = AssetManager.Load<Texture2D>("Mat_429f85eb7781b833a06a121d19f313bfc842ae290e045772dfdceec921b5b600_BaseMap");

        var effect = Object.Instantiate(AssetManager.Load<GameObject>("equalize_trail_group_deactivate"), transform.position, transform.rotation);
        effect.transform.parent = transform;
        // Puts the charge effect halfway between the pivot and the bottom of the mesh.
        effect.transform.localPosition = new Vector3(0, localBounds.min.y / 2, 0);

        EffectPS = effect.GetComponent<ParticleSystem>();
        ePs_startEmissionRate = EffectPS.emissionRate;
        ePs_startLifeTime = EffectPS.startLifetime;

        UnityEngineExt.ShadowManager.AddReceiver(gameObject);
        UnityEngineExt.ShadowManager.AddReceiver(ProjectedNewTexObject);
        UnityEngineExt.IndirectLightManager.AddReceiver(gameObject);

        lightSelf = transform.Find("").GetComponent<Light>();
        // The light stays dark until FadeAndSpin drives it.
        lightSelf.intensity = 0f;

        buffExpireTime = new Dictionary<BuffConfig, float>();
        timerBuffs = new Dictionary<BuffConfig, FXBase>();
        // The unit stays hidden until Respawn or ActivateAfter enables it.
        gameObject.SetActive(false);

        // Non-boss keepers keep hp at 0 here, so IsValid is false until Respawn fills it.
        isKeperBOSS = GameInfo.subMode == GameSubMode.BossMode;
        // Every keeper, boss or not, respawns with this HP; only the boss starts with it.
        maxHP = ConfigManager.GetConstConfig().KeeperBossHP;
        if (isKeperBOSS)
        {
            hp = maxHP;
            // Comma-separated skill ids; Update picks one at random for each boss shot.
            skill_ids = SingletonTemplate<MySceneManager>.Instance.m_campaignConfig.EnemySkills.Split(new char[1] { ',' });
            isFleeing = false;
            bossFleeDistance = MySceneManager.RacePath.MaxDistance;
        }

        AssetManager.UnloadBundle("");
    }

    /// <summary>
    /// Enables the object without touching hp; resetting lastRetrieveTime to now lets Shoot fire on
    /// its first attempt.
    /// </summary>
    private IEnumerator ActivateAfter(float delay)
    {
        yield return new WaitForSeconds(delay);
        lastRetrieveTime = Time.time;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Every skill is launched from the unit's own transform, whatever skill is asked for.
    /// </summary>
    public override Transform GetWeaponPoint(SkillConfig skillConfig, bool use = false)
    {
        return transform;
    }

    // 上下浮动
    void OnEnable()
    {
        // Tweens a value from -0.1 to 0.2 and back over 1.5 s in an endless loop, and adds it to
        // the height on each tween update, on top of the path following in Update.
        float value = -0.1f;
        moveAnim = DOTween.To(() => value, (x) => value = x, 0.2f, 1.5f)
                  .OnUpdate(() =>
                  {
                      transform.position += new Vector3(0, value, 0);
                  })
                  .SetLoops(-1, LoopType.Yoyo)
                  .SetEase(Ease.InOutCubic);
    }

    void OnDisable()
    {
        // Clearing isPlayingIdleRot keeps a spin that was cut short by disabling from blocking
        // aiming after the unit is re-enabled.
        moveAnim.Kill();
        rotateAnim.Kill();
        isPlayingIdleRot = false; //动画
    }

    protected override void Update()
    {
        base.Update();

        // Respawn is checked before the validity test, so a keeper revived here moves and aims in
        // the same frame.
        CheckRespawn();

        if (!IsValid()) return;

        UpdateChargeEffect();

        // 获取第一架飞机
        Aircraft target = Singleton<BattleRoom>.Instance.m_aircrafts[0];

        // Eases toward 240 units ahead of the leader at a rate of smoothDeltaTime; Respawn sets
        // the value exactly instead.
        motDist = Mathf.Lerp(motDist, target.Distance + 240f, Time.smoothDeltaTime);

        Vector3 temp = Vector3.zero;
        if (isKeperBOSS)
        {
            // Once the boss's target distance passes the flee threshold while the leader is still
            // short of it, the path position is shifted by LapOffset.
            if (motDist > bossFleeDistance && target.Distance < bossFleeDistance)
                temp = MySceneManager.RacePath.LapOffset;
        }
        else if (motDist >= MySceneManager.RacePath.MaxDistance)
        {
            // 跑到终点 自爆
            var effectManager = Singleton<EffectManager>.Instance;
            // Running past the path end destroys a non-boss keeper without a kill event; the
            // lastDestroyTime of float.MaxValue keeps CheckRespawn from ever reviving it.
            Vector3 dir = transform.position - lastPos;
            effectManager.ExplosionAt(transform, dir.normalized * 100, DeadPool, true);
            hp = 0f;
            lastDestroyTime = float.MaxValue;
            gameObject.SetActive(false);
            return;
        }

        Vector3 pos = MySceneManager.RacePath.PositionFromDistance(motDist) + temp;
        lastPos = transform.position;
        // 4,000,000 is 2000 squared, so this branch handles jumps longer than 2000 units: the boss
        // steps back a lap and raises its threshold by a path length, while other keepers snap to
        // the new point.
        if ((pos - transform.position).sqrMagnitude > 4000000)
        {
            if (isKeperBOSS)
            {
                transform.position -= MySceneManager.RacePath.LapOffset;
                bossFleeDistance += MySceneManager.RacePath.MaxDistance;
            }
            else
            {
                transform.position = pos;
            }
        }
        else
            transform.position = Vector3.Lerp(transform.position, pos, Time.smoothDeltaTime * 3);

        if (!isPlayingIdleRot)
        {
            // When the leader changes, the unit records lockOnTime and remembers the target; from
            // the next frame it turns toward it at six times smoothDeltaTime until the check below
            // resets lockOnTime to 0, after which it snaps with LookAt.
            if (target == nowTargetAirCraft)
            {
                if (lockOnTime == 0f)
                {
                    transform.LookAt(target.transform);
                }
                else
                {
                    Vector3 look = target.transform.position - transform.position;

                    transform.forward = Vector3.Lerp(transform.forward, look.normalized, Time.smoothDeltaTime * 6);

                    Vector3 nextPos = 2 * transform.forward - target.transform.position;
                    if (nextPos.magnitude <= 0.1f)
                        lockOnTime = 0f;
                }
            }
            else
            {
                lockOnTime = Time.time;
                nowTargetAirCraft = target;
            }
        }

        // Firing needs an attackable target and no active buff; Shoot then applies its own
        // cooldown.
        if (!target.IsAttackableBy(this, true, true))
            return;

        if (!NoActiveBuffs())
            return;

        if (isKeperBOSS)
        {
            if (skill_ids != null)
                Shoot(skill_ids[UnityEngine.Random.Range(0, skill_ids.Length)], target);
        }
        else
        {
            // Non-boss keepers always fire the same fixed skill id.
            Shoot("182", target);
        }
    }

    /// <summary>
    /// Returns true when no buff is active, and prunes timed buffs that have expired and untimed
    /// buffs whose skill now reads as null. Removals are collected first and applied after both
    /// loops, because a Dictionary cannot be changed while it is being enumerated.
    /// </summary>
    private bool NoActiveBuffs()
    {
        List<BuffConfig> toRemove = new List<BuffConfig>();
        bool effective = true;
        foreach (var expire in buffExpireTime)
        {
            if (Time.time >=  expire.Value)  //时间到
            {
                toRemove.Add(expire.Key);
                continue;
            }
            effective = false;

        }

        foreach (var buff in timerBuffs)
        {
            if (buff.Value == null)
            {
                //技能已释放完毕
                toRemove.Add(buff.Key);
                continue;
            }
            effective = false;
        }

        foreach (var remove in toRemove)
        {
            if (buffExpireTime.ContainsKey(remove))
                buffExpireTime.Remove(remove);
            else if (timerBuffs.ContainsKey(remove))
                timerBuffs.Remove(remove);
        }

        return effective;
    }

    // 复活
    public void CheckRespawn()
    {
        // Only dead non-boss keepers are revived here; a boss death ends the round through
        // BossModeWin.
        if (IsValid())
            return;
        if (isKeperBOSS)
            return;
        // 被击毁后 计时重生
        if (Time.time - lastDestroyTime >= GlobalVar.Const.KeeperReliveTime)
        {
            Respawn(Vector3.zero,Vector3.zero);
        }
    }

    /// <summary>
    /// The arguments are ignored: the unit is placed 240 units ahead of the leader on the race
    /// path, with full hp.
    /// </summary>
    public override void Respawn(Vector3 position, Vector3 direction)
    {
        hp = maxHP;
        gameObject.SetActive(true);

        Aircraft first = Singleton<BattleRoom>.Instance.m_aircrafts[0];
        motDist = first.Distance + 240f;
        transform.position = MySceneManager.RacePath.PositionFromDistance(first.Distance + 240f);

        lastPos = transform.position;

        // In boss mode, the first shot after respawning waits for a random cooldown.
        if (GameInfo.subMode == GameSubMode.BossMode)
            lastRetrieveTime = CalcNextRetrieveTime();
    }

    public override bool HitBy(FXBase skill, EResultMask resultType)
    {
        // Outside PVE, hp is not changed here; the server result arrives through HitByNet.
        if (GameInfo.gameType != GameType.PVE)
        {
            ReportHitToServer(skill, resultType);
            return true;
        }

        // Boss gun hits always deal 120, so a boss with 600 hp falls after 5 gun hits; all other
        // hits use the skill's configured damage.
        if (isKeperBOSS && skill is FXGun)  //是枪弹
            hp -= 120;
        else
            hp -= skill.skillConfig.Damage;

        // The death steps below do not return early, so the skill's buffs are still recorded
        // afterwards and the method still returns true.
        if (hp <= 0f)
        {
            Aircraft attacker = skill.owner as Aircraft;
            // Owners that are not aircraft get no energy reward.
            if (attacker)
            {
                attacker.Energy += (int)GlobalVar.Const.KillKeeperEnergyCharge;
            }

            var effectManager = Singleton<EffectManager>.Instance;
            Vector3 dir = transform.position - lastPos;
            effectManager.ExplosionAt(transform, dir.normalized * 100, DeadPool, true);
            EffectPS.Stop();
            PlaySound(GlobalVar.AudioId.Dead, false);
            gameObject.SetActive(false);
            // Starts the relive timer that CheckRespawn compares with KeeperReliveTime.
            lastDestroyTime = Time.time;
            if (isKeperBOSS)
            {
                SingletonTemplate<PVEGameModeManager>.Instance.BossModeWin();
            }
            else
            {
                MySceneManager.ArmorPackManager.CreateArmorPackFromKeeper(transform.position, transform.forward, Singleton<PlayerManager>.Instance.ServerTime, 0);
                onKilled.Invoke((Aircraft)skill.owner, skill.skillId, this);
                SingletonTemplate<PVEGameModeManager>.Instance.SetKeeperRelive();
            }
            Debug.LogFormat("{0} {1}", name, skill.name);
        }

        //处理BUFF类型
        foreach (BuffConfig _buffConfig in skill.buffConfigs)
        {
            // Only buffs aimed at this unit itself are recorded; the rest are skipped.
            if (_buffConfig.Target != "self")
                continue;

            // A negative duration means the buff lasts as long as the skill object does; hitting
            // again stores the newer skill.
            if (_buffConfig.Duration < 0)
            {
                //无时间限制, 跟随技能
                if (!timerBuffs.ContainsKey(_buffConfig))
                    timerBuffs.Add(_buffConfig, skill);
                else
                    timerBuffs[_buffConfig] = skill;
            }
            else
            {
                // Duration is in milliseconds, so a 3000 ms buff expires 3 s from now; applying
                // the same buff again restarts that time.
                if (!buffExpireTime.ContainsKey(_buffConfig)) //第一次加入
                    buffExpireTime.Add(_buffConfig, _buffConfig.Duration / 1000f + Time.time);
                else //重复加入, 刷新时长
                    buffExpireTime[_buffConfig] = _buffConfig.Duration / 1000f + Time.time;
            }
        }
        return true;
    }

    // 通知服务器命中结果
    private void ReportHitToServer(FXBase _damageSkill, EResultMask _resultType)
    {
        // Hits whose owner is not the local player's aircraft are not reported from here.
        if (_damageSkill.owner != Aircraft.Self)
            return;
        PlayerResult _playerResult = new PlayerResult();
        _playerResult.object_guid = IdentID;
        _playerResult.newbuff = string.Empty;   //附带BUFF为空
        Debug.Log("IdentID:" + gameObject + "  STR3:" + _damageSkill.owner.name);
        NtfItemResult _rstHit = new NtfItemResult();
        _rstHit.idfrom = _damageSkill.owner.IdentID;
        _rstHit.idto.Add(_playerResult);
        _rstHit.itemID = _damageSkill.skillId;
        _rstHit.index = _damageSkill.skillIndex;
        _rstHit.result_mask = _resultType;
        Aircraft _attacker = _damageSkill.owner as Aircraft;
        // The hit report is sent through the attacking aircraft's NotifyMessage.
        _attacker.NotifyMessage(_rstHit);
    }

    /// <summary>
    /// Takes hp straight from the server result; on death it runs the same explosion, sound and
    /// kill event as HitBy, but gives no energy, drops no armor pack and skips the mode-manager
    /// calls.
    /// </summary>
    public override void HitByNet(string skillId, Unit attacker, PlayerResult result,int skillIndex, EResultMask type)
    {
        Debug.LogFormat("Hit by {0}, hp {1} -> {2}", name, hp, result.hp);
        hp = result.hp;
        if (hp <= 0f)
        {
            var effectManager = Singleton<EffectManager>.Instance;
            Vector3 dir = transform.position - lastPos;
            effectManager.ExplosionAt(transform, dir.normalized * 100, DeadPool, true);
            EffectPS.Stop();
            PlaySound(GlobalVar.AudioId.Dead, false);
            gameObject.SetActive(false);
            lastDestroyTime = Time.time;
            onKilled.Invoke((Aircraft)attacker, skillId, this);  //技能
        }
    }

    /// <summary>
    /// The cooldown is a random value in the boss range or the keeper range, added to the current
    /// time.
    /// </summary>
    private float CalcNextRetrieveTime()
    {
        return Time.time + (isKeperBOSS ?
            UnityEngine.Random.Range((float)ConfigManager.GetConstConfig().BossSkillCDMin, (float)ConfigManager.GetConstConfig().BossSkillCDMax) :
            UnityEngine.Random.Range((float)ConfigManager.GetConstConfig().KeeperSkillCDMin, (float)ConfigManager.GetConstConfig().KeeperSkillCDMax));
    }

    //发射技能
    public void Shoot(string skillID, Aircraft target)
    {
        // A keeper never fires in PVP.
        if (GameInfo.gameType == GameType.PVP)
            return;
        if (Time.time < lastRetrieveTime)   //时间未到
            return;
        lastRetrieveTime = CalcNextRetrieveTime();
        List<Entity> entities = new List<Entity>();
        entities.Add(target);
        sfxManager.PlayLocalSkill(skillID, entities, null);
        // A single glow pulse; when it completes, FadeAndSpin runs.
        LuminousAnimation(LuminousAnimationType.Ones);  //发射
    }


    //是否可选中
    public override bool IsValid()
    {
        return (hp > 0f);
    }

    void LateUpdate()
    {
        Projector();
    }

    private void Projector()
    {
        // While the unit is far from the camera, the decal and projectionIntensity stay as they
        // were.
        if (VeryFarFromCamera())
            return;

        // 获取光照方向
        Vector3 lightPos = MySceneManager.MainLightDirection;
        float projectionLightIntense = MySceneManager.MainLightIntensity;

        if (gameObject.activeSelf)
        {
            projectionIntensity = Mathf.Lerp(projectionIntensity, 0.5f * projectionLightIntense, Time.smoothDeltaTime * 20f);
        }

        RaycastHit hitInfo;
        // Casts from the unit along the main light direction; only mesh colliders are used,
        // because the width check below needs a triangle index.
        if (Physics.Raycast(transform.position, lightPos, out hitInfo, Mathf.Infinity, GameLayers.SolidMask) && hitInfo.collider is MeshCollider)
        {
            RaycastHit firstHit = hitInfo;
            // Allows up to two recasts past surfaces too narrow for the decal. The needed width is
            // projectLength/3 with projectLength = 5/|normal·light|, e.g. a dot of 0.5 gives 10
            // and a minimum triangle width of about 3.33. If a recast hits nothing, the first hit
            // is used.
            int counterNum = 2;
            while (counterNum-- > 0)
            {
                float projectLength = 5f / Mathf.Abs(Vector3.Dot(hitInfo.normal, lightPos));
                if (Vector3.Dot(projectDecalDir, hitInfo.normal) >= 0.5f)
                    break;
                if (MapMaterialManager.GetTriangleMinWidthAtPoint(hitInfo.collider, hitInfo.triangleIndex, hitInfo.point) >= projectLength / 3f)
                    break;
                if (!Physics.Raycast(hitInfo.point + lightPos * 0.1f, lightPos, out hitInfo, Mathf.Infinity, GameLayers.SolidMask))
                {
                    hitInfo = firstHit;
                    break;
                }
            }

            projectDecalPos = hitInfo.point;
            projectDecalDir = hitInfo.normal;

            if (!ProjectedNewTexObject.activeSelf)
                ProjectedNewTexObject.SetActive(true);

            // Pulls the decal 0.5 units back against the light direction, faces it along the
            // surface normal, and aligns its up axis with the unit's forward.
            ProjectedNewTexObject.transform.position = hitInfo.point - lightPos * 0.5f;  //位置
            ProjectedNewTexObject.transform.rotation = Quaternion.LookRotation(hitInfo.normal, transform.forward);  //方向

            Vector3 lightOnPlane = Vector3.ProjectOnPlane(lightPos, hitInfo.normal);
            float upDot = Vector3.Dot(ProjectedNewTexObject.transform.up, lightOnPlane);
            float rightDot = Vector3.Dot(ProjectedNewTexObject.transform.right, lightOnPlane);

            // Starts from the mesh's x/z footprint and stretches each axis by 1/sqrt(1-d²), where
            // d is that axis's dot with the light on the plane; d=0.8 gives ×1.67, and the 0.1
            // floor caps the stretch at ×10.
            var localScale = new Vector3(localBounds.size.x, localBounds.size.z, 1f);
            localScale.x = localScale.x * (1f / Mathf.Max(Mathf.Sqrt(1 - rightDot * rightDot), 0.1f));
            localScale.y = localScale.y * (1f / Mathf.Max(Mathf.Sqrt(1 - upDot * upDot), 0.1f));
            ProjectedNewTexObject.transform.localScale = localScale;

            //进行投影
            float ZOffset = Mathf.Abs(Vector3.Angle(transform.forward, lightPos) - 90f);
            Vector3 m_forward = Vector3.ProjectOnPlane(transform.forward, hitInfo.normal);
            Vector3 m_right = Vector3.Cross(lightPos, m_forward);
            float YOffset = 0f;
            int projectDir = 1;

            // YOffset folds the roll angle into 0 to 90; angles above 90 are mirrored, and
            // projectDir of -1 records the mirror. It stays 0 when the right vector is nearly
            // zero.
            if (m_right.magnitude >= 0.05)
            {
                YOffset = Vector3.Angle(transform.right, m_right);
                if (YOffset > 90f)
                {
                    YOffset = 180f - YOffset;
                    projectDir = -1;
                }
            }

            // Picks a cell in an 8×8 atlas: the column is floor(Z·7/90) and the row is
            // floor(Y·7/90). Z=45 gives column 3 and a u of 0.375; when mirrored the column moves
            // up one, and the negative x scale below flips the sampling inside the cell.
            NewTexObjMat.SetTextureOffset("_BaseMap", new Vector2(
                (Mathf.Floor(ZOffset * 7.0f / 90.0f) + (1 - projectDir) / 2) / 8f,
                Mathf.Floor(YOffset * 7.0f / 90.0f) / 8f));
            NewTexObjMat.SetTextureScale("_BaseMap", new Vector2(projectDir / 8f, 0.125f));
            NewTexObjMat.SetFloat("", projectionIntensity);
        }
        else
        {
            if (ProjectedNewTexObject.activeSelf)
                ProjectedNewTexObject.SetActive(false);
        }
    }

    /// <summary>
    /// 低血量时的充能特效
    /// </summary>
    void UpdateChargeEffect()
    {
        // Runs only below 40% hp. At 20% hp the emission is ×0.5 and the lifetime ×0.6; at 0% both
        // are at their baselines, so the effect grows as the unit gets closer to death.
        float fullHp = maxHP;

        if (gameObject.activeSelf && hp / fullHp < 0.4f)
        {
            EffectPS.emissionRate = ePs_startEmissionRate * (1 - hp / fullHp * 2.5f);
            EffectPS.startLifetime = ePs_startLifeTime * (1 - hp / fullHp * 2f);
            EffectPS.startSpeed = 200f;
            if (!EffectPS.isPlaying)
                EffectPS.Play();
        }
        else
        {
            if (EffectPS.isPlaying)
                EffectPS.Stop();
        }
    }

    protected override void OnDestroy()
    {
        base.OnDestroy();
        UnityEngineExt.ShadowManager.RemoveReceiver(gameObject);
        UnityEngineExt.ShadowManager.RemoveReceiver(ProjectedNewTexObject);
        UnityEngineExt.IndirectLightManager.RemoveReceiver(gameObject);
        // moveAnim is killed in OnDisable, so only these two tweens are killed here.
        luminousAnim.Kill();
        rotateAnim.Kill();
        DeadPool.CleanUp(true);
    }

    //发光动画
    public void LuminousAnimation(LuminousAnimationType animType)
    {
        // Any running glow tween is killed first, so only one tween writes _Cutoff at a time.
        // Always loops 0→2 every 0.5 s, Ones rises once and then starts FadeAndSpin if the unit is
        // active, and HightLight and Stop write fixed values.
        float glowValue = 0f;
        float _lightingValue = 0.5f;

        if (luminousAnim != null)
            luminousAnim.Kill();

        switch (animType)
        {
            case LuminousAnimationType.Always:
                luminousAnim = DOTween.To(() => glowValue, (x) => glowValue = x, 2f, _lightingValue)
                    .SetLoops(-1, LoopType.Yoyo)
                    .OnUpdate(() => mat_emission.SetFloat("_Cutoff", glowValue));
                break;
            case LuminousAnimationType.Ones:
                luminousAnim = DOTween.To(() => glowValue, (x) => glowValue = x, 2f, _lightingValue)
                   .OnUpdate(() => mat_emission.SetFloat("_Cutoff", glowValue))
                   .OnComplete(() => { if (gameObject.activeSelf) StartCoroutine(FadeAndSpin()); });
                break;
            case LuminousAnimationType.HightLight:
                mat_emission.SetFloat("_Cutoff", 2f);
                break;
            case LuminousAnimationType.Stop:
                mat_emission.SetFloat("_Cutoff", 0f);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Holds the full glow for 1 s, then fades _Cutoff from 2 to 0 over 0.5 s while the light falls
    /// from 8 to 0. Outside boss mode it then spins the unit once around y over 2 s, blocking
    /// aiming; at the end it clears nowTargetAirCraft, so Update treats the leader as a new target
    /// and locks on again.
    /// </summary>
    IEnumerator FadeAndSpin()
    {
        yield return new WaitForSeconds(1f);
        float glowValue = 2f;
        float _lightingValue = 0.5f;

        luminousAnim = DOTween.To(() => glowValue, (x) => glowValue = x, 0f, _lightingValue)
            .OnUpdate(() =>
            {
                mat_emission.SetFloat("_Cutoff", glowValue);
                lightSelf.intensity = Mathf.Lerp(0, 8, glowValue / 2);
            })
            .OnComplete(() =>
            {
                if (GameInfo.subMode == GameSubMode.BossMode)
                    return;
                isPlayingIdleRot = true;
                float rotY = transform.eulerAngles.y;
                rotateAnim = DOTween.To(() => rotY, (x) => rotY = x, rotY + 360f, 2f)
                    .OnUpdate(() =>
                    {
                        transform.rotation = Quaternion.Euler(transform.eulerAngles.x, rotY, transform.eulerAngles.z);
                    })
                    .OnComplete(() =>
                    {
                        isPlayingIdleRot = false;
                        nowTargetAirCraft = null;
                    });
            });
    }
}
