/*
 * At start, moves the child named "VFX" under the main camera so the effect follows the view. If
 * the camera already has a "VFX" child, it stays put. Nothing happens per frame.
 */
using UnityEngine;
public class Avatar2Dynamic : BaseDynamic
{
    private ParticleSystem[] _particles;
    protected override void StartDynamic()
    {
        Transform vfx = this.transform.Find("VFX");
        if (!(bool)(Object)vfx)
        {
            Debug.LogError("Map Dynamic Avatar2Dynamic does not exist");
            return;
        }
        // The camera check stops a second instance from attaching another VFX. Passing false to
        // SetParent keeps the local offset rather than the world position.
        Transform target = Camera.main.transform.Find("VFX");
        if ((bool)(Object)target)
            return;
        _particles = vfx.GetComponentsInChildren<ParticleSystem>();
        vfx.transform.SetParent(Camera.main.transform, false);
    }

    protected override void UpdateDynamic()
    {
    }
}
