using UnityEngine;

/// <summary>Ids of the global shader properties that the effects drive.</summary>
public static class ShaderId
{
    public static readonly int MainBrightness = Shader.PropertyToID("_MainBrightness");
    public static readonly int SunEnhance = Shader.PropertyToID("_SunEnhance");
    public static readonly int ImportBrightness = Shader.PropertyToID("_ImportBrightness");
}
