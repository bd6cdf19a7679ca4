/*
 * At start, reparents this object's "VFX" child to the main camera, unless the camera already
 * holds one. Nothing happens per frame.
 */
using UnityEngine;

public class AvatarDynamic : BaseDynamic
{
  private ParticleSystem[] _particles;

  protected override void StartDynamic()
  {
    Transform flag1 = this.transform.Find("VFX");
    if (!(bool) (Object) flag1)
    {
      Debug.LogError("Map Dynamic AvatarDynamic does not exist");
      return;
    }
    Transform flag2 = Camera.main.transform.Find("VFX");
    // Returning here leaves the existing camera VFX as the only one attached.
    if ((bool) (Object) flag2)
      return;
    this._particles = flag1.GetComponentsInChildren<ParticleSystem>();
    flag1.transform.SetParent(Camera.main.transform, false);
  }

  protected override void UpdateDynamic()
  {
  }
}
