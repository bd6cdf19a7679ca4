/*
 * Keeps the Sand_ship and sand objects found through TerrainBlock spinning about z. Each gets a
 * linear one-second tween to -30 degrees that loops incrementally, so it turns a steady 30 degrees
 * per second. UpdateDynamic does nothing.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// 发射场动画
/// </summary>
public class SpaceDynamic : BaseDynamic
{
    private Transform m_tfSandShip;
    private Transform m_tfSand;

    protected override void StartDynamic()
    {
        m_tfSandShip = TerrainBlock.Find("Sand_ship");
        m_tfSand = TerrainBlock.Find("sand");

        // Killing existing tweens first stops a repeat call from stacking a second endless tween
        // on the same transform.
        m_tfSandShip.DOKill();
        m_tfSand.DOKill();

        m_tfSandShip.rotation = Quaternion.Euler(m_tfSandShip.eulerAngles.x, m_tfSandShip.eulerAngles.y, 0f);
        m_tfSand.rotation = Quaternion.Euler(m_tfSand.eulerAngles.x, m_tfSand.eulerAngles.y, 0f);

        m_tfSandShip.DORotate(new Vector3(m_tfSandShip.eulerAngles.x, m_tfSandShip.eulerAngles.y, -30f), 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
        m_tfSand.DORotate(new Vector3(m_tfSand.eulerAngles.x, m_tfSand.eulerAngles.y, -30f), 1f).SetEase(Ease.Linear).SetLoops(-1, LoopType.Incremental);
    }

    protected override void UpdateDynamic()
    {
    }
}
