/*
 * Keeps a camera at a set distance from a FlyControl target, along a direction that the target's
 * rotation turns with it, and looking back at the target. SetTarget switches targets; with a
 * nonzero animTime, LateUpdate eases the camera from the old target's view to the new one. Drag
 * callbacks rotate the direction around axes fixed when the drag begins. With commonDirection set,
 * the direction is stored in a static field that all instances share, and OnEnable copies it back.
 * A quick rise in overload starts a DOTween pulse that pushes the camera back along the target's
 * forward.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;

public class CameraBeside : MonoBehaviour {
    Transform target;
    Transform wantTarget;
    FlyControl targetControl;
    FlyControl wantTargetControl;
    public float normalCameraDistance;// 要保持的距离
    /// <summary>
    /// The default is set by the static constructor at the end of the class.
    /// </summary>
    static Vector3 targetRelativeVector;// 目标在自己坐标系下的向量
    Vector3 wantTargetRelativeVector;
    bool commonDirection;// 两者方向是否相同

    float animTime;// 转向的插值时间
    float startAnimTime;// 启动转向的时间

    Vector2 mouseTargetPos;
    Vector3 myDir, polarDir;
    Camera camera;
    int pointerID;
    bool isDrag = false;

    float originOverload;
    float dashOver;
    Vector3 camY;
    private void Start()
    {
        camera = gameObject.GetComponent<Camera>();
    }
    // 决定是否用上一次的方向值作为这次转向的起始
    private void OnEnable()
    {
        if (commonDirection)
            wantTargetRelativeVector = targetRelativeVector;

    }
    void LateUpdate () {
        if (!target)
            return;

        // The look direction is the opposite of the offset, so the camera faces the target.
        Quaternion wantLook = targetControl.Rotation * Quaternion.LookRotation(-wantTargetRelativeVector);
        Vector3 wantTargetPos = target.position + targetControl.Rotation * wantTargetRelativeVector * normalCameraDistance;

        // 要变向或者固定模式，转向并默认保持一段距离看着目标的背面
        if (wantTarget && (Time.time - startAnimTime < animTime)) {
            // Sine ease from 0 to 1: at 0% of animTime it gives 0, at 50% it gives 0.5, at 100% it
            // gives 1, with flat slopes at both ends.
            float mupFactor = 0.5f * (1 + Mathf.Sin((Mathf.Clamp01((Time.time - startAnimTime) / animTime) - 0.5f) * Mathf.PI));
            Quaternion polerUp = wantTargetControl.Rotation * Quaternion.LookRotation(-wantTargetRelativeVector, Vector3.up);
            transform.rotation = Quaternion.Slerp(polerUp, wantLook, mupFactor);
            Vector3 lookVec = wantTarget.position + wantTargetControl.Rotation * wantTargetRelativeVector * normalCameraDistance;
            transform.position = Vector3.Lerp(lookVec, wantTargetPos, mupFactor);
        } else if (!wantTarget && (Time.time - startAnimTime <= animTime)) {
            transform.rotation = wantLook;
            transform.position = wantTargetPos;
        } else {
            if (isDrag)
                transform.rotation = wantLook;
            else
                transform.rotation = Quaternion.Slerp(transform.rotation, wantLook, Time.smoothDeltaTime * 20);
            transform.position = wantTargetPos;
        }

        // A jump of more than 0.5 in one frame, such as 0.2 to 0.8, counts as overload.
        bool overload = targetControl.OverloadFactor - originOverload > 0.5f;
        originOverload = targetControl.OverloadFactor;
        if (overload) {
            // dashOver rises to 1 over 0.2 s, then falls back to 0 over 1 s.
            DOTween.To(() => dashOver, x => dashOver = x, 1f, 0.2f)
                .SetEase(Ease.InCubic)
                .OnComplete(() => DOTween.To(() => dashOver, x => dashOver = x, 0f, 1f).SetEase(Ease.Linear));
        }
        // 震动
        transform.position += target.forward * (Mathf.PerlinNoise(0, Time.time * 1 * targetControl.OverloadFactor) * 0.5f - dashOver);
    }

    public void SetTarget(Transform target, float animTime, bool commonDirection = true) {
        // The old target is kept as the start of the blend.
        wantTarget = animTime == 0 ? null : this.target;
        // This must run before targetControl is replaced two lines below.
        wantTargetControl = targetControl;
        this.target = target;
        targetControl = target.GetComponent<FlyControl>();
        startAnimTime = Time.time;
        this.animTime = animTime;
        this.commonDirection = commonDirection;
    }
    public void OnBeginDrag(PointerEventData eventData) {
        if (isDrag)
            return;
        isDrag = true;
        pointerID = eventData.pointerId;
        mouseTargetPos = eventData.position;

        Matrix4x4 mat = target.worldToLocalMatrix;
        myDir = mat.MultiplyVector(wantTargetRelativeVector);
        // polarDir is horizontal and perpendicular to myDir, and camY is perpendicular to both.
        polarDir = Vector3.Cross(Vector3.up, myDir);
        camY = Vector3.Cross(polarDir, myDir);
    }
    public void OnDrag(PointerEventData eventData) {
        if (eventData.pointerId != pointerID)
            return;
        // A drag over the full screen height turns the view by 350 degrees.
        Vector2 offset = (eventData.position - mouseTargetPos) * 350 / camera.pixelHeight;
        // Each drag event rotates from myDir as it was at drag start, so the offsets do not add up
        // from event to event.
        wantTargetRelativeVector = Quaternion.AngleAxis(-offset.x, camY)
            * myDir;
        wantTargetRelativeVector = Quaternion.AngleAxis(offset.y, polarDir)
            * wantTargetRelativeVector;

        Matrix4x4 mat = target.transform.localToWorldMatrix;
        wantTargetRelativeVector = mat.MultiplyVector(wantTargetRelativeVector);
        if (commonDirection)
            targetRelativeVector = wantTargetRelativeVector;
    }
    public void OnEndDrag(PointerEventData eventData) {
        if (eventData.pointerId != pointerID)
            return;
        isDrag = false;

    }

    static CameraBeside() {

        // Default direction for every instance until a drag changes it.
        Vector3 v = new Vector3(1,0.5f,0.3f);
        targetRelativeVector = v.normalized;
    }
}
