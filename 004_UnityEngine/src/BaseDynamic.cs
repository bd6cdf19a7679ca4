/*
 * Base for map behaviours. Unity's Start caches two layer masks, the object tagged Player and this
 * object's grandparent as the terrain block, then calls the subclass's StartDynamic. Update
 * forwards to UpdateDynamic only for blocks placed under a "ProdTile" parent. Subclasses read the
 * cached values through protected getters and report hits through the shared static onMapEvent.
 */
using UnityEngine;
using UnityEngine.Events;
public abstract class BaseDynamic : MonoBehaviour
{
  /// <summary>
  /// One event shared by every instance and subclass; listeners receive the object involved and the
  /// event type.
  /// </summary>
  public static BaseDynamic.MapEvent onMapEvent;
  private int _solidLayerMask;
  private int _vehicleLayerMask;
  private GameObject _player;
  private Transform _terrainBlock;
  private double _serverTimeOffset;
  private bool _updateEnabled;

  public static void SetServerTime(long time)
  {
  }

  private void Start()
  {
    this._solidLayerMask = LayerMask.GetMask("Default");
    this._vehicleLayerMask = LayerMask.GetMask("Vehicle");
    this._player = GameObject.FindWithTag("Player");
    // Assumes this object sits two levels below the terrain block.
    this._terrainBlock = this.transform.parent.parent;
    // When this is false, StartDynamic still runs but UpdateDynamic never does.
    this._updateEnabled = (bool) (Object) this._terrainBlock && (bool) (Object) this._terrainBlock.parent && this._terrainBlock.parent.name.StartsWith("ProdTile");
    this.StartDynamic();
  }

  protected abstract void StartDynamic();

  private void Update()
  {
    if (!this._updateEnabled)
      return;
    this.UpdateDynamic();
  }

  protected abstract void UpdateDynamic();

  protected int SolidLayerMask
  {
    get
    {
      return this._solidLayerMask;
    }
  }

  protected int VehicleLayerMask
  {
    get
    {
      return this._vehicleLayerMask;
    }
  }

  protected GameObject Player
  {
    get
    {
      return this._player;
    }
  }

  protected Transform TerrainBlock
  {
    get
    {
      return this._terrainBlock;
    }
  }

  protected double ServerTime
  {
    get
    {
      // Adds the stored offset to the seconds elapsed since the game started.
      return (double) UnityEngine.Time.time + this._serverTimeOffset;
    }
  }

  /// <summary>
  /// Creating the event here means Invoke calls never meet a null event.
  /// </summary>
  static BaseDynamic()
  {
    onMapEvent = new BaseDynamic.MapEvent();
  }

  public class MapEvent : UnityEvent<GameObject, MapEventType>
  {
  }
}
