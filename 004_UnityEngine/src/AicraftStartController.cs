using UnityEngine;

/// <summary>
/// Staggered start (totem mode, Aircraft.PreStart): puts the aircraft on its race path at its own
/// start distance, where its progress then begins; StartFly removes it.
/// </summary>
public class AicraftStartController : MonoBehaviour
{
    public void Init(float distance)
    {
        GetComponent<Aircraft>().RacePath.SetDistance(distance, true);
    }
}
