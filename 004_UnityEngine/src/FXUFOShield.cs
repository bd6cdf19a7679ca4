/*
 * Gives the owning aircraft a light-blue highlight for the whole skill, from begin through end,
 * and applies the skill's self-buff result to it once the begin animation reaches full progress.
 * The highlight stays at full strength for the duration share of the total time, then fades to
 * nothing.
 */
using UnityEngine;
using Protocols;
using System.Runtime.CompilerServices;

public class FXUFOShield : FXBase
{
    Aircraft m_aircraft;
    [MethodImpl(MethodImplOptions.NoInlining)]public FXUFOShield() {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]void Awake() {
m_isChildOfEntity = true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]void Start() {
        // Start assumes the owner is an Aircraft; the cast result is used without a check.
        m_aircraft = owner as Aircraft;
        Color color = new Color(0.5f, 0.5f, 1f, 1f);

        // Config times are in milliseconds. For example, Begin 500, Duration 2000 and End 500 give
        // duration 2, total 3 and rate 0.667.
        float duration = skillConfig.Duration / 1000f;
        float total = (skillConfig.BeginTime + skillConfig.Duration + skillConfig.EndTime) / 1000f;
        float rate = duration / total;

        m_aircraft.AddHighLight(delegate(float t) {
            // For t up to rate the value is above 1 and clamps to 1, then it falls linearly to 0
            // at t = 1. With rate 0.667 and t = 0.833, fade is 0.5.
            float fade = Mathf.Clamp01(1f - (t - rate) / (1f - rate));
            return color * fade;
        }, total);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]protected override void BeginAnimUpdate(float progress, float relativeProgress) {
        if (progress >= 1f) {
            Apply(owner, true, EResultMask.EMASK_BUFF_SELF);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]protected override void NormalUpdate(float progress, float relativeProgress) {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]protected override void EndAnimUpdate(float progress, float relativeProgress) {
    }
}
