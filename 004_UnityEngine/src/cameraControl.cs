/*
 * Drives the main camera of a flying game. Each LateUpdate either chases a target aircraft, plays
 * a timed move between a camera point and a look point, or holds still, then adds random shake on
 * top. Follow and Animate switch the mode and seed the state that the per-frame updates read;
 * Start must run first because it caches the camera, the post effects and the particle effect. In
 * follow mode, the aircraft's speed against its basic max speed drives field of view, blur
 * strength and a speed particle effect. The chase view also publishes front sight, dashboard and
 * roll values through read-only properties.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngineExt;

public class CameraControl : MonoBehaviour
{
    enum TargetMode { None, Follow, Animate }

    /// <summary>
    /// Looks up the component on Camera.main on every call, so it yields null when the main camera
    /// has no CameraControl.
    /// </summary>
    static public CameraControl Instance
    {
        get { return Camera.main.gameObject.GetComponent<CameraControl>(); }
    }

    /// <summary>
    /// Only stores the base FOV; later follow, animate or recovery code eases or sets the camera
    /// toward it.
    /// </summary>
    public float FieldOfView { set { fieldOfView = value; } }

    TargetMode targetMode = TargetMode.None;
    Transform target;
    /// <summary>
    /// Start and end of the look point, in the target's frame when a target is set, else in world
    /// space; UpdateAnimate stores the current blend in targetRelativity.
    /// </summary>
    Vector3 animateTargetFrom;
    Vector3 animateTargetTo;
    Vector3 targetRelativity;
    Transform targetCarrier = null;
    /// <summary>
    /// Same scheme as the look point, but for the camera position relative to the carrier.
    /// </summary>
    Vector3 animateCarrierFrom;
    Vector3 animateCarrierTo;
    Vector3 targetCarrierRelativity;

    /// <summary>
    /// Equal start and end times make UpdateAnimate cut straight to the end pose instead of easing.
    /// </summary>
    float animateStartTime = 0;
    float animateEndTime = 0;
    /// <summary>
    /// Positive only after Animate got a negative fov; then UpdateAnimate fits the FOV to the
    /// target's bounds. A value of -1 turns fitting off.
    /// </summary>
    float fitBoundsScale;

    float viewWidth;
    float viewHeight;
    float defaultDistance;
    float defaultHeight;
    float distance;
    float height;
    Vector3 avoidOffset;
    float frontSightRollingAngle;

    AircraftControl targetAircraft;
    Bounds targetBounds;

    Vector2 frontSightBias;

    Vector2 dashboardBias;
    float dashboardAngleZ;
    /// <summary>
    /// Starts at 0, which matches none of the view branches in UpdateFollow.
    /// </summary>
    int debugViewMode;
    float freeViewRotateSpeed;
    float chaseViewRotateSpeed;
    Vector2 rotationLag;
    float fieldOfView;
    Vector3 deadVelocity;
    bool targetDead;
    ParticleSystem pEffect;
    Color effectColor;
    float shakeDecay;
    float shakeIntensity;
    Camera mainCamera;
    bool lastBackward;
    bool backward = false;
    PostEffects cameraPost;
    Vector2 backwardBias;
    Bool3 backwardBiasValid;
    Vector3 backwardBiasAngles;
    bool gameBackward;
    /// <summary>
    /// In preview mode only the camera flag changes. Otherwise the aircraft's reply to
    /// SetBackwardAim decides which backward branch UpdateChase takes.
    /// </summary>
    public bool Backward
    {
        get { return backward; }
        set
        {
            backward = value;
            if (GameInfo.PreviewMode) { return; }
            gameBackward = Aircraft.Self.SetBackwardAim(value);
        }
    }
    public Vector2 BackwardBias
    {
        get { return backwardBias; }
    }

    public float FrontSightRollingAngle
    {
        get { return frontSightRollingAngle; }
    }

    public Vector2 FrontSightBias
    {
        get { return frontSightBias; }
    }

    public Vector2 DasdboardBias
    {
        get { return dashboardBias; }
    }

    public float DashboardAngleZ
    {
        get { return dashboardAngleZ; }
    }

    void Start()
    {
        mainCamera = GetComponent<Camera>();
        // Spawned as a child 25 units ahead so it travels with the camera; its start colour is
        // kept so only alpha changes later.
        var obj = Instantiate(AssetManager.Load<GameObject>("CameraEffect"), transform.position, transform.rotation);
        obj.transform.parent = transform;
        obj.transform.localPosition = new Vector3(0, 0, 25);
        pEffect = obj.GetComponentInChildren<ParticleSystem>();
        if (pEffect != null) { effectColor = pEffect.startColor; }
        distance = defaultDistance;
        height = defaultHeight;

        cameraPost = GetComponent<PostEffects>();
        // Applies the current preferences once, before subscribing to later changes.
        OnPlayerPrefChanged(PlayerPrefKey.FOV);
        OnPlayerPrefChanged(PlayerPrefKey.Quality);

        PlayerPrefData.onChanged.AddListener(OnPlayerPrefChanged);
    }

    private void OnDisable()
    {
        PlayerPrefData.onChanged.RemoveListener(OnPlayerPrefChanged);
    }

    /// <summary>
    /// Normal turns post effects off, Good uses downsample 8 and Fantastic uses 4. Any other level
    /// leaves the enabled state as it was, and only Fantastic or above gets a depth texture.
    /// </summary>
    void OnPlayerPrefChanged(PlayerPrefKey key)
    {
        QualityLevel qualityLevel;
        if (key == PlayerPrefKey.FOV)
        {
            fieldOfView = PlayerPrefData.FOV;
        }
        else if (key == PlayerPrefKey.Quality)
        {
            // Without post effects this returns before the depth texture mode is touched.
            if (!cameraPost) { return; }
            qualityLevel = PlayerPrefData.Quality;
            if (qualityLevel == QualityLevel.Normal)
            {
                cameraPost.enabled = false;
            }
            else if (qualityLevel == QualityLevel.Good)
            {
                cameraPost.enabled = true;
                cameraPost.DownSample = 8;
            }
            else if (qualityLevel == QualityLevel.Fantastic)
            {
                cameraPost.enabled = true;
                cameraPost.DownSample = 4;
            }
            if (qualityLevel < QualityLevel.Fantastic)
            {
                Camera.main.depthTextureMode = DepthTextureMode.None;
            }
            else
            {
                Camera.main.depthTextureMode = DepthTextureMode.Depth;
            }
        }
    }

    void LateUpdate()
    {
        // Runs in every mode, so the speed effect is cleared as soon as the followed aircraft
        // stops flying.
        if (pEffect && pEffect.isPlaying && targetAircraft && targetAircraft.State != BattleState.Fly)
        {
            pEffect.Stop();
            pEffect.Clear();
        }

        switch (targetMode)
        {
            case TargetMode.Follow:
                UpdateFollow();
                break;
            case TargetMode.Animate:
                if (cameraPost != null)
                {
                    cameraPost.SampleStrength = 0;
                    cameraPost.SampleDistance = 0;
                }
                UpdateAnimate();
                break;
            default: break;
        }
        // Runs after the mode update, so shake lands on top of the final pose.
        UpdateShake();
    }

    void UpdateFollow()
    {
        if (targetAircraft == null)
        {
            if (cameraPost != null)
            {
                cameraPost.SampleStrength = 0;
                cameraPost.SampleDistance = 0;
            }
            return;
        }

        // Dead or out of the race: on the first such frame a drift velocity is chosen, and after
        // that it decays while the camera coasts along it.
        if (targetAircraft.IsDead() || targetAircraft.State == BattleState.NotFinish || targetAircraft.State == BattleState.Knockout)
        {
            if (!targetDead)
            {
                targetDead = true;
                if (!targetAircraft.IsDead())
                {
                    deadVelocity = targetAircraft.Velocity;
                }
                else if (targetAircraft.SelfSkillID == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42938))
                {
                    deadVelocity = -targetAircraft.BasicMaxSpeed * targetAircraft.transform.forward / 2f;
                }
                else
                {
                    deadVelocity = targetAircraft.LastVelocity;
                }

                // Reflects the drift off any solid within 40 units. The check is made after
                // incrementing, so the fifth hit in a row stops the drift entirely.
                int bounces = 0;
                RaycastHit bounceHit;
                while (Physics.Raycast(targetAircraft.transform.position, deadVelocity, out bounceHit, 40f, GameLayers.SolidMask))
                {
                    deadVelocity = Vector3.Reflect(deadVelocity, bounceHit.normal);
                    if (bounces++ > 3)
                    {
                        deadVelocity = Vector3.zero;
                        break;
                    }
                }
            }
            // Lerping toward zero by smoothDeltaTime decays the drift roughly exponentially; at 60
            // fps about 98.3% is kept each frame.
            deadVelocity = Vector3.Lerp(deadVelocity, Vector3.zero, Time.smoothDeltaTime * 1f);
            transform.position += deadVelocity * Time.smoothDeltaTime;
            if (cameraPost != null)
            {
                cameraPost.SampleStrength = 0;
                cameraPost.SampleDistance = 0;
            }
            return;
        }

        // The target is back in play: distance 0 makes the camera ease out from the aircraft, and
        // all lag and HUD biases restart from zero.
        if (targetDead)
        {
            targetDead = false;
            distance = 0;
            rotationLag = Vector2.zero;
            mainCamera.fieldOfView = fieldOfView;
            transform.rotation = targetAircraft.CameraRotation;
            if (backward) { LookBackward(); }
            frontSightBias = Vector2.zero;
            dashboardBias = Vector2.zero;
            dashboardAngleZ = 0;
        }

        // speedRate is forward speed over basic max speed, never negative. overSpeed rises from 0
        // at 1.0 to 1 at 1.5; for example 1.25 gives 0.5, so blur strength is 2.5 and blur
        // distance is 1.
        var speedRate = Vector3.Dot(targetAircraft.Velocity, target.forward) / targetAircraft.BasicMaxSpeed;
        speedRate = Mathf.Max(0f, speedRate);
        var overSpeed = Mathf.Clamp01((speedRate - 1f) * 2f);
        // While time is paused the blur keeps its last values.
        if (cameraPost != null && Time.timeScale != 0)
        {
            cameraPost.SampleStrength = overSpeed * 5f;
            cameraPost.SampleDistance = overSpeed * 2f;
        }

        // Particle alpha goes from 0 at 0.9 of max speed to 1 at 1.4.
        var effectAlpha = Mathf.Clamp01((speedRate - 0.9f) * 2f);
        if (pEffect != null)
        {
            if (effectAlpha != 0)
            {
                if (!pEffect.isPlaying) { pEffect.Play(); }
            }
            else if (pEffect.isPlaying)
            {
                pEffect.Stop();
            }
            var color = effectColor;
            color.a = effectAlpha;
            pEffect.startColor = color;
        }

        // While flying, catch-up runs at the normal rate. Otherwise it scales with defaultDistance
        // over the current distance, never below 0.2.
        var followSpeed = (targetAircraft.State == BattleState.Fly) ? 1f : Mathf.Max(defaultDistance / distance, 0.2f);
        // The scale runs from 0.7 at rest to 1.0 at max speed, then rises more steeply: at 1.5 it
        // is 1.65. The result is capped at 120 degrees.
        var fovScale = (speedRate < 1f) ? 0.7f + speedRate * 0.3f : speedRate * 1.3f - 0.3f;
        var targetFOV = fieldOfView * fovScale;
        if (targetFOV > 120f) { targetFOV = 120f; }
        mainCamera.fieldOfView = Mathf.Lerp(mainCamera.fieldOfView, targetFOV, Time.deltaTime * 3f * followSpeed);

        // Built from the base fieldOfView rather than the camera's current one, so the distance
        // does not pulse with the speed zoom; UpdateChase then multiplies it by fovScale.
        var viewDistance = viewWidth / viewHeight / 2f / mainCamera.aspect / Mathf.Tan(fieldOfView / 2f * Mathf.Deg2Rad);
        viewDistance += viewWidth / 3f;
        dashboardAngleZ = 0;

        // Keypad keys pick a view mode or toggle the backward view.
        if (Input.GetKeyDown(KeyCode.Keypad1)) { debugViewMode = 1; }
        else if (Input.GetKeyDown(KeyCode.Keypad2)) { debugViewMode = 2; }
        else if (Input.GetKeyDown(KeyCode.Keypad3)) { debugViewMode = 3; }
        else if (Input.GetKeyDown(KeyCode.Keypad4)) { backward = !backward; }

        if (debugViewMode == 1)
        {
            // Free view: eases toward the target's rotation, then moves 2 up and 6 forward in the
            // camera's own axes.
            transform.position = target.position;
            transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, freeViewRotateSpeed * Time.smoothDeltaTime);
            transform.Translate(new Vector3(0f, 2f, 6f));
        }
        else if (debugViewMode == 2)
        {
            UpdateChase(followSpeed, fovScale, viewDistance);
        }
        else if (debugViewMode == 3)
        {
            // Fixed chase at viewDistance straight behind the target, with rotation easing only.
            transform.position = target.position;
            transform.position -= target.rotation * Vector3.forward * viewDistance;
            transform.rotation = Quaternion.Slerp(transform.rotation, target.rotation, chaseViewRotateSpeed * Time.smoothDeltaTime);
        }
    }

    void UpdateChase(float followSpeed, float fovScale, float viewDistance)
    {
        // Rotation speed is 30 for control modes above 1 and 60 otherwise, and 6 for
        // path-following targets. It is scaled down once pitch and yaw rate pass 40; a rate of 80
        // halves it.
        float rotateSpeed = (PlayerPrefData.ControlMode > 1) ? 30 : 60;
        if (target.GetComponent<FollowPath>()) { rotateSpeed = 6f; }
        rotateSpeed *= Mathf.Min(1f, 40f / (((Vector2)targetAircraft.EulerAngularVelocity).magnitude + 0.01f));

        // A toggle of the backward flag snaps the rotation; otherwise the branches below ease it.
        if (backward != lastBackward)
        {
            if (backward) { LookBackward(); }
            else { transform.rotation = targetAircraft.CameraRotation; }
        }
        else if (!backward)
        {
            transform.rotation = Quaternion.Slerp(transform.rotation, targetAircraft.CameraRotation, Time.smoothDeltaTime * rotateSpeed);
        }
        else if (!gameBackward)
        {
            var roll = targetAircraft.CameraRotation.eulerAngles.z;
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(180f, targetAircraft.transform.up) * targetAircraft.CameraRotation, Time.smoothDeltaTime * rotateSpeed * followSpeed);
            transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 360f - roll));
        }
        else if (backwardBiasValid.x || backwardBiasValid.y)
        {
            backwardBiasAngles = new Vector3(-backwardBias.y * 2f / 3f, backwardBias.x, 0f);
            transform.rotation *= Quaternion.Euler(backwardBiasAngles);
            var pitch = transform.eulerAngles.x;
            if (pitch > 180f)
            {
                pitch = (pitch > 270f) ? Mathf.Clamp(pitch, 300f, 360f) : Mathf.Clamp(pitch, 180f, 240f);
            }
            transform.eulerAngles = new Vector3(pitch, transform.eulerAngles.y, 0f);
        }
        else
        {
            backwardBiasAngles = Vector3.zero;
        }
        lastBackward = backward;

        var angularVelocity = targetAircraft.EulerAngularVelocity;
        // Turns angular rate into pixels: degrees over the current FOV times screen height, then a
        // quarter.
        var angularBias = new Vector2(angularVelocity.y / mainCamera.fieldOfView * Screen.height, -angularVelocity.x / mainCamera.fieldOfView * Screen.height) / 4f;
        frontSightBias = Vector2.zero;
        // The dashboard drifts opposite to the turn, giving the HUD a lagging sway.
        dashboardBias = Vector2.Lerp(dashboardBias, -angularBias / 4f, Time.smoothDeltaTime * 5f * followSpeed);

        var rotation = transform.rotation;
        // Pitch lag divides by 2.5 when pitch rate is positive and 3.5 when negative; for example
        // x = 10 gives 10 / 2.5 * 0.5 = 2 degrees. The lag changes only where the camera is
        // placed, not which way it faces.
        var lag = new Vector2(angularVelocity.x / (3f - 0.5f * Mathf.Sign(angularVelocity.x)), angularVelocity.y / 3f) * 0.5f;
        rotationLag = Vector2.Lerp(rotationLag, lag, Time.smoothDeltaTime * 3f * followSpeed);
        rotation *= Quaternion.Euler(-rotationLag);

        transform.position = target.position;
        // The back of the mesh bounds times the scale magnitude keeps the camera outside the
        // model; a uniform scale of 1 gives a factor of about 1.73.
        var minDistance = -targetBounds.min.z * targetAircraft.transform.localScale.magnitude;
        var wantedDistance = Mathf.Max(viewDistance * fovScale, minDistance);
        distance = Mathf.Lerp(distance, wantedDistance, Time.smoothDeltaTime * 4f * followSpeed);
        transform.position -= rotation * Vector3.forward * distance;

        // Halfway between the target's up and the camera's up, so the height offset leans less
        // sharply during rolls.
        var up = Vector3.Lerp(target.up, transform.up, 0.5f);
        var eye = transform.position + up * defaultHeight;
        var direction = eye - target.position;
        var length = direction.magnitude;
        direction /= length;
        RaycastHit hit;
        // A radius-1 sphere is cast from the target to the eye point. On a hit the camera is
        // pushed away from the hit point across the target's forward axis. The push is largest for
        // walls running along the flight path and zero for surfaces facing straight along it.
        if (Physics.SphereCast(target.position, 1f, direction, out hit, length, GameLayers.SolidMask))
        {
            var facing = Vector3.Dot(hit.normal, target.forward);
            var side = Mathf.Sqrt(Mathf.Clamp01(1f - facing * facing));
            var push = (distance - hit.distance) * side;
            var away = Vector3.ProjectOnPlane(target.position - hit.point, target.forward);
            away.Normalize();
            avoidOffset = Vector3.Lerp(avoidOffset, away * push, Time.smoothDeltaTime * followSpeed * 0.5f);
        }
        else
        {
            avoidOffset = Vector3.Lerp(avoidOffset, Vector3.zero, Time.smoothDeltaTime * followSpeed * 0.5f);
        }

        // Height and avoidance are added after distance placement, so they shift the final
        // position.
        height = Mathf.Lerp(height, defaultHeight, Time.smoothDeltaTime * 6f * followSpeed);
        transform.position += up * height;
        transform.position += avoidOffset;

        // The aircraft's up is projected onto the view plane and measured from the camera's up. It
        // is flipped when it leans right, giving a 0–360 angle that runs one way around the
        // circle.
        var aircraftUp = Vector3.ProjectOnPlane(targetAircraft.transform.up, transform.forward);
        frontSightRollingAngle = Vector3.Angle(aircraftUp, transform.up);
        if (Vector3.Dot(aircraftUp, transform.right) > 0f)
        {
            frontSightRollingAngle = 360f - frontSightRollingAngle;
        }
    }

    /// <summary>
    /// Turns 180 degrees about the aircraft's up and sets roll to 360 minus the original roll, so
    /// the horizon tilt is mirrored.
    /// </summary>
    void LookBackward()
    {
        var roll = targetAircraft.CameraRotation.eulerAngles.z;
        transform.rotation = Quaternion.AngleAxis(180f, targetAircraft.transform.up) * targetAircraft.CameraRotation;
        transform.rotation = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, 360f - roll));
    }

    /// <summary>
    /// Maps z along the origin's forward, x along Cross(-forward, up), which is horizontal but not
    /// unit length, and y along world up. Sideways offsets therefore shrink as forward tilts toward
    /// vertical.
    /// </summary>
    static Vector3 RelativeToWorld(Transform origin, Vector3 relativity)
    {
        return origin.position + origin.forward * relativity.z + Vector3.Cross(-origin.forward, Vector3.up) * relativity.x + Vector3.up * relativity.y;
    }

    void UpdateAnimate()
    {
        // InverseLerp clamps to 0–1; with equal times it returns 0, which is why Animate sets From
        // equal to To for instant moves.
        var progress = Mathf.InverseLerp(animateStartTime, animateEndTime, Time.time);

        Vector3 cameraPoint;
        if (targetCarrier)
        {
            // With a carrier the relative vector is slerped, so the camera swings in an arc;
            // without one, world points are lerped in a straight line.
            targetCarrierRelativity = Vector3.Slerp(animateCarrierFrom, animateCarrierTo, progress);
            cameraPoint = RelativeToWorld(targetCarrier, targetCarrierRelativity);
        }
        else
        {
            targetCarrierRelativity = Vector3.Lerp(animateCarrierFrom, animateCarrierTo, progress);
            cameraPoint = targetCarrierRelativity;
        }

        Vector3 lookPoint;
        if (target)
        {
            targetRelativity = Vector3.Slerp(animateTargetFrom, animateTargetTo, progress);
            lookPoint = RelativeToWorld(target, targetRelativity);
        }
        else
        {
            targetRelativity = Vector3.Lerp(animateTargetFrom, animateTargetTo, progress);
            lookPoint = targetRelativity;
        }

        var direction = lookPoint - cameraPoint;
        var rotation = Quaternion.identity;
        // A zero direction leaves the identity rotation, since LookRotation needs a nonzero
        // vector.
        if (direction.sqrMagnitude != 0f)
        {
            rotation = Quaternion.LookRotation(direction);
        }

        if (animateStartTime == animateEndTime)
        {
            transform.position = cameraPoint;
            transform.rotation = rotation;
        }
        else
        {
            // Position closes 90% of the gap each frame, or jumps fully while recording; rotation
            // eases at four times smoothDeltaTime.
            transform.position = Vector3.Lerp(transform.position, cameraPoint, GameInfo.Recoding ? 1f : 0.9f);
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.smoothDeltaTime * 4f);
        }

        if (fitBoundsScale > 0f)
        {
            var targetDistance = Vector3.Distance(transform.position, target.transform.position);
            // Vertical FOV that fits the bounds width divided by fitBoundsScale at the current
            // distance, capped at the base FOV. Width 10, scale 1, distance 20 and aspect 1.78
            // give about 15.8 degrees. This reads target, so fitting needs a target.
            var fov = 2f * Mathf.Atan(targetBounds.size.x / fitBoundsScale / 2f / targetDistance) / mainCamera.aspect * Mathf.Rad2Deg;
            if (fov > fieldOfView) { fov = fieldOfView; }
            mainCamera.fieldOfView = fov;
        }
    }

    void UpdateShake()
    {
        var speedShake = 0f;
        if (targetAircraft != null && targetAircraft.State == BattleState.Fly)
        {
            if (targetAircraft.Speed > targetAircraft.BasicMaxSpeed)
            {
                // Speed shake rises from 0 at basic max speed to 0.01 at double; Lerp clamps
                // anything beyond.
                speedShake = Mathf.Lerp(0, 0.01f, (targetAircraft.Speed - targetAircraft.BasicMaxSpeed) / targetAircraft.BasicMaxSpeed);
            }
            else
            {
                speedShake = 0;
            }
        }

        if (shakeIntensity + speedShake > 0f)
        {
            // Intensity 0.02 moves the camera up to 0.2 units and turns it up to 0.8 degrees.
            // shakeIntensity then falls linearly by shakeDecay per second.
            transform.position = transform.position + UnityEngine.Random.insideUnitSphere * (shakeIntensity + speedShake) * 10f;
            var shakeAngles = UnityEngine.Random.insideUnitSphere * (shakeIntensity + speedShake) * 40f;
            shakeIntensity = Mathf.MoveTowards(shakeIntensity, 0, shakeDecay * Time.smoothDeltaTime);
            transform.rotation *= Quaternion.Euler(shakeAngles);
            // Shake angles are converted to pixels and added to the dashboard bias, so the HUD
            // counter-moves with the camera.
            dashboardBias.x += -shakeAngles.y / mainCamera.fieldOfView * Screen.height;
            dashboardBias.y += shakeAngles.x / mainCamera.fieldOfView * Screen.height;
            dashboardAngleZ += -shakeAngles.z;
        }
    }

    public void Follow(Transform target)
    {
        // Calling again for the same target while already following does nothing, so the current
        // chase state is kept.
        if (targetMode == TargetMode.Follow && this.target == target) { return; }
        Debug.LogFormat("CameraControl.Follow {0}", target);
        targetMode = TargetMode.Follow;
        this.target = target;
        targetAircraft = target.GetComponent<AircraftControl>();
        targetBounds = target.GetComponent<MeshFilter>().sharedMesh.bounds;

        // Distance comes from the horizontal offset and height from the vertical offset, so the
        // chase starts from where the camera already is.
        Vector3 offset = this.target.position - transform.position;
        distance = new Vector3(offset.x, 0, offset.z).magnitude;
        height = -offset.y;
        avoidOffset = Vector3.zero;
        fitBoundsScale = -1;
    }

    /// <summary>
    /// fov 0 uses the base FOV, a positive fov is used as given, and a negative fov fits the
    /// target's bounds with scale -fov. A time of 0 jumps straight to the end pose.
    /// </summary>
    public void Animate(Transform target, Vector3 targetPosition, Transform carrier, Vector3 cameraPosition, float fov = 0, float time = 0)
    {
        var sameTarget = targetMode == TargetMode.Animate && target == this.target;
        var sameCarrier = targetMode == TargetMode.Animate && carrier == targetCarrier;
        targetMode = TargetMode.Animate;
        targetCarrier = carrier;
        this.target = target;

        if (fov == 0)
        {
            mainCamera.fieldOfView = fieldOfView;
            fitBoundsScale = -1;
        }
        else if (fov > 0)
        {
            mainCamera.fieldOfView = fov;
            fitBoundsScale = -1;
        }
        else
        {
            fitBoundsScale = -fov;
        }

        animateCarrierTo = cameraPosition;
        animateTargetTo = targetPosition;
        animateStartTime = Time.time;
        animateEndTime = animateStartTime + time;

        if (this.target)
        {
            var meshFilter = target.GetComponent<MeshFilter>();
            if (meshFilter) { targetBounds = meshFilter.sharedMesh.bounds; }
        }

        if (time == 0)
        {
            animateCarrierFrom = animateCarrierTo;
            animateTargetFrom = animateTargetTo;
            UpdateAnimate();
            return;
        }

        // Retargeting the same carrier mid-move resumes from the current blend. Otherwise the
        // camera's world position is expressed in the carrier's frame so the move starts from the
        // current spot.
        if (sameCarrier)
        {
            animateCarrierFrom = targetCarrierRelativity;
        }
        else if (targetCarrier)
        {
            Matrix4x4 carrierMatrix = Matrix4x4.TRS(targetCarrier.position, Quaternion.LookRotation(targetCarrier.forward), Vector3.one);
            animateCarrierFrom = carrierMatrix.inverse.MultiplyPoint(transform.position);
        }
        else
        {
            animateCarrierFrom = transform.position;
        }

        if (sameTarget)
        {
            animateTargetFrom = targetRelativity;
        }
        else if (this.target)
        {
            Matrix4x4 targetMatrix = Matrix4x4.TRS(this.target.position, Quaternion.LookRotation(this.target.forward), Vector3.one);
            // The starting look point lies ahead of the camera at the target's distance plus 10,
            // expressed in the target's frame; without a target a point 10000 ahead is used.
            var lookDistance = Vector3.Distance(this.target.position, transform.position) + 10f;
            animateTargetFrom = targetMatrix.inverse.MultiplyPoint(transform.position + transform.forward * lookDistance);
        }
        else
        {
            animateTargetFrom = transform.position + transform.forward * 10000f;
        }
    }

    public void Shake(float intensity = 0.02f)
    {
        // Replaces any shake still running rather than adding to it.
        shakeIntensity = intensity;
    }

    /// <summary>
    /// In preview mode a camera with CameraBeside takes priority over Camera.main.
    /// </summary>
    public static Camera GetShotCamera()
    {
        if (GameInfo.PreviewMode)
        {
            foreach (var camera in Camera.allCameras)
            {
                if (camera.GetComponent<CameraBeside>() != null) { return camera; }
            }
        }
        return Camera.main;
    }

    /// <summary>
    /// Read by UpdateChase only while the backward view is on and the aircraft accepted backward
    /// aim.
    /// </summary>
    public void SetBackwardBias(Vector2 bias, Bool3 valid)
    {
        backwardBias = bias;
        backwardBiasValid = valid;
    }
}
