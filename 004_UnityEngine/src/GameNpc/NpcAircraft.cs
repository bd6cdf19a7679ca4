/*
 * Runs an NPC aircraft. Init halves its health and works out two speed caps, and Spawn picks one
 * by direction, resets health and index, shows the object and starts a half-second distance check.
 * The aircraft despawns when it dies or falls too far from Self, which deactivates the object
 * rather than destroying it.
 */
using Protocols;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngineExt;

namespace GameNpc
{
    class NpcAircraft : AircraftControl
    {
        private int forwardMaxSpeed;
        private int oncomingMaxSpeed;

        public override void Init(Player_InitData initData)
        {
            base.Init(initData);

            // This runs after base.Init, so it scales the base value; a MaxHP of 300 becomes 150.
            MaxHP = (int)(MaxHP * 0.5f);
            HP = MaxHP;

            // Both caps are computed once here, because Spawn overwrites BasicMaxSpeed with one of
            // them; a speed of 100 gives 60 forward and 130 oncoming.
            forwardMaxSpeed = (int)(BasicMaxSpeed * 0.6);
            oncomingMaxSpeed = (int)(BasicMaxSpeed * 1.3);
        }

        public void Spawn(int index, bool forward)
        {
            if (forward)
            {
                BasicMaxSpeed = forwardMaxSpeed;
            }
            else
            {
                BasicMaxSpeed = oncomingMaxSpeed;
            }

            HP = MaxHP;

            Index = index;

            gameObject.Show(true);

            GetComponent<BoxCollider>().enabled = true;

            StartCoroutine(CheckDistance(forward));

            // This is paired with the RemoveListener in Despawn, so a respawned object keeps a
            // single listener.
            onKilled.AddListener(OnNpcKilled);
        }

        protected override void Update()
        {
            base.Update();

            if (State == BattleState.Die)
            {
                Despawn();
            }
        }

        private IEnumerator CheckDistance(bool forward)
        {
            while (true)
            {
                var n = (transform.position - Self.transform.position).sqrMagnitude;
                // Comparing squared distances avoids a square root. Beyond 700 units an oncoming
                // NPC despawns at once, while a forward one waits until it is behind Self, shown
                // by a negative dot product with Self's forward.
                const int maxSqrDistance = 700 * 700;

                if (n > maxSqrDistance)
                {
                    if (forward)
                    {
                        var d = Vector3.Dot(Self.transform.forward, transform.position - Self.transform.position);
                        if (d < 0)
                        {
                            Despawn();
                        }
                    }
                    else
                    {
                        Despawn();
                    }
                }

                // The loop never exits on its own and stops only when Despawn deactivates the
                // object.
                yield return new WaitForSeconds(0.5f);
            }
        }

        private void Despawn()
        {
            onKilled.RemoveListener(OnNpcKilled);

            if (Singleton<NpcManager>.Instance.ExistInScene.Contains(gameObject))
            {
                Singleton<NpcManager>.Instance.ExistInScene.Remove(gameObject);
            }

            var followPath = gameObject.GetComponent<FollowPath>();

            if (followPath)
            {
                Destroy(followPath);
            }

            gameObject.SetActive(false);
        }

        private void OnNpcKilled(Aircraft victim, Unit killer, string killerName, DeathType deathType)
        {
            if (killer == Self)
            {
                SingletonTemplate<PVEGameModeManager>.Instance.OnTurretorNPCKilled();
            }
        }
    }
}
