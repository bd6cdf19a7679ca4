using System.Collections;
using UnityEngine;
using UnityEngine.Rendering;

public class AnimationParameter : MonoBehaviour
{
    public enum ColorBlendMode
    {
        Override,
        Multiply
    }

    // Duration of every animation driven by this component
    public float lifeTime;

    // For other game object, simple define a tint color/gradient to help to change the color
    public Color tintColor;
    public Gradient colorOverTime;
    // also define a size over time as volume change generally
    public AnimationCurve sizeOverTime;

    private Coroutine _lightLifeTimeWatch;
    private Light _watchedLight;
    private float _watchedOriginIntensity;

    private bool _tintColorAnimating;

    // Light intensity control, the light's current intensity is scaled by the size curve over the life time
    // if autoEnable is true, the light is switched on for the animation and switched off with its intensity restored afterwards
    public void TuneLightIntensityBySize(Light light, bool autoEnable = false)
    {
        // Only one light animation runs per component; a new call cancels the running one and
        // restores that light's original intensity.
        if (_lightLifeTimeWatch != null)
        {
            StopCoroutine(_lightLifeTimeWatch);
            if (_watchedLight != null) _watchedLight.intensity = _watchedOriginIntensity;
        }
        _lightLifeTimeWatch = StartCoroutine(WatchAnyTypeLightLifeTime(light, autoEnable));
    }

    private IEnumerator WatchAnyTypeLightLifeTime(Light light, bool autoEnable)
    {
        var originInten = light.intensity;
        _watchedLight = light;
        _watchedOriginIntensity = originInten;
        var lastEaseInIn = originInten;
        // Intensity starts at zero before the first curve sample is applied.
        light.intensity = 0;
        var autoTime = Time.time;
        if (autoEnable) light.enabled = true;

        // With lifeTime zero or below the loop never runs, so no division by zero happens and the
        // end value is applied at once.
        while (Time.time - autoTime < lifeTime)
        {
            var normalTime = (Time.time - autoTime) / lifeTime;
            light.intensity = originInten * sizeOverTime.Evaluate(normalTime);
            yield return new WaitForEndOfFrame();
        }

        if (autoEnable)
        {
            light.enabled = false;
            // lastEaseInIn holds the starting intensity, so a later call scales from the original
            // brightness again.
            light.intensity = lastEaseInIn;
        }
        else
        {
            // The loop exits before normalTime reaches 1, so the curve's end value is set here
            // explicitly.
            light.intensity = originInten * sizeOverTime.Evaluate(1);
        }
        _lightLifeTimeWatch = null;
    }

    // Material tint color control, two blend modes are supported
    // 1. pure override, which would override the material color with the gradient color multiplied by the tint color
    // 2. multiply, which means output_color = origin_color * gradient_color * 2
    // each blend mode will run a one-time animation over the life time
    public void TuneMaterialTintColor(Material material, ColorBlendMode mode = ColorBlendMode.Override)
    {
        switch (mode)
        {
            case ColorBlendMode.Override:
                // Override calls have no guard, so overlapping calls on one material all write
                // each frame.
                StartCoroutine(ColorOverrideWatch(material));
                break;
            
            case ColorBlendMode.Multiply:
                TintColorMultiplyWatch(material);
                break;
        }
    }
    
    private IEnumerator ColorOverrideWatch(Material material)
    {
        float startTime = Time.time, normalTime = 0;
        while (Time.time - startTime < lifeTime)
        {
            normalTime = (Time.time - startTime) / lifeTime;
            material.SetColor("_Color", colorOverTime.Evaluate(normalTime) * tintColor);
            yield return new WaitForEndOfFrame();
        }
        material.SetColor("_Color", colorOverTime.Evaluate(1) * tintColor);
    }
    
    private void OnDisable()
    {
        _tintColorAnimating = false;
    }

    private void TintColorMultiplyWatch(Material material)
    {
        // A second multiply call during a running one is ignored. Otherwise it would read the
        // already-tinted colour as its origin and compound the result.
        if (_tintColorAnimating) return;
        _tintColorAnimating = true;
        StartCoroutine(ColorMultiplyWatch(material));
    }

    private IEnumerator ColorMultiplyWatch(Material material)
    {
        var originColor = material.GetColor("_Color");
        Color modifyColor = Color.white;
        float startTime = Time.time, normalTime = 0;
        while (Time.time - startTime < lifeTime)
        {
            normalTime = (Time.time - startTime) / lifeTime;
            // A gradient of 0.5 grey leaves the original colour unchanged. White doubles it, e.g.
            // an origin of 0.4 becomes 0.8.
            modifyColor = colorOverTime.Evaluate(normalTime) * originColor * 2;
            material.SetColor("_Color", modifyColor);
            yield return new WaitForEndOfFrame();
        }
        modifyColor = colorOverTime.Evaluate(1) * originColor * 2;
        material.SetColor("_Color", modifyColor);
        _tintColorAnimating = false;
    }
    
    // Activate the GameObject for the life time, then deactivate it
    public void TuneGameObjectActivation(GameObject go)
    {
        StartCoroutine(GameObjectActivationWatch(go));
    }

    private IEnumerator GameObjectActivationWatch(GameObject go)
    {
        go.SetActive(true);
        // WaitForSeconds uses scaled time, like Time.time in the other watches.
        yield return new WaitForSeconds(lifeTime);
        go.SetActive(false);
    }

    // Change GameObject transform's scale by the size curve over the life time
    public void TuneTransformScale(Transform trans)
    {
        StartCoroutine(TransformScaleTuning(trans));
    }

    private IEnumerator TransformScaleTuning(Transform trans)
    {
        float startTime = Time.time, normalTime = 0;
        while (Time.time - startTime < lifeTime)
        {
            normalTime = (Time.time - startTime) / lifeTime;
            // Scale is uniform and absolute: the original localScale is not kept, and a curve
            // value of 1 means unit scale.
            trans.localScale = Vector3.one * sizeOverTime.Evaluate(normalTime);
            yield return new WaitForEndOfFrame();
        }
        trans.localScale = Vector3.one * sizeOverTime.Evaluate(1);
    }
}
