using UnityEngine;

/// <summary>
/// The main camera's post-processing effect, set by CameraControl from the quality setting
/// (DownSample) and per frame (SampleStrength, SampleDistance). Headless, nothing is drawn.
/// </summary>
public class PostEffects : MonoBehaviour
{
    public int DownSample;
    public float SampleStrength;
    public float SampleDistance;
}
