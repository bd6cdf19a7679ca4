using UnityEngine;

/// <summary>Zig-zag flight of an aircraft; the closing formation removes it (Aircraft.Formation).</summary>
public class XigZagg : MonoBehaviour
{
}
