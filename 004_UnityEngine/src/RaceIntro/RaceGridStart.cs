/*
 * Flies one aircraft through a scripted race-start intro. PlaceOnGrid places the aircraft in a
 * two-column grid behind the race spawn point, queues four timed waypoints and subscribes to the
 * battle countdown. Update then steers the aircraft toward the current waypoint each frame and
 * triggers camera effects once lift-off is reached. OnCountDown moves the player's camera.
 * PlaceOnGrid sets the aircraft, spawn point and waypoint data that the other methods read, so it
 * must run before them.
 */
using UnityEngine;

namespace RaceIntro
{
    class RaceGridStart : UnityEngine.MonoBehaviour
    {
        /// <summary>
        /// One leg of the intro path: the target point, the heading to face there, the game time to
        /// arrive by and the speed passed to MoveTo.
        /// </summary>
        struct Waypoint
        {
            public UnityEngine.Vector3 Position;
            public UnityEngine.Vector3 Direction;
            public float ArriveTime;
            public float Speed;

            public Waypoint(UnityEngine.Vector3 position, UnityEngine.Vector3 direction, float arriveTime, float speed) : this()
            {
                Speed = speed;
                Direction = direction;
                Position = position;
                ArriveTime = arriveTime;
            }
        }

        System.Collections.Generic.List<Waypoint> waypoints;
        int waypointIndex;
        AircraftControl aircraft;
        UnityEngine.Coroutine cameraCoroutine;
        UnityEngine.Transform spawnPoint;

        public void PlaceOnGrid(UnityEngine.Vector3 position, UnityEngine.Vector3 forward)
        {
            aircraft = gameObject.GetComponent<AircraftControl>();
            spawnPoint = MySceneManager.RacePath.SpawnPoint;

            var lineStart = spawnPoint.position - spawnPoint.forward * 140;
            var lineEnd = spawnPoint.position - spawnPoint.forward * 220;
            var line = lineEnd - lineStart;
            var length = line.magnitude;
            // Even indexes give -1 (left column) and odd indexes give +1 (right column); Index / 2
            // is the row.
            var side = aircraft.Index % 2 * 2 - 1;
            // The line is 80 units long, so each row sits 15 further back and 5 higher. For Index
            // 3 (row 1, side +1) the aircraft is 95 behind lineStart, 13 to the right and 5 up.
            var gridPosition = lineStart - spawnPoint.forward * length * (1 + aircraft.Index / 2 * 15 / length) + spawnPoint.right * side * 13 + spawnPoint.up * aircraft.Index / 2 * 5;
            transform.position = gridPosition;

            var now = Time.time;
            var liftOffPosition = lineStart - spawnPoint.forward * 10 + spawnPoint.right * side * 5 + spawnPoint.up * -2;
            var approachPosition = position - forward * 50;
            // Arrives countdown-seconds before the start time, plus half a second per row.
            // StartWaitTime is scaled by 1/1000 to match Time.time.
            var approachTime = Time.time + GlobalVar.Const.StartWaitTime / 1000 - GlobalVar.StartCountDownSeconds + aircraft.Index / 2 * 0.5f;
            var startTime = Time.time + GlobalVar.Const.StartWaitTime / 1000;

            var toLine = new Waypoint(gridPosition, (lineStart - gridPosition).normalized, now, 50);
            // Lift-off is staggered 0.6 seconds per row after an initial 0.5.
            var liftOff = new Waypoint(liftOffPosition, (approachPosition - liftOffPosition).normalized, now + 0.5f + aircraft.Index / 2 * 0.6f, 100);
            var approach = new Waypoint(approachPosition, Vector3.zero, approachTime, 15);
            var start = new Waypoint(position, forward, startTime, 12.5f);

            waypoints.Add(toLine);
            waypoints.Add(liftOff);
            waypoints.Add(approach);
            waypoints.Add(start);

            aircraft.SyncRotation();
            aircraft.Speed = 25f;
            if (aircraft.Index == 0)
            {
                // Only index 0 sets the opening camera shot, so it is set once per race.
                CameraControl.Instance.Animate(null, lineEnd, null, lineStart, 0, 0);
            }
            // Removed in OnDestroy so the event does not keep calling into a destroyed component.
            Singleton<BattleRoom>.Instance.onCountDown.AddListener(OnCountDown);
        }

        private void Update()
        {
            if (waypointIndex >= waypoints.Count)
            {
                return;
            }
            for (int i = 0; i < waypoints.Count - 1; i++)
            {
                // Editor-only debug view of the remaining path.
                Debug.DrawLine(waypoints[i].Position, waypoints[i + 1].Position);
            }
            var target = waypoints[waypointIndex];
            // Stays on this waypoint until MoveTo returns true.
            if (!aircraft.MoveTo(target.Position, 5, target.Direction, -1, target.ArriveTime, target.Speed))
            {
                return;
            }
            waypointIndex++;
            // Index 2 means the lift-off waypoint has just been reached; the effects below fire
            // once per aircraft.
            if (waypointIndex != 2)
            {
                return;
            }
            if (aircraft.Index % 2 == 0 && GameInfo.subMode != Protocols.GameSubMode.KnockOutMode && !GameInfo.StrafeMode)
            {
                CameraControl.Instance.Shake(0.01f);
            }
            // The last aircraft in the room moves the camera back along the spawn axis, presumably
            // after the others have lifted off.
            if (aircraft.Index == Singleton<BattleRoom>.Instance.m_aircrafts.Count - 1)
            {
                CameraControl.Instance.Animate(null, spawnPoint.TransformPoint(new Vector3(0, 0, -100)), null, spawnPoint.TransformPoint(new Vector3(0, 0, -30)), 0, 0);
                CameraControl.Instance.Animate(null, spawnPoint.TransformPoint(new Vector3(0, 0, -100)), null, spawnPoint.TransformPoint(new Vector3(0, 0, -10)), 0, 3);
            }
        }

        private void OnCountDown(BattleState state, int seconds)
        {
            // Only the local player's aircraft drives the camera.
            if (!aircraft.IsSelfPlayer())
            {
                return;
            }
            if (seconds == 0)
            {
                CameraControl.Instance.Follow(transform);
            }
            else
            {
                switch (seconds)
                {
                    case 2:
                        // Sets the camera beside and ahead of the aircraft, by half the final
                        // waypoint's speed (12.5 × 0.5 = 6.25 units).
                        CameraControl.Instance.Animate(transform, UnityEngine.Vector3.zero, null, transform.position + spawnPoint.forward * waypoints[waypoints.Count - 1].Speed * 0.5f + spawnPoint.right * 7 + spawnPoint.up * 2, 0, 0);
                        break;
                    case 1:
                        CameraControl.Instance.Animate(transform, new UnityEngine.Vector3(0, 0, 100), transform, new UnityEngine.Vector3(0, 0, -5), 0, 0);
                        CameraControl.Instance.Animate(transform, new UnityEngine.Vector3(0, 2.5f, 100), transform, new UnityEngine.Vector3(0, 2.5f, -7), 0, 0.8f);
                        break;
                    default:
                        break;
                }
            }
        }

        private void OnDestroy()
        {
            Singleton<BattleRoom>.Instance.onCountDown.RemoveListener(OnCountDown);
        }

        System.Collections.IEnumerator MoveCameraRoutine()
        {
            Vector3 acc;

            while (true)
            {
                var current = CameraControl.Instance.transform.position;
                // Moves toward 100 units behind waypoint 2 at 10 units per second. That waypoint's
                // Direction is zero, so the target is the approach point itself.
                acc = Vector3.MoveTowards(current, waypoints[2].Position - waypoints[2].Direction * 100, 10 * Time.smoothDeltaTime);
                CameraControl.Instance.transform.position = acc;
                yield return new WaitForEndOfFrame();
            }
        }
    }
}
