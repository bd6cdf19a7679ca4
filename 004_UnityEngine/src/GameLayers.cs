/*
 * Resolves named project layers into static integers once, inside the static constructor, which
 * the runtime runs before any field of the class is first read. Fields ending in Layer hold a
 * layer index from NameToLayer, comparable with a GameObject's layer, while fields ending in Mask
 * hold a bitmask from GetMask with one bit per named layer. Several layers get only an index and
 * no mask.
 */
using UnityEngine;

public class GameLayers
{
    public static int VehicleMask;
    public static int VehicleLayer;

    public static int SolidMask;
    public static int SolidLayer;

    public static int PowerUpLayer;
    public static int SpeedUpLayer;

    public static int BoundMask;
    public static int BoundLayer;

    public static int WeaponMask;
    public static int WeaponLayer;

    public static int CheckPointLayer;

    public static int FractureLayer;

    public static int GuidanceTrigger;

    public static int WingmanLayer;

    public static int TravelVehicleLayer;
    public static int TravelVehicleMask;

    public static int TravelWeaponLayer;
    public static int TravelWeaponMask;

    public static int MapTrigger;
    public static int TurretLayer;
    public static int TurretMask;

    /// <summary>
    /// Instances carry no state; every value lives in the static fields.
    /// </summary>
    public GameLayers()
    {
    }

    static GameLayers()
    {
        // If Player is layer 8, VehicleLayer is 8 and VehicleMask is 1 << 8 = 256; NameToLayer
        // returns -1 for a name missing from the project's layer list.
        VehicleMask = LayerMask.GetMask("Player");
        VehicleLayer = LayerMask.NameToLayer("Player");

        SolidMask = LayerMask.GetMask("Solid");
        SolidLayer = LayerMask.NameToLayer("Solid");

        WeaponMask = LayerMask.GetMask("Weapon");
        WeaponLayer = LayerMask.NameToLayer("Weapon");

        BoundMask = LayerMask.GetMask("Bound");
        BoundLayer = LayerMask.NameToLayer("Bound");

        PowerUpLayer = LayerMask.NameToLayer("Collectable");
        SpeedUpLayer = LayerMask.NameToLayer("SpeedUp");

        CheckPointLayer = LayerMask.NameToLayer("CheckPoint");

        FractureLayer = LayerMask.NameToLayer("Fracture");

        GuidanceTrigger = LayerMask.NameToLayer("GuidanceTrigger");

        WingmanLayer = LayerMask.NameToLayer("Wingman");

        TravelVehicleLayer = LayerMask.NameToLayer("TravelVehicle");
        TravelVehicleMask = LayerMask.GetMask("TravelVehicle");

        TravelWeaponLayer = LayerMask.NameToLayer("TravelWeapon");
        TravelWeaponMask = LayerMask.GetMask("TravelWeapon");

        MapTrigger = LayerMask.NameToLayer("MapTrigger");
        TurretLayer = LayerMask.NameToLayer("Turret");
        TurretMask = LayerMask.GetMask("Turret");
    }
}
