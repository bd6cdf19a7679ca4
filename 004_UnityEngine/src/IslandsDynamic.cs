/*
 * Turns the terrain block's model group to face a point that wanders over the island's footprint.
 * StartDynamic reparents the YAxis pivot under that group, so the pivot's forward turns with it.
 * Each frame, the pivot's ray is intersected with the island's horizontal plane and a plane above
 * the player to place markers. A 300-unit physics ray along the same axis raises a Hit map event
 * for any vehicle-layer collider.
 */
using UnityEngine;
public class IslandsDynamic : BaseDynamic
{
  private Transform _targetTerrain;
  private Transform _originYAxis;
  private Transform _originXAxis;
  private Transform _lookAtTrans;
  private Vector3 _center;
  private Vector3 _extents;
  private Plane _surface;
  private Vector3 _curLookAtPosition;
  private Vector3 _targetLookAtPosition;
  private LineRenderer _dotLineRender;

  protected override void StartDynamic()
  {
    this._targetTerrain = this.TerrainBlock.Find("Group_model_merge");
    this._originYAxis = this.transform.Find("YAxis");
    this._originXAxis = this._originYAxis.Find("RotationAxis");
    this._lookAtTrans = this._originYAxis.Find("lookat");
    Transform flag1 = this.transform.Find("Island/model_merge/zhudao1/ZhudaoGroup");
    this._center = flag1.position;
    // The lossy scale serves as the island's size, so random targets stay within half its x and z
    // scale of the center.
    this._extents = flag1.lossyScale;
    this._surface = new Plane(Vector3.up, this._center);
    this._targetLookAtPosition = this._curLookAtPosition = this._center;
    this._originYAxis.parent = this._targetTerrain;
    this._originYAxis.localRotation = Quaternion.identity;
    this._dotLineRender = this._originYAxis.GetComponent<LineRenderer>();
  }

  protected override void UpdateDynamic()
  {
    // A new target is picked only on arrival. Exact equality works because MoveTowards returns the
    // target once it is within one step.
    if (this._curLookAtPosition == this._targetLookAtPosition)
      this._targetLookAtPosition = this._center + new Vector3(Random.Range(-this._extents.x / 2f, this._extents.x / 2f), 0.0f, Random.Range(-this._extents.z / 2f, this._extents.z / 2f));
    // The point moves 30 units per second, which is 0.5 units per frame at 60 fps.
    this._curLookAtPosition = Vector3.MoveTowards(this._curLookAtPosition, this._targetLookAtPosition, Time.smoothDeltaTime * 30f);
    this._targetTerrain.LookAt(this._curLookAtPosition);
    Ray ray = new Ray(this._originYAxis.position, this._originYAxis.forward);
    float distance;
    if (this._surface.Raycast(ray, out distance))
    {
      this._originXAxis.position = ray.GetPoint(distance);
      this._originXAxis.LookAt(this._originXAxis.position + Vector3.up * 10f);
      // Sets the line's far point 15 units past the hit distance, so a distance of 40 gives z of
      // 55.
      this._dotLineRender.SetPosition(1, new Vector3(0.0f, 0.0f, distance + 15f));
    }
    if ((bool) (Object) this.Player)
    {
      // Reuses the same ray against a plane 5 units above the player to place the lookat marker at
      // that height.
      Plane plane = new Plane(Vector3.up, this.Player.transform.position + Vector3.up * 5f);
      if (plane.Raycast(ray, out distance))
        this._lookAtTrans.position = ray.GetPoint(distance);
    }
    RaycastHit hitInfo;
    // Only the vehicle layer is tested, and the event fires again on every frame the hit persists.
    if (Physics.Raycast(this._originYAxis.position, this._originYAxis.forward, out hitInfo, 300f, this.VehicleLayerMask))
      BaseDynamic.onMapEvent.Invoke(hitInfo.collider.gameObject, MapEventType.Hit);
  }
}
