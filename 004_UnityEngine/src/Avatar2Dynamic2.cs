/*
 * Each frame, scrolls the main texture of the broken office mesh in the terrain block and restarts
 * any stopped particle system under this object's VFX path. StartDynamic must run first, because
 * UpdateDynamic reads the material and particle array it sets.
 */
using UnityEngine;
public class Avatar2Dynamic2 : BaseDynamic
{
    private Material _mat;

    private ParticleSystem[] _particles;

    protected override void StartDynamic()
    {
        Transform flag1 = this.TerrainBlock.Find("BrokenOffice2/new_broken_office2/BrokenOffice/broken_office_mesh");
        if ((bool)(Object)flag1)
            this._mat = flag1.GetComponent<MeshRenderer>().material;
        if (!(bool)(Object)this._mat)
            Debug.LogError("Map Dynamic Avatar2Dynamic3 does not exist");
        // This path is looked up under this object, while the mesh path above is looked up under
        // the terrain block.
        this._particles = this.transform.Find("BrokenOffice2/new_broken_office2/BrokenOffice/VFX").GetComponentsInChildren<ParticleSystem>();
    }

    protected override void UpdateDynamic()
    {
        // The offset drops by half a unit per second of game time, for example -5 after 10
        // seconds.
        this._mat.mainTextureOffset = new Vector2(0.0f, -Time.time / 2f);
        ParticleSystem[] particles = this._particles;
        for (int index = 0; index < particles.Length; ++index)
        {
            // A system that has finished or stopped is started again, so non-looping effects keep
            // replaying.
            if (!particles[index].isPlaying)
                particles[index].Play();
        }
    }
}
