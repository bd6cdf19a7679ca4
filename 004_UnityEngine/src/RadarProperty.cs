/*
 * Draws a filled four-cornered radar shape as a UI graphic, with one corner for each vehicle stat.
 * Start collects four child anchors and then calls SetMaxValue. SetMaxValue reads the player's
 * vehicle config and scales each stat to 0–100 against the min/max range in the const config. It
 * then passes the stats through UpdateDate to refresh, which places each corner along its anchor
 * and triggers a mesh rebuild.
 */
using System.Diagnostics.CodeAnalysis;
using UnityEngine;
using UnityEngine.UI;

[SuppressMessage("ReSharper", "CompareOfFloatsByEqualityOperator")]
public class RadarProperty : Graphic
{
    /// <summary>
    /// Holds children xxd0 to xxd3, filled in Start; each anchoredPosition is the full-scale point
    /// of one axis.
    /// </summary>
    private RectTransform[] otherRectTransform;
    private float[] otherValue = new float[4]; //数值 
    private Vector3[] points = new Vector3[4]; //ABCD四点坐标 

    /// <summary>
    /// Divisor for each axis in refresh; SetMaxValue sets all four to 100, matching its 0–100 stat
    /// scale.
    /// </summary>
    private readonly long[] maxValue = new long[4]; //最大值  
    
    private AircraftAttrConfig tatalPoint;
    private ConstConfig constConfig;
    protected override void Start()
    {
        otherRectTransform = new RectTransform[4];
        for (int i = 0; i < otherRectTransform.Length; i++)
        {
            otherRectTransform[i] =
                transform.Find("xxd" + i)  as RectTransform;
        }

        SetMaxValue();
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // SetMaxValue runs again whenever player info changes, so the chart follows the current
        // vehicle; OnDisable removes this listener.
        PlayerManager.Instance.onPlayerInfoChanged.AddListener(SetMaxValue);
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        PlayerManager.Instance.onPlayerInfoChanged.RemoveListener(SetMaxValue);
    }

    public void UpdateDate(float speed, float motility, float armour, float charge)
    {
        otherValue[0] = speed;
        otherValue[1] = motility;
        otherValue[2] = armour;
        otherValue[3] =charge;

        refresh();
    }

    public void refresh()
    {
        for (int i = 0; i < otherRectTransform.Length; i++)
        {
            // Example: a value of 50 gives a scale of 0.5, so the corner sits halfway from the
            // centre to its anchor.
            float distanceScale = otherValue[i] / maxValue[i];
            points[i] = otherRectTransform[i].anchoredPosition * distanceScale;
        }

        // Marks the graphic dirty so Unity rebuilds the mesh through OnPopulateMesh.
        SetAllDirty();
    }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();
        Color color = new Color(31f/255,126f/255,167f/255);
        
        vh.AddVert(points[0], color, Vector2.zero);
        vh.AddVert(points[1], color, Vector2.zero);
        vh.AddVert(points[2], color, Vector2.zero);
        vh.AddVert(points[3], color, Vector2.zero);
        
        // Both triangles fan out from point 0, so points must run in order around the shape.
        vh.AddTriangle(0, 1, 2);
        vh.AddTriangle(0, 2, 3);
    }

    /// <summary>
    /// 更改最大值
    /// </summary>
    private void SetMaxValue()
    {
        string vehicleID = PlayerManager.Instance.PlayerInfo.vehicle_id;
        // The config key is the vehicle id with "0" appended.
        AircraftAttrConfig totalPoint = ConfigManager.GetAircraftAttrConfig(vehicleID + "0");

        constConfig = ConfigManager.GetConstConfig();
       
       maxValue[0] = 100;
       maxValue[1] = 100;
        maxValue[2]=100;
        // Example: MaxSpeed 150 with a range of 100 to 200 gives (150−100)×100/100 = 50.
        float speed = (totalPoint.MaxSpeed - constConfig.RateSpeedMin) * 100 / (constConfig.RateSpeedMax - constConfig.RateSpeedMin);
        float motility = (totalPoint.Maneuverability - constConfig.RateManeuMin) * 100 / (constConfig.RateManeuMax - constConfig.RateManeuMin);
        float armour = (totalPoint.MaxHP - constConfig.RateHPMin) * 100 / (constConfig.RateHPMax - constConfig.RateHPMin);
        float charge = (totalPoint.BoostPower - constConfig.RatePowerMin) * 100 / (constConfig.RatePowerMax - constConfig.RatePowerMin);
        maxValue[3] = 100;
        UpdateDate(speed, motility, armour, charge);
    }
    
}
