using UnityEngine;
using UnityEngineExt;

/// <summary>
/// The aircraft preview's path: a looped RacePathNew through the given nodes, starting at start,
/// that is told on each call which transform moves along it.
/// </summary>
public class RacePath : RacePathNew
{
    public RacePath(Transform[] nodes, Transform start) : base(nodes, start)
    {
    }

    public void Progress(Transform mover)
    {
        m_owner = mover;
        Progress();
    }

    /// <summary>Moves mover to distance along the path.</summary>
    public void SetDistance(Transform mover, float distance)
    {
        m_owner = mover;
        SetDistance(distance, true);
    }
}
