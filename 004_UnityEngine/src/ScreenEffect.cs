/*
 * Turns events from the local player's aircraft into screen overlays: lightning bolts,
 * broken-screen pieces, glass shards, sparks, pulses and a glitch. Start caches the child layers,
 * the prefabs, the Camera3D camera and the parent canvas, and every handler relies on them.
 * Positions are picked in screen pixels, often as a distance along a rectangle's perimeter. They
 * are then converted to world space at the canvas depth. One-shot effects destroy themselves after
 * a tween or coroutine. The recover, imprisoned, parry and glitch objects are created once and
 * reused, and only their layer's CanvasGroup alpha is animated.
 */
using UnityEngine;
using System.Collections;
using DG.Tweening;
using UnityEngineExt;
using Protocols;

/// <summary>  
/// 玻璃破碎/ 火花 / 劣化数据 等各种屏幕特效
/// </summary>
public class ScreenEffect : MonoBehaviour
{
    private GameObject lightningPrefab, glassPrefabA, glassPrefabB, glassPrefabC, brokenScreenPrefab;
    /// <summary>
    /// The *Prefab fields are loaded once in Start; the *Effect fields hold the single reused
    /// instance, so a null check decides between creating and re-showing it.
    /// </summary>
    private GameObject recoverPrefab, recoverEffect, imprisonedPrefab, imprisonedEffect, parryPrefab, parryEffect;
    private GameObject glitchPrefab, glitchEffect, sparkPrefab;
    private Camera mainCam;
    private Canvas clientCanvas;
    private Vector3 centerWorldPos; // 屏幕中心的世界坐标
    /// <summary>
    /// Child layers found by name in Start; each effect type is parented to one, and some handlers
    /// fade the layer's CanvasGroup rather than the effect itself.
    /// </summary>
    private Transform ts1, ts2, ts3, ts3a, ts4, ts5a, ts4a, lightning;
    /// <summary>
    /// Perimeter offset of the first bolt in the current blink, written by BlinkEffect and read by
    /// Position.
    /// </summary>
    private int lightningStart;
    /// <summary>
    /// Full screen perimeter in pixels, recomputed on each blink so it follows resolution changes.
    /// </summary>
    private int borderLength;
    /// <summary>
    /// Same pair of values for DataBroken, read by BrokenPosition.
    /// </summary>
    private int brokenStart;
    private int innerBorderLength;

    private void Start()
    {
        //特效的支持层级
        ts1 = transform.Find("HighLevelScreen");
        ts2 = transform.Find("LowLevelScreen");
        ts3 = transform.Find("ScreenLog");
        ts3a = transform.Find("TimerLog");
        ts4 = transform.Find("Canvas_TopMost");
        ts5a = transform.Find("Canvas_Top");
        ts4a = transform.Find("Canvas_show");
        lightning = transform.Find("Lightning");

        lightningPrefab = AssetManager.Load(ResourcePath.screenEffect + "lightning.prefab") as GameObject;
        glassPrefabA = AssetManager.Load(ResourcePath.screenEffect + "screen2.prefab") as GameObject;
        glassPrefabB = AssetManager.Load(ResourcePath.screenEffect + "spark_gear.prefab") as GameObject;
        glassPrefabC = AssetManager.Load(ResourcePath.screenEffect + "bspark_gear.prefab") as GameObject;
        brokenScreenPrefab = AssetManager.Load(ResourcePath.screenEffect + "screen_break.prefab") as GameObject;
        recoverPrefab = AssetManager.Load(ResourcePath.screenEffect + "recover_active.prefab") as GameObject;
        imprisonedPrefab = AssetManager.Load(ResourcePath.screenEffect + "imprisoned.prefab") as GameObject;
        parryPrefab = AssetManager.Load(ResourcePath.screenEffect + "recover_parry.prefab") as GameObject;
        glitchPrefab = AssetManager.Load(ResourcePath.screenEffect + "screen_glitch.prefab") as GameObject;
        sparkPrefab = AssetManager.Load(ResourcePath.screenEffect + "spark.prefab") as GameObject;

        // The glitch object is made eagerly and starts under ts4a, so both UnControllable branches
        // can call GetComponent on it.
        if (glitchEffect == null)
        {
            glitchEffect = Instantiate(glitchPrefab);
            glitchEffect.transform.SetParent(ts4a, false);
        }

        // Every ScreenToWorldPoint below uses this camera; the canvas z minus camera z gives the
        // depth that puts points on the canvas plane.
        mainCam = GameObject.Find("Camera3D").transform.GetComponent<Camera>();
        clientCanvas = Utility.FindInParents<Canvas>(gameObject);
    }

    private void OnEnable()
    {
        // OnDisable removes exactly these three listeners, so a disabled component gets no
        // callbacks.
        Aircraft.Self.onGeneralEvent.AddListener(onGeneralEvent);
        Aircraft.Self.onAttackedEvent.AddListener(onAttackedEvent);
        Aircraft.Self.onBuferStateChanged.AddListener(onBufferStateChanged);
    }

    private void OnDisable()
    {
        Aircraft.Self.onAttackedEvent.RemoveListener(onAttackedEvent);
        Aircraft.Self.onBuferStateChanged.RemoveListener(onBufferStateChanged);
        Aircraft.Self.onGeneralEvent.RemoveListener(onGeneralEvent);
    }

    private void onBufferStateChanged(BufferState type, bool effect)
    {
        switch (type)
        {
            case BufferState.Imprisoned:
                if (effect)
                {
                    ImprisonedEffectOn();
                }
                else
                {
                    // DOKill(false) kills the imprisoned ping-pong tween without completing it, so
                    // its OnComplete never starts the next half. Alpha then drops to 0 over 1
                    // second while the effect object stays active.
                    CanvasGroup canvas = ts4.GetComponent<CanvasGroup>();
                    canvas.DOKill(false);
                    canvas.DOFade(0f, 1f).SetEase(Ease.Linear);
                }
                break;
            case BufferState.UnControllable:
                if (effect)
                {
                    StartScreenEffect();
                }
                else
                {
                    GlitchScreen gScreen = glitchEffect.GetComponent<GlitchScreen>();
                    gScreen.Stop();
                }
                break;
        }
    }

    private void onAttackedEvent(string mode)
    {
        // Modes are matched as literal strings; any other value shows nothing.
        switch (mode)
        {
            case "Blink":
                BlinkEffect();
                break;
            case "data_broken":
                DataBroken();
                break;
            case "PiecesBroken":
                SysErr();
                break;
            case "recover_card":
                RecoverOn();
                break;
            case "Resist":
                ActiveScreenOn();
                break;
            case "Damage":
                SparkEffect();
                break;
        }
    }

    private void onGeneralEvent(GeneralEventType type)
    {
        if (type == GeneralEventType.Parry)
        {
            ParryEffect();
        }
    }

    //挨打的时候，随机产生闪电
    private void BlinkEffect()
    {
        // The screen centre is projected at canvas depth so PosInMapBorder can point each bolt
        // inward.
        centerWorldPos = mainCam.ScreenToWorldPoint(new Vector3(Screen.width / 2, Screen.height / 2,
            clientCanvas.transform.position.z - mainCam.transform.position.z));
        string name = "blink_";
        // j holds 0..5 in shuffled order; slots equal to j[0] or j[3] get bottom, j[1] or j[4] get
        // topLeft, and the other two get topRight, giving two bolts of each kind.
        int[] j = { 0, 1, 2, 3, 4, 5 };
        j.Shuffle();
        borderLength = 2 * Screen.width + 2 * Screen.height;
        // Offset lies within the first sixth. Example at 1920x1080: perimeter 6000 and start 400
        // give slot 1 a centre of 1400 and slot 6 a centre of 6400, which wraps to 400.
        lightningStart = Random.Range(0, borderLength / 6);
        for (int i = 0; i < 6; i++)
        {
            if (i == j[0] || i == j[3])
            {
                CreateWorldPosAndMove(name + "bottom", 0.5f, new Vector3(0, 0, 160), i + 1);
            }
            else if (i == j[1] || i == j[4])
            {
                CreateWorldPosAndMove(name + "topLeft", 0.5f, new Vector3(0, 0, 102), i + 1);
            }
            else
            {
                CreateWorldPosAndMove(name + "topRight", 0.5f, new Vector3(0, 0, 140), i + 1);
            }
        }
    }

    private void CreateWorldPosAndMove(string animName, float duration, Vector3 rotation, int index)
    {
        // Random start delay of 0 to 1 second, so the six bolts do not strike together.
        float delay = Random.Range(0f, 1f);
        GameObject bolt = Instantiate(lightningPrefab);
        ScreenAnim anim = bolt.GetComponent<ScreenAnim>();
        anim.InitAnim(animName, duration, 4, delay, false);
        // A zero-length fade delayed by duration plus delay hides the bolt at once and destroys it
        // when its animation should end.
        bolt.GetComponent<CanvasGroup>().DOFade(0f, 0f).SetDelay(duration + delay).SetEase(Ease.Linear)
            .OnComplete(() => Destroy(bolt));
        PosInMapBorder(bolt, Position(index), rotation);
    }

    private void PosInMapBorder(GameObject go, Vector3 screenPos, Vector3 rotation)
    {
        // With worldPositionStays false the layer's transform is adopted first; the world position
        // below then overrides the local one.
        go.transform.SetParent(ts1, false);
        go.transform.position = mainCam.ScreenToWorldPoint(screenPos);
        for (int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).Rotate(rotation);
        }
        // Setting right rotates only the root toward the centre; the children keep the extra
        // z-rotation applied above.
        go.transform.right = (centerWorldPos - go.transform.position).normalized;
    }

    // 沿屏幕边缘顺时针从左上角开始的长度换算成屏幕坐标
    private void GetBorderPoint(int length, out int x, out int y)
    {
        x = 0;
        y = 0;
        // Screen y grows upward, so y = Screen.height is the top edge. Example 1920x1080, length
        // 2500: the second branch gives x 1920, y 1080 - 580 = 500. A length above the perimeter
        // leaves (0, 0).
        if (length <= Screen.width)
        {
            x = length;
            y = Screen.height;
        }
        else if (length <= Screen.width + Screen.height)
        {
            x = Screen.width;
            y = Screen.height - (length - Screen.width);
        }
        else if (length <= 2 * Screen.width + Screen.height)
        {
            x = Screen.width - (length - (Screen.width + Screen.height));
            y = 0;
        }
        else if (length <= 2 * Screen.width + 2 * Screen.height)
        {
            x = 0;
            y = length - (2 * Screen.width + Screen.height);
        }
    }

    private Vector3 Position(int index)
    {
        int step = borderLength / 6;
        // range is a third of step, so each bolt stays within its own sixth and neighbours never
        // overlap. Example: step 1000, range 333.
        int range = borderLength / 18;
        int x = 0;
        int y = 0;
        float z = clientCanvas.transform.position.z - mainCam.transform.position.z;
        int center = lightningStart + step * index;
        int pos = Random.Range(center - range, center + range);
        // Adding borderLength before the modulo keeps the result non-negative; slot 6 lands back
        // near the start.
        pos = (pos + borderLength) % borderLength;
        GetBorderPoint(pos, out x, out y);
        return new Vector3(x, y, z);
    }

    //在画面中产生破碎的效果
    private void DataBroken()
    {
        string name = "data_edge_";
        // Integer Random.Range excludes the max, so index is 0, 1 or 2. It chooses one of three
        // animations and one of three thirds of the rectangle; each call makes one piece.
        int index = Random.Range(0, 3);
        // The perimeter of the centred half-size rectangle, w/2 by h/2: 3000 at 1920x1080. The
        // integer halving makes an odd w+h one pixel shorter.
        innerBorderLength = 2 * ((Screen.width + Screen.height) / 2);
        brokenStart = Random.Range(0, innerBorderLength);
        if (index == 0)
        {
            CreateBrokenScreen(name + "1", 0.4f, index + 1);
        }
        else if (index == 1)
        {
            CreateBrokenScreen(name + "2", 0.4f, index + 1);
        }
        else
        {
            CreateBrokenScreen(name + "3", 0.4f, index + 1);
        }
    }

    private void CreateBrokenScreen(string animName, float duration, int index)
    {
        float startTime = 0f;
        GameObject brokenScreen = Instantiate(brokenScreenPrefab);
        ScreenAnim anim = brokenScreen.GetComponent<ScreenAnim>();
        anim.InitAnim(animName, duration, 3, startTime, false);
        // The piece stays 0.5 to 1.5 seconds after its 0.4-second animation, then fades for 0.5
        // seconds and is destroyed.
        float stay = Random.Range(0.5f, 1.5f);
        anim.GetComponent<CanvasGroup>().DOFade(0f, 0.5f).SetDelay(startTime + duration + stay).SetEase(Ease.Linear)
            .OnComplete(() => Destroy(brokenScreen));
        brokenScreen.transform.SetParent(ts2, false);
        // Integer overload, so whole degrees 0 to 359.
        float angle = Random.Range(0, 360);
        brokenScreen.transform.Rotate(new Vector3(0f, 0f, angle));
        brokenScreen.transform.position = mainCam.ScreenToWorldPoint(BrokenPosition(index));
    }

    private Vector3 BrokenPosition(int index)
    {
        int halfWidth = Screen.width / 2;
        int halfHeight = Screen.height / 2;
        int step = innerBorderLength / 3;
        int x = 0;
        int y = 0;
        float z = clientCanvas.transform.position.z - mainCam.transform.position.z;
        // Example 1920x1080: brokenStart 2500 and index 2 give 4500, which wraps to 1500.
        int pos = brokenStart + step * index;
        pos = (pos + innerBorderLength) % innerBorderLength;
        GetInnerBorderPoint(pos, out x, out y, halfWidth, halfHeight);
        return new Vector3(x, y, z);
    }

    // 在屏幕中间一圈的边框上取点，再向外随机偏移
    private void GetInnerBorderPoint(int length, out int x, out int y, int width, int height)
    {
        x = 0;
        y = 0;
        int offsetX = Screen.width / 4;
        int offsetY = Screen.height / 4;
        // The rectangle spans w/4 to 3w/4. Example length 1500 with half sizes 960 and 540 hits
        // the second branch: x = 480 + 960 = 1440, y = 540 - 540 + 270 = 270.
        if (length <= width)
        {
            x = length + offsetX;
            y = height + offsetY;
        }
        else if (length <= width + height)
        {
            x = offsetX + width;
            y = height - (length - width) + offsetY;
        }
        else if (length <= 2 * width + height)
        {
            x = width - (length - (width + height)) + offsetX;
            y = offsetY;
        }
        else if (length <= 2 * width + 2 * height)
        {
            x = offsetX;
            y = length - (2 * width + height) + offsetY;
        }

        // Points are pushed outward: left-half x moves left and right-half x moves right by a
        // third to two thirds of offsetX. Example 1440 becomes 1600..1759.
        if (x <= Screen.width / 2)
        {
            x = Random.Range(x - 2 * offsetX / 3, x - offsetX / 3);
        }
        else
        {
            x = Random.Range(x + offsetX / 3, x + 2 * offsetX / 3);
        }

        // y moves outward by up to a quarter of offsetY (67 pixels at 1080 height), so the
        // example's 270 becomes 203..269.
        if (y <= Screen.height / 2)
        {
            y = Random.Range(y - offsetY / 4, y);
        }
        else
        {
            y = Random.Range(y, y + offsetY / 4);
        }
    }

    //随机位置的PIECES爆破(类似碎玻璃)
    private void SysErr()
    {
        // type ranges over 0..3 and 3 matches no branch, so about one call in four shows no glass.
        int type = Random.Range(0, 4);
        if (type == 0)
        {
            GameObject glass = Instantiate(glassPrefabA);
            SetGlassPos(glass, GetRandomPos());
        }
        else if (type == 1)
        {
            GameObject glass = Instantiate(glassPrefabB);
            SetGlassPos(glass, GetRandomPos());
        }
        else if (type == 2)
        {
            GameObject glass = Instantiate(glassPrefabC);
            SetGlassPos(glass, GetRandomPos());
        }
    }

    private Vector3 GetRandomPos()
    {
        // The +1 makes the right and top edges reachable.
        int x = Random.Range(0, Screen.width + 1);
        int y = Random.Range(0, Screen.height + 1);
        float z = clientCanvas.transform.position.z - mainCam.transform.position.z;
        // Rejection sampling: points in the central quarter-width, quarter-height box are redrawn.
        // That box is about 1/16 of the screen, so few retries happen.
        while (x >= Screen.width / 8 * 3 && x <= Screen.width / 8 * 5 &&
               y >= Screen.height / 8 * 3 && y <= Screen.height / 8 * 5)
        {
            x = Random.Range(0, Screen.width + 1);
            y = Random.Range(0, Screen.height + 1);
        }
        return new Vector3(x, y, z);
    }

    private void SetGlassPos(GameObject glassObj, Vector3 vec)
    {
        glassObj.transform.SetParent(ts3, false);
        glassObj.transform.position = mainCam.ScreenToWorldPoint(vec);
        float rnd = Random.Range(0, 360);
        glassObj.transform.Rotate(new Vector3(0.0f, 0.0f, rnd));
        CanvasGroup canvasGroup = glassObj.GetComponent<CanvasGroup>();
        // Alpha is set to 1 before the 1-second InQuad fade, which destroys the shard when it
        // finishes.
        canvasGroup.alpha = 1f;
        canvasGroup.DOFade(0f, 1f).SetEase(Ease.InQuad).OnComplete(() => Destroy(glassObj));
    }

    private void RecoverOn()
    {
        if (recoverEffect != null)
        {
            recoverEffect.SetActive(true);
        }
        else
        {
            recoverEffect = Instantiate(recoverPrefab);
            recoverEffect.transform.SetParent(ts3a, false);
        }
        // Killing the pending fade-out lets repeated cards stack. Example: alpha 0.5 mid-fade
        // rises to 0.8 in 0.05 seconds, then fades to 0 over 0.5 seconds; the +0.3 is clamped at
        // 1.
        CanvasGroup canvas = ts3a.GetComponent<CanvasGroup>();
        canvas.DOKill(false);
        float result = canvas.alpha + 0.3f;
        result = Mathf.Clamp01(result);
        canvas.DOFade(result, 0.05f).SetEase(Ease.OutQuad)
            .OnComplete(() => canvas.DOFade(0f, 0.5f).SetEase(Ease.Linear));
    }

    private void ImprisonedEffectOn()
    {
        if (imprisonedEffect != null)
        {
            imprisonedEffect.SetActive(true);
        }
        else
        {
            imprisonedEffect = Instantiate(imprisonedPrefab);
            imprisonedEffect.transform.SetParent(ts4, false);
        }
        CanvasGroup canvasGroup = ts4.GetComponent<CanvasGroup>();
        canvasGroup.DOKill(false);
        // Restarting from 0 makes every new imprisonment begin with a full fade-in.
        canvasGroup.alpha = 0f;
        FadeInImprisoned();
    }

    /// <summary>
    /// FadeInImprisoned and FadeOutImprisoned call each other from OnComplete: 0 to 1 in 0.5
    /// seconds, then down to 0.2, repeating until the buffer-off branch kills the CanvasGroup
    /// tween.
    /// </summary>
    private void FadeInImprisoned()
    {
        ts4.DOKill(false);
        ts4.GetComponent<CanvasGroup>().DOFade(1f, 0.5f).SetEase(Ease.Linear).OnComplete(FadeOutImprisoned);
    }

    private void FadeOutImprisoned()
    {
        ts4.DOKill(false);
        ts4.GetComponent<CanvasGroup>().DOFade(0.2f, 0.5f).SetEase(Ease.OutCubic).OnComplete(() => FadeInImprisoned());
    }

    private void ParryEffect()
    {
        if (parryEffect == null)
        {
            parryEffect = Instantiate(parryPrefab);
            parryEffect.transform.SetParent(ts5a, false);
        }
        // Same stacking pulse as RecoverOn, on the ts5a layer.
        CanvasGroup canvasGroup = ts5a.GetComponent<CanvasGroup>();
        canvasGroup.DOKill(false);
        float result = canvasGroup.alpha + 0.3f;
        result = Mathf.Clamp01(result);
        canvasGroup.DOFade(result, 0.05f).SetEase(Ease.OutQuad)
            .OnComplete(() => canvasGroup.DOFade(0f, 0.5f).SetEase(Ease.Linear));
    }

    private void ActiveScreenOn()
    {
        // Shares parryEffect and ts5a with ParryEffect; either handler's DOKill cancels the
        // other's running fade. Here the layer goes fully opaque before fading out.
        if (parryEffect == null)
        {
            parryEffect = Instantiate(parryPrefab);
            parryEffect.transform.SetParent(ts5a, false);
        }
        CanvasGroup canvasGroup = ts5a.GetComponent<CanvasGroup>();
        canvasGroup.DOKill(false);
        canvasGroup.DOFade(1f, 0.5f).SetEase(Ease.OutQuad)
            .OnComplete(() => canvasGroup.DOFade(0f, 0.5f).SetEase(Ease.Linear));
    }

    private void StartScreenEffect()
    {
        // glitchEffect comes from Start, so this needs Start to have run.
        GlitchScreen gScreen = glitchEffect.GetComponent<GlitchScreen>();
        gScreen.Play();
    }

    private void SparkEffect()
    {
        GameObject spark = Instantiate(sparkPrefab);
        spark.transform.SetParent(lightning, false);
        ParticleSystem.ShapeModule shape = spark.GetComponent<ParticleSystem>().shape;
        // Shape length is scaled against a 1920-pixel reference width; a 960-wide rect halves it.
        // Assigning through the module writes back to the particle system.
        shape.length = shape.length * (GetComponent<RectTransform>().rect.width / 1920f);
        StartCoroutine(DestroyAfter(spark, 3f));
    }

    /// <summary>
    /// Used for sparks, which have no fade tween to destroy them; the wait is in scaled time.
    /// </summary>
    private IEnumerator DestroyAfter(GameObject effect, float time)
    {
        yield return new WaitForSeconds(time);
        Destroy(effect);
    }
}
