/*
 * Each frame, after the base turret update, fires at the player aircraft when it is inside a
 * forward cone and a vertical band, within 500 units, attackable and in clear line of sight.
 * nextShootTime throttles firing: 0.1 s between shots, or a 0.5 to 1 s wait when terrain blocks
 * the view. Start must run before Update, because Update aims the cached gunTransform.
 */
using UnityEngine;


public class GunTurret : Turret
{
    private float nextShootTime;

    private Transform gunTransform;

    public void Start()
    {
        // The gun is the first child of the first child; Update turns it toward the player.
        this.gunTransform = this.transform.GetChild(0).GetChild(0);
    }

    protected override void Update()
    {
        Vector3 toPlayer;
        float distance;
        float spread;

        base.Update();

        if (!this.IsValid())
        {
            return;
        }

        if (!Aircraft.Self)
        {
            return;
        }

        if (Time.time < this.nextShootTime)
        {
            return;
        }

        toPlayer = Aircraft.Self.transform.position - this.transform.position;
        distance = toPlayer.magnitude;
        toPlayer /= distance;

        // A dot product of at least 0.5 keeps targets within about 60 degrees of the turret's
        // forward axis.
        if (Vector3.Dot(this.transform.forward, toPlayer) < 0.5f)
        {
            return;
        }

        // Together with the next check, this limits elevation relative to the turret's up axis to
        // roughly -30 to +53 degrees.
        if (Vector3.Dot(this.transform.up, toPlayer) < -0.5f)
        {
            return;
        }

        if (Vector3.Dot(this.transform.up, toPlayer) > 0.8f)
        {
            return;
        }

        if (distance > 500f)
        {
            return;
        }

        if (!Aircraft.Self.IsAttackableBy(this, false, false))
        {
            return;
        }

        if (Physics.Linecast(this.transform.position, Aircraft.Self.transform.position, GameLayers.SolidMask))
        {
            // When the line of sight is blocked, the next check waits longer than the normal 0.1 s
            // refire.
            this.nextShootTime = Time.time + Random.Range(0.5f, 1f);
            return;
        }

        this.nextShootTime = Time.time + 0.1f;

        // The integer upper bound is exclusive, so an aimed shot has odds of 1/(3+floor(d/50)); at
        // 200 units that is 1/7.
        if (Random.Range(0, 3 + (int)(distance / 50f)) == 0)
        {
            spread = 2f;
            this.Shoot(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730), Aircraft.Self);
        }
        else
        {
            spread = 3f;
            this.Shoot(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(42730), null);
        }

        // The jitter radius is min(spread, distance/20), so at 40 units both shot kinds jitter by
        // at most 2 units.
        this.gunTransform.LookAt(Aircraft.Self.transform.position + Random.insideUnitSphere * Mathf.Min(spread, distance / 20f), this.transform.up);
    }
}
