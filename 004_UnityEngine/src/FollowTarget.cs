/*
 * Steers this object's AircraftControl toward a point at an offset from a target, with the offset
 * rotated by the camera rotation. SetTarget must run first to fetch both components, and then each
 * Update turns the gap into a speed and a clamped steering vector.
 */
using UnityEngine;
using UnityEngineExt;

public class FollowTarget : MonoBehaviour
{
    Transform target;

    Vector3 offset;

    AircraftControl refControl;
    Aircraft refTarget;

    // Update is called once per frame
    public void Update()
    {
        if (target == null)
            return;

        var t = target.position + refControl.CameraRotation * offset;
        var diff = t - transform.position;
        // v grows with the square root of the distance, capped at 1000 units; 250 units away gives
        // sqrt(0.25) = 0.5.
        var v = Mathf.Sqrt(Mathf.Clamp01(diff.magnitude / 1000));

        diff.Normalize();

        var m = Quaternion.Inverse(refControl.CameraRotation) * diff;

        float speedFactor;
        // A negative local z means the goal lies behind the camera frame, so the speed drops to
        // 80% of the target's speed.
        if (m.z < 0)
            speedFactor = refTarget.Speed * 0.8f;
        else speedFactor = Mathf.Lerp(refTarget.Speed, refControl.MaxSpeed, v);

        m.x = Mathf.Sign(m.x) * Mathf.Clamp01(Mathf.Abs(m.x) * 1.5f);
        m.y = Mathf.Sign(m.y) * Mathf.Clamp01(Mathf.Abs(m.y) * 1f);
        m.z = 0;

        var h = Bool3.False;
        h.x = Mathf.Abs(m.x) > Mathf.Epsilon;
        h.y = Mathf.Abs(m.y) > Mathf.Epsilon;

        refControl.Apply(speedFactor, m, h);
    }

    public void SetTarget(Transform target, Vector3 offset)
    {
        refControl = gameObject.GetComponent<AircraftControl>();
        this.target = target;
        this.offset = offset;
        refTarget = target.GetComponent<Aircraft>();
    }
}
