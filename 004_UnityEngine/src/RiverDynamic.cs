/*
 * Animates a river by scrolling the main texture of the River01 mesh's material and by keeping two
 * groups of particle systems playing. StartDynamic finds the material through TerrainBlock and
 * collects the particle systems under two child objects. UpdateDynamic then scrolls the texture
 * and restarts any system that has stopped.
 */
using UnityEngine;

/// <summary>
/// 河流动画
/// </summary>
public class RiverDynamic : BaseDynamic
{
    private Material m_material;

    private ParticleSystem[] m_particles1;
    private ParticleSystem[] m_particles2;

    protected override void StartDynamic()
    {
        Transform tf = TerrainBlock.Find("River01");
        if (tf)
        {
            m_material = tf.GetComponent<MeshRenderer>().material;
        }

        if (m_material == null)
        {
            Debug.LogError("找不到河流");
        }

        m_particles1 = transform.Find("ParticleSystem").GetComponentsInChildren<ParticleSystem>();
        m_particles2 = transform.Find("ParticleSystem (1)").GetComponentsInChildren<ParticleSystem>();
    }

    protected override void UpdateDynamic()
    {
        if (m_material != null)
        {
            // The v offset grows by half a unit per second of Time.time, so at 4 seconds it is 2.
            m_material.mainTextureOffset = new Vector2(0f, Time.time / 2f);
        }

        // 播放粒子
        foreach (var particle in m_particles1)
        {
            if (!particle.isPlaying)
            {
                particle.Play();
            }
        }

        foreach (var particle in m_particles2)
        {
            if (!particle.isPlaying)
            {
                particle.Play();
            }
        }
    }
}
