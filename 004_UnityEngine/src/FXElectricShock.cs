/*
 * Applies the effect to its target at Start, but only when the game type is C; updates and
 * destruction defer to FXBase.
 */
using UnityEngine;
using UnityEngineExt;
using Configs;

public class FXElectricShock : FXBase {
    Transform m_startPoint;
    LiveLightning m_liveLightning;

    public FXElectricShock() {
    }
    void Start() {
        if (GameInfo.gameType == GameType.C) {
            Apply(target);
        }
    }

    protected override void NormalUpdate(float progress, float relativeProgress) {
        base.NormalUpdate(progress, relativeProgress);
    }

    protected override void OnDestroy() {
        base.OnDestroy();
    }
}
