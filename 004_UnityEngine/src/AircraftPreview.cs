/*
 * Shows a selectable aircraft in a preview scene: it loads the model, flies it along a looping
 * path, and lets taps trigger random stunts or the aircraft's skill. Awake builds the camera rig
 * and the path wrapper, and Start moves everything onto layer 5 and parents it. Each Load call
 * spawns the new model 20 units behind the current one on the path, fades the old one out, and
 * destroys it 2.4 seconds later. The taps, the buy acknowledgements and the skill preview all act
 * on the current model, its FlyControl and its unique material.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Protocols;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngineExt;

public class AircraftPreview : MonoBehaviour, IDragHandler, IBeginDragHandler, IEndDragHandler, IPointerUpHandler, IPointerDownHandler
{
    private AircraftSkin         aircraftSkin;
    private FlyControl           flyControl;
    private CameraBeside         cameraBeside;
    private Transform[]          nodes;
    private RacePath             path;
    private Transform            dummy;
    private string               planeID;
    private bool                 loaded;
    private GameObject           previewModel;
    private Material             skyMat;
    private GameObject           wrapper;
    private Camera               cam;
    /// <summary>
    /// Seconds for the camera move between models; multiplied by 1.2 it also times the old model's
    /// destruction and the new model's fade-in.
    /// </summary>
    private float                duration = 2;
    private float                fadeStartTime;
    private Tween                licenseTween;
    private Tween                loadingTween;
    private Tween                skinTween;
    private bool                 dragging;
    private Aircraft             aircraft;
    /// <summary>
    /// Counts down so that each preview target gets an ID different from the earlier ones, starting
    /// at long.MaxValue - 1.
    /// </summary>
    private long                 playerID = long.MaxValue;
    /// <summary>
    /// True while a skill preview runs; PlaySkill uses it to block overlapping skills.
    /// </summary>
    private bool                 moving;
    private bool                 locked;
    private Material             material;
    private Coroutine            skinCoroutine;

    private void Awake()
    {
        // Needs a FilmStudio component on the same GameObject; its camera becomes the one that
        // orbits the preview model.
        cam = gameObject.GetComponent<FilmStudio>().GetCamera();
        cameraBeside = cam.gameObject.AddComponent<CameraBeside>();

        string address = string.Format("Game/AircraftViewConfig");

        wrapper = Object.Instantiate<GameObject>(AssetManager.Load<GameObject>(address), Vector3.zero, Quaternion.identity);
        // The config prefab must contain "Path", "Dummy/point0" and "Dynamic" children, or these
        // Find calls return null.
        nodes = wrapper.transform.Find("Path").GetChildren();
        path = new RacePath(nodes, nodes[0]);
        dummy = wrapper.transform.Find("Dummy/point0");

        wrapper.transform.Find("Dynamic").GetComponent<PreviewDynamic>().SetCamera(cam);
    }

    private void Start()
    {
        // If Load ran before Start, the model it spawned was not parented yet, so the check below
        // parents it now.
        loaded = true;
        // Layer 5 is included because every preview model and all wrapper children are moved onto
        // it.
        cam.cullingMask = (1 << 5) |
                          (1 << 11) |
                          (1 << 12) |
                          (1 << 17) |
                          (1 << 21);
        cam.gameObject.AddComponent<FlareLayer>();
        if (previewModel != null)
        {
            previewModel.transform.parent = transform;
        }

        wrapper.transform.parent = transform;
        ChangeAllChildrenLayer(wrapper.transform);
        StartCoroutine(Singleton<EffectManager>.Instance.Init());
    }

    private void Update()
    {
        if (previewModel)
        {
            path.Progress(previewModel.transform);
        }

        if (skyMat)
        {
            // Lerp clamps its factor to 0..1, so the faded model reaches clear one second after
            // fadeStartTime. At 0.5 seconds each frame moves its colour halfway from its current
            // value toward clear.
            skyMat.color = Color.Lerp(skyMat.color, Color.clear, Time.time - fadeStartTime);
            Color color = skyMat.GetColor("_MainColor");
            color = Color.Lerp(color, Color.clear, Time.time - fadeStartTime);
            skyMat.SetColor("_MainColor", color);
        }
    }

    private void OnEnable()
    {

    }

    private void OnDisable()
    {

    }

    /// <summary>
    /// 加载飞机模型
    /// </summary>
    public void Load(string planeID, int direction, bool loadItems, bool isAircraft = true)
    {
        // Same plane requested again: only the paint is refreshed and the model is kept.
        if (this.planeID == planeID)
        {
            if (loadItems)
                RefreshPaint();
            return;
        }

        // Stops a running buy-skin effect, whose material belongs to the model being replaced.
        if (skinCoroutine != null)
            StopCoroutine(skinCoroutine);

        this.planeID = planeID;

        Object previewModelObj = null;

        AircraftConfig config = ConfigManager.GetAircraftConfig(planeID);
        if (config == null)
            return;

        previewModelObj = AssetManager.Load(config.ModelPath + "_SF.prefab");

        cameraBeside.normalCameraDistance = 18.0f;

        if (previewModelObj == null)
            return;

        var previewModel = Instantiate(previewModelObj, dummy.position, dummy.rotation) as GameObject;
        previewModel.layer = 5;
        ChangeAllChildrenLayer(previewModel.transform);

        Transform[] trans = previewModel.transform.GetChildren();
        for (int i = 0; i < trans.Length; ++i)
        {
            var t = trans[i];
            t.gameObject.layer = 5;
        }

        int nextNode = 1;
        if (this.previewModel)
        {
            direction = -1;
            // direction is forced to -1, so the new model is placed 20 units behind the current
            // one. For example, Distance 150 gives 130.
            float distance = path.Distance + Mathf.Sign((float)direction) * 20;
            path.SetDistance(previewModel.transform, distance);
            nextNode = path.NextNode;

            // The old model stays alive for 2.4 seconds, the same time FadeInMaterial waits before
            // revealing the new one.
            Destroy(this.previewModel, duration * 1.2f);

            if (skyMat)
            {
                Destroy(skyMat);
            }
            // The outgoing model's material is kept in skyMat; Update fades it to clear and the
            // next swap destroys it.
            skyMat = this.previewModel.GetComponent<MeshRenderer>().material;

            List<Material> afterburns = new List<Material>();
            foreach (var r in this.previewModel.GetComponentsInChildren<MeshRenderer>())
            {
                if (r.name.StartsWith("skyboxing"))
                {
                    afterburns.Add(r.material);
                }
            }

            // Runs before flyControl is reassigned below, so its PlaneOut call acts on the
            // outgoing model's controller.
            FadeOutModel(skyMat, afterburns);
        }

        this.previewModel = previewModel;

        if (loaded)
        {
            previewModel.transform.parent = transform;
            this.previewModel.transform.parent = transform;
        }

        // "Child" is hidden here and again through wingmanFires below; these Find calls need the
        // children "Child", "missile_R" and "missile_L" in the prefab.
        previewModel.transform.Find("Child").gameObject.SetActive(false);
        previewModel.transform.Find("missile_R").gameObject.SetActive(false);
        previewModel.transform.Find("missile_L").gameObject.SetActive(false);

        var wingmanFires = previewModel.transform.Find("Child");
        wingmanFires.gameObject.SetActive(false);

        // Later shader changes use this material, and so do PlayBuySkinEffect and the bounds
        // parameters.
        material = previewModel.GetUniqueMaterial();
        material.shader = Shader.Find("RZ/Vertex/Vertex-Color");

        Cubemap t2d_skyBox = AssetManager.Load<Cubemap>("Game/PiLiu/Textures/Cube_Large");
        material.SetTexture("_Cube", t2d_skyBox);

        material.globalIlluminationFlags |= MaterialGlobalIlluminationFlags.RealtimeEmissive;

        Texture2D t2d_effect = AssetManager.Load<Texture2D>("Game/PiLiu/Textures/BW_LS");
        material.SetTexture("_Mask", t2d_effect);

        // Only a first load with direction 0 skips the fade-in and the timed camera move; every
        // replacement has direction -1.
        if (direction != 0)
        {
            StartCoroutine(FadeInMaterial(material));
        }

        flyControl = previewModel.AddComponent<FlyControl>();
        flyControl.SetPath(nodes, nextNode);

        aircraftSkin = previewModel.AddComponent<AircraftSkin>();

        if (loadItems)
            RefreshPaint();

        cameraBeside.SetTarget(previewModel.transform, direction == 0 ? 0 : duration, true);

        GameInfo.PreviewMode = true;
        GameInfo.gameType = GameType.PVE;

        aircraft = this.previewModel.AddComponent<Aircraft>();

        Player_InitData initData = new Player_InitData();
        initData.config = ConfigManager.GetAircraftConfig(planeID);
        initData.state = BattleState.NotStart;

        PlayerBattleInfo battleInfo = new PlayerBattleInfo();
        battleInfo.aircraft_info = Singleton<PlayerManager>.Instance.GetAircraftInfo(planeID);
        // A plane the player does not own has no info, so a bare AircraftInfo with only the ID
        // stands in.
        if (battleInfo.aircraft_info == null)
        {
            AircraftInfo aircraftInfo = new AircraftInfo();
            aircraftInfo.aircraft_id = planeID;
            battleInfo.aircraft_info = aircraftInfo;
        }
        battleInfo.aircraft_param = Singleton<PlayerManager>.Instance.GetAircraftParam(planeID, battleInfo.aircraft_info.level);
        battleInfo.camp = 0;
        battleInfo.id = Singleton<PlayerManager>.Instance.PlayerID;
        battleInfo.name = this.previewModel.name;
        initData.playerInfo = battleInfo;

        aircraft.Init(initData);
        aircraft.State = BattleState.Fly;

        var bounds = aircraft.bounds;

        // Phantom variants get their Z extents stretched by 20 percent, for example 5 to 6, before
        // the Z range goes to the shader.
        if (config.ID.EndsWith("_Phantom"))
        {
            var extents = bounds.extents;
            extents.z *= 1.2f;
            bounds.extents = extents;
        }

        material.SetFloat("_MaxPosZ", bounds.max.z);
        material.SetFloat("_MinPosZ", bounds.min.z);
        material.SetVector("_ModelPosition", previewModel.transform.position);

        // Resets the Update fade clock so the outgoing material starts fading from this moment.
        fadeStartTime = Time.time;
        moving = false;
    }

    private void RefreshPaint()
    {
        AircraftInfo info = Singleton<PlayerManager>.Instance.GetAircraftInfo(planeID);
        if (info != null)
        {
            aircraftSkin.SetPaint(info.aircraft_id, info.paint, info.color);
        }
    }

    /// <summary>
    /// 获取飞机的items
    /// </summary>
    public AircraftSkin GetAircraftItems()
    {
        return aircraftSkin;
    }

    public void OnBeginDrag(PointerEventData eventData)
    {
        dragging = true;
        cameraBeside.OnBeginDrag(eventData);
    }

    public void OnDrag(PointerEventData eventData)
    {
        dragging = true;
        cameraBeside.OnDrag(eventData);
    }

    public void OnEndDrag(PointerEventData eventData)
    {
        dragging = false;
        cameraBeside.OnEndDrag(eventData);
    }

    public void OnPointerDown(PointerEventData eventData)
    {
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        // A release that ends a drag only clears the flag and triggers no stunt.
        if (dragging)
        {
            dragging = false;
            return;
        }

        if (locked)
        {
            return;
        }

        // The integer Range excludes its maximum, so v is 0 to 3 with equal chance: speed boost,
        // roll, flash or skill.
        int v = Random.Range(0, 4);
        if (v == 0)
        {
            flyControl.SetAircraftSpeed(2);
        }
        else if (v == 1)
        {
            flyControl.SetAircraftRoll(true);
        }
        else if (v == 2)
        {
            if (!previewModel)
            {
                return;
            }

            Material mat = previewModel.GetComponent<MeshRenderer>().material;

            if (skinTween != null)
            {
                skinTween.Kill();
            }

            float value = 1f;
            // The flash tweens alpha 1→0 in 0.2 seconds and yoyos over four loops (1→0→1→0→1),
            // ending opaque after 0.8 seconds; killing the previous tween stops two flashes from
            // fighting.
            skinTween = DOTween.To((() =>
            {
                return value;
            }), (x =>
            {
                value = x;
            }), 0, 0.2f).SetLoops(4, LoopType.Yoyo).OnUpdate(() =>
            {
                mat.SetFloat("_AdTexAlpha", value);
            });
        }
        else if (v == 3)
        {
            PlaySkill();
        }
    }

    private void PlaySkill()
    {
        // While moving, a skill can start again only if it is "skillb1" and the aircraft is at
        // full HP.
        if (moving && (aircraft.SelfSkillID != "skillb1" || aircraft.HP != aircraft.MaxHP))
        {
            return;
        }

        SkillConfig skill = null;
        if (!string.IsNullOrEmpty(aircraft.SelfSkillID))
        {
            skill = ConfigManager.GetSkillConfig(aircraft.SelfSkillID);
        }

        if (skill == null)
        {
            return;
        }

        moving = true;

        Entity target = null;
        string skillId = aircraft.SelfSkillID;

        switch (skillId)
        {
            case "skillb1":
                break;
            case "skillb2":
            case "skillb3":
            case "skillb6":
            case "flash_gransk":
                // The summed begin, duration and end times divided by 1000 give the wait in
                // seconds before moving clears.
                StartCoroutine(WaitSkillEnd((skill.BeginTime + skill.Duration + skill.EndTime) / 1000L));
                break;
            case "paloskm_sk":
                // This skill hides the aircraft; WaitSkillEnd shows it again after the skill time
                // plus 2 seconds.
                aircraft.gameObject.SetActive(false);
                StartCoroutine(WaitSkillEnd((skill.BeginTime + skill.Duration + skill.EndTime) / 1000L + 2L));
                break;
            case "missile2":
                // x and y are whole numbers in -50..49; z is either -100 or +100 because Range(0,
                // 2) * 2 - 1 gives -1 or 1.
                target = CreatePreviewTarget(new Vector3(Random.Range(-50, 50), Random.Range(-50, 50), (Random.Range(0, 2) * 2 - 1) * 100));
                break;
            case "sprayer":
                StartCoroutine(WaitSkillEnd(3f));
                break;
            case "skillb4":
                // Sets CameraControl's Backward flag, with a 2 second wait before moving clears.
                CameraControl.Instance.Backward = true;
                StartCoroutine(WaitSkillEnd(2f));
                break;
            case "skillb5":
                break;
        }

        aircraft.PreviewSkill(target);
    }

    private IEnumerator WaitSkillEnd(float time)
    {
        yield return new WaitForSeconds(time);
        moving = false;
        // Reactivates the aircraft for every skill, which undoes the hiding done for "paloskm_sk".
        aircraft.gameObject.SetActive(true);
    }

    Entity CreatePreviewTarget(Vector3 position)
    {
        // The target reuses the previewed plane's own model prefab.
        string address = ConfigManager.GetAircraftConfig(planeID).ModelPath + "_SF.prefab";
        Object sfx = AssetManager.Load(address);
        GameObject targetObject = Instantiate(sfx) as GameObject;

        AircraftPreviewTarget previewTarget = targetObject.AddComponent<AircraftPreviewTarget>();
        // OnTargetFinished clears moving when the target ends, which is how a "missile2" preview
        // releases PlaySkill.
        previewTarget.Init(--playerID, aircraft, position, OnTargetFinished);
        return previewTarget;
    }

    /// <summary>
    /// 修改所有子节点的层
    /// </summary>
    public void ChangeAllChildrenLayer(Transform tran)
    {
        if (tran == null)
        {
            return;
        }

        // Only descendants are changed, not tran itself, so callers set the root's layer
        // separately.
        foreach (Transform t in tran)
        {
            t.gameObject.layer = 5;

            ChangeAllChildrenLayer(t);
        }
    }

    private IEnumerator FadeInMaterial(Material mat)
    {
        // Hidden at once, then shown over 0.2 seconds after the same 2.4 second delay used to
        // destroy the old model.
        mat.SetFloat("_AdTexAlpha", 0);
        yield return new WaitForSeconds(duration * 1.2f);

        if (licenseTween != null)
        {
            licenseTween.Kill();
        }

        float value = 0f;
        licenseTween = DOTween.To((() =>
        {
            return value;
        }), (x =>
        {
            value = x;
        }), 1, 0.2f).OnUpdate(() =>
        {
            mat.SetFloat("_AdTexAlpha", value);
        });
    }

    private void FadeOutModel(Material afterburn, List<Material> afterburns)
    {
        if (loadingTween != null)
        {
            loadingTween.Kill();
        }

        float value = 1f;
        // Tweens the old model's alpha 1→0 in 0.2 seconds, and also the alpha of each "skyboxing"
        // renderer's _Color.
        loadingTween = DOTween.To((() =>
        {
            return value;
        }), (x =>
        {
            value = x;
        }), 0, 0.2f).OnUpdate(() =>
        {
            afterburn.SetFloat("_AdTexAlpha", value);
            if (afterburns == null)
            {
                return;
            }

            foreach (Material m in afterburns)
            {
                Color c = m.GetColor("_Color");
                c.a = value;
                m.SetColor("_Color", c);
            }
        });

        flyControl.PlaneOut();
    }
    
    public void SetLocked(bool has)
    {
        // The flag is inverted: the preview is locked when the player does not have the aircraft.
        this.locked = !has;
    }

    /// <summary>
    /// After a purchase the preview is unlocked and the speed, roll and flash stunts all play
    /// together.
    /// </summary>
    public void AckBuyAircraft()
    {
        locked = false;
        flyControl.SetAircraftSpeed(2);
        flyControl.SetAircraftRoll(true);

        if (!previewModel)
        {
            return;
        }

        Material mat = previewModel.GetComponent<MeshRenderer>().material;

        if (skinTween != null)
        {
            skinTween.Kill();
        }

        float value = 1f;
        skinTween = DOTween.To((() =>
        {
            return value;
        }), (x =>
        {
            value = x;
        }), 0, 0.2f).SetLoops(4, LoopType.Yoyo).OnUpdate(() =>
        {
            mat.SetFloat("_AdTexAlpha", value);
        });
    }

    public void AckBuySkin()
    {
        skinCoroutine = StartCoroutine(PlayBuySkinEffect());
        GameMain.PlaySound(ConfigManager.GetSoundConfig().BuySkin, false);
    }

    private IEnumerator PlayBuySkinEffect()
    {
        material.SetFloat("_loadingLight", 0);
        float startTime = Time.time;
        // Ramps _loadingLight from 0 to 1 over one second and updates _NodeMatrix each frame so
        // the shader follows the moving model; the final set makes the value end at exactly 1.
        while (Time.time - startTime <= 1f)
        {
            material.SetMatrix("_NodeMatrix", previewModel.transform.worldToLocalMatrix);
            material.SetFloat("_loadingLight", (Time.time - startTime) / 1f);
            yield return 0;
        }
        material.SetFloat("_loadingLight", 1);
    }

    private void OnTargetFinished()
    {
        moving = false;
    }
}
