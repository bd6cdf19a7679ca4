/*
 * Animates a harvested power-up as a beam that slides toward the collecting aircraft, then removes
 * it through the power-up manager. The object is bound with SetPowerUp in play or SetPreview in
 * level preview, and both reset the timer. In preview mode, reaching the owner triggers a pooled
 * explosion and a fading highlight. Outside preview, Destory removes the power-up and, in PVP,
 * reports its disappearance.
 */
using System.Runtime.CompilerServices;
using UnityEngine;
using UnityEngineExt;
using Transform = UnityEngine.Transform;

#region 捡道具的光柱特效 - 代码实现的光柱特效
public class FXHarvest : FXBase
{
    private PowerUpInfo powerUp;
    private float startTime;
    private Aircraft ownerAircraft;
    private InstancePool explodePool;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        if (GameInfo.PreviewMode)
        {
            // 关卡预览时道具的生成
            explodePool = new InstancePool(AssetManager.Load<GameObject>(FXPreBattle.PoolPrefabPath), 6);
        }
        gameObject.layer = GameLayers.PowerUpLayer;
        startTime = Time.time;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPowerUp(PowerUpInfo targetPowerUp, Aircraft owner)
    {
        name = targetPowerUp.name;
        // The position is copied only on the first binding, so rebinding keeps the beam where it
        // already is.
        if (powerUp == null)
        {
            transform.position = targetPowerUp.gameObject.transform.position;
        }
        powerUp = targetPowerUp;
        gameObject.layer = GameLayers.PowerUpLayer;
        startTime = Time.time;
        ownerAircraft = owner;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetPreview(Vector3 position)
    {
        // Preview beams are parented to the owner, and the position is given in its local space.
        transform.SetParent(owner.transform);
        startTime = Time.time;
        ownerAircraft = owner as Aircraft;
        transform.localPosition = position;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void NormalUpdate(float progress, float relativeProgress)
    {
        base.NormalUpdate(progress, relativeProgress);

        // Mathf.Lerp clamps its input, so the factor rises from 0 to 1 over 2 seconds. At 1 second
        // it is 0.5, and half of the remaining gap closes each frame.
        float lerpFactor = Mathf.Lerp(0, 1, (Time.time - startTime) / 2f);
        transform.position = Vector3.Lerp(transform.position, ownerAircraft.transform.position, lerpFactor);

        // After 5 seconds the power-up is removed from the harvest. This keeps being requested on
        // every later frame as well.
        if (Time.time - startTime > 5)
        {
            MySceneManager.PowerUpManager.TryRemoveFromHarvest(powerUp, false);
        }
        if (!GameInfo.PreviewMode)
        {
            return;
        }
        // The one-unit distance is the arrival test. The highlight fades from its teal colour to
        // black over 1 second.
        if (Vector3.Distance(transform.position, owner.transform.position) < 1)
        {
            Destory();
            Singleton<EffectManager>.Instance.PowerUpExplosionAt(owner.transform,
                                                                owner.transform.forward * 200.0f,
                                                                this.explodePool, MySceneManager.DiamondRotation);
            ownerAircraft.AddHighLight(
                t => new Color(0f, 1f, 0.7529412f, 1f) * (1f - t),
                1.0f);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnDestroy()
    {
        base.OnDestroy();
        if(MySceneManager.PowerUpManager != null)
        {
            // The manager may already be gone during scene teardown. The true flag marks removal
            // caused by destruction.
            MySceneManager.PowerUpManager.TryRemoveFromHarvest(powerUp, true);
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Destory()
    {
        if (GameInfo.PreviewMode)
        {
            DestroyFx(true);
        }
        else
        {
            MySceneManager.PowerUpManager.TryRemoveFromHarvest(powerUp, false);
            if (GameInfo.gameType == GameType.PVP)
            {
                // The -1 values and empty string are passed as they stand to the disappear packet.
                SendDisappearPacket(-1L, -1, string.Empty);
            }
        }
    }

}
#endregion
