/*
 * This turret stays hidden under its parent until the first aircraft in the battle room passes it.
 * It then detaches and becomes the single active instance, dismissing any earlier one. While
 * active, it follows the race path 150 units ahead of that aircraft and fires at it at most every
 * 5 s if it is a non-AI, attackable player. Respawn reattaches it to the parent cached in Start,
 * hides it and makes it dormant again.
 */
using UnityEngine;

using UnityEngineExt;


public class ImplosionTurret : Turret
{
    private bool isActive;

    private float lastImplodeTime;

    private Transform rootTransform;

    /// <summary>
    /// This is the most recently activated turret, and a newer activation calls Die on it.
    /// </summary>
    private static ImplosionTurret instance;

    public void Start()
    {
        this.rootTransform = this.transform.parent;
    }

    protected override void Update()
    {
        Aircraft aircraft;
        Vector3 rootLocalPos;
        Vector3 toPlayer;
        Vector3 targetDir;

        base.Update();

        if (!this.IsValid())
        {
            return;
        }

        aircraft = Singleton<BattleRoom>.Instance.m_aircrafts[0];

        if (!this.isActive)
        {
            toPlayer = aircraft.transform.position - this.transform.position;
            targetDir = aircraft.transform.position + aircraft.transform.forward * 200f - this.transform.position;

            // Activation requires the aircraft to be in front of the turret while the point 200
            // units ahead of it is already behind the turret.
            if (Vector3.Dot(this.transform.forward, toPlayer) > 0f && Vector3.Dot(this.transform.forward, targetDir) < 0f)
            {
                this.transform.Find(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(113888)).gameObject.SetActive(false);

                // Clearing the parent lets the path-following code set the world position without
                // the parent moving it.
                this.transform.parent = null;

                this.gameObject.Show(true);

                this.isActive = true;

                if (ImplosionTurret.instance && ImplosionTurret.instance != this)
                {
                    ImplosionTurret.instance.Die(string.Empty);
                }

                ImplosionTurret.instance = this;
            }
            return;
        }

        rootLocalPos = MySceneManager.RacePath.PositionFromDistance(aircraft.Distance + 150f);

        // 4,000,000 is 2000 squared, so a gap of more than 2000 units snaps the turret into place;
        // smaller gaps close at 100 units per second.
        if ((rootLocalPos - this.transform.position).sqrMagnitude > 4000000f)
        {
            this.transform.position = rootLocalPos;
        }
        else
        {
            this.transform.position = Vector3.MoveTowards(this.transform.position, rootLocalPos, 100f * Time.smoothDeltaTime);
        }

        if (Time.time - this.lastImplodeTime < 5f)
        {
            return;
        }

        if (aircraft.IsAIPlayer())
        {
            return;
        }

        if (aircraft.IsAttackableBy(this, true, true))
        {
            // The timer is only reset when a shot is fired, so an unattackable aircraft is checked
            // again on the next frame.
            this.lastImplodeTime = Time.time;
            this.Shoot(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(44520), aircraft);
        }
    }

    public override void Respawn()
    {
        base.Respawn();

        this.transform.parent = this.rootTransform;

        this.gameObject.Hide(true);

        this.isActive = false;
    }
}
