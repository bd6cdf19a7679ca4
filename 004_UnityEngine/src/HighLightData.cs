using System;
using UnityEngine;

/// <summary>
/// One glow on an aircraft's body (Aircraft.AddHighLight): from startTime to endTime the colour
/// function is given the progress 0..1 and its colour is added to the emission.
/// </summary>
public class HighLightData
{
    public float startTime;
    public float endTime;
    public Func<float, Color> colorFunc;
}

/// <summary>Flight record of an aircraft (Aircraft.m_flightData); nothing fills it.</summary>
public class FlightData
{
}

/// <summary>Skill indicator shown on an aircraft (Aircraft.m_skillIndicators); nothing fills them.</summary>
public class SkillIndicator
{
}
