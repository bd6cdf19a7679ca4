/*
 * Scripts the flight an aircraft makes after finishing a race. Begin builds a list of timed
 * waypoints: for the local player they follow the race path ahead and the camera is moved to a
 * random side view; for others they curve away from the track. Update then steers toward one
 * waypoint at a time and calls Formation once the last is reached. It briefly slows game time for
 * the local player.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngineExt;

namespace RaceFinish {

    internal class FinishFlight : MonoBehaviour {
        
        List<Waypoint> waypoints;

        int nextWaypoint;

        AircraftControl aircraft;

        float startTime;
        float lastWaypointTime;

        void Start() {
        }

        /// <summary>
        /// Every waypoint uses a fixed speed of 40, and its arrival time is measured from Time.time
        /// at this call.
        /// </summary>
        public void Begin(RacePathNew path) {
            float distance;
            Vector3 position = Vector3.zero;
            Quaternion rotation = Quaternion.identity;
            int node = 0;
            float speed;
            Vector3 offset;
            RaycastHit hit;

            aircraft = base.gameObject.GetComponent<AircraftControl>();
            distance = aircraft.Distance;
            speed = 40f;

            if (!aircraft.IsSelfPlayer()) {
                if (path.PathNodes.Count > 0) {
                    // This finds the track point at the aircraft's covered distance, pulled
                    // halfway toward the ground below. The normalized offset from there to the
                    // aircraft points away from the track and never downward, since a negative y
                    // is zeroed. If the aircraft sits exactly on that point, the offset normalizes
                    // to zero and the flight goes straight ahead.
                    path.PositionFromDistance(distance, ref position, ref rotation, ref node);
                    if (distance >= path.MaxDistance) {
                        position += path.LapOffset;
                    }
                    if (Physics.Raycast(position, Vector3.down, out hit, float.PositiveInfinity, GameLayers.SolidMask)) {
                        position = Vector3.Lerp(position, hit.point, 0.5f);
                    }
                    offset = base.transform.position - position;
                    if (offset.y < 0f) {
                        offset.Set(offset.x, 0f, offset.z);
                    }
                    offset.Normalize();
                } else {
                    offset = Vector3.up;
                }

                // These points trace a curve that moves forward and then outward. With
                // FinishAnimationSeconds taken as 2, the first point is 40 ahead and about 10.7
                // out along the offset (1 − √3/2 ≈ 0.134), reached in 1 s. The second is 80 ahead
                // and 80 out, reached in 2 s. The third is 280 ahead and 280 out, reached in 7 s.
                position = base.transform.position + base.transform.forward * speed * GlobalVar.FinishAnimationSeconds / 2f + offset * speed * GlobalVar.FinishAnimationSeconds * (1f - Mathf.Sqrt(3f) / 2f);
                waypoints.Add(new Waypoint(position, Vector3.zero, Time.time + GlobalVar.FinishAnimationSeconds / 2f, speed));

                position = base.transform.position + base.transform.forward * speed * GlobalVar.FinishAnimationSeconds + offset * speed * GlobalVar.FinishAnimationSeconds;
                waypoints.Add(new Waypoint(position, Vector3.zero, Time.time + GlobalVar.FinishAnimationSeconds, speed));

                position = base.transform.position + base.transform.forward * speed * (GlobalVar.FinishAnimationSeconds + 5f) + offset * speed * (GlobalVar.FinishAnimationSeconds + 5f);
                waypoints.Add(new Waypoint(position, Vector3.zero, Time.time + GlobalVar.FinishAnimationSeconds + 5f, speed));

                lastWaypointTime = Time.time;
                return;
            }

            if (path.PathNodes.Count > 0) {
                // The local player's two points lie on the race path, half and one full animation
                // span of travel beyond the current distance. The lap offset is always added. Each
                // point faces along the path's rotation there.
                path.PositionFromDistance(distance + speed * GlobalVar.FinishAnimationSeconds / 2f, ref position, ref rotation, ref node);
                position += path.LapOffset;
            } else {
                position = base.transform.position + base.transform.forward * speed * GlobalVar.FinishAnimationSeconds / 2f;
                rotation = base.transform.rotation;
            }
            waypoints.Add(new Waypoint(position, rotation * Vector3.forward, Time.time + GlobalVar.FinishAnimationSeconds / 2f, speed));

            if (path.PathNodes.Count > 0) {
                path.PositionFromDistance(distance + speed * GlobalVar.FinishAnimationSeconds, ref position, ref rotation, ref node);
                position += path.LapOffset;
            } else {
                position = base.transform.position + base.transform.forward * speed * GlobalVar.FinishAnimationSeconds;
                rotation = base.transform.rotation;
            }
            waypoints.Add(new Waypoint(position, rotation * Vector3.forward, Time.time + GlobalVar.FinishAnimationSeconds, speed));

            Waypoint first = waypoints[0];
            Vector3 firstPosition = first.Position;
            // The first point's height is averaged between the current height and the second
            // point's height, so the climb or drop is spread over both legs.
            firstPosition.y = (base.transform.position.y + waypoints[1].Position.y) / 2f;
            first.Position = firstPosition;
            waypoints[0] = first;

            Vector2 cameraOffset = UnityEngine.Random.insideUnitCircle;
            // A horizontal component under 0.3 is pushed out by 0.3 and renormalized, which keeps
            // the camera off to one side. For example, (0.1, 0.5) becomes (0.4, 0.5) and then
            // about (0.625, 0.781), which scales to roughly (7.5, 9.4).
            if (Mathf.Abs(cameraOffset.x) < 0.3f) {
                cameraOffset.x = cameraOffset.x + Mathf.Sign(cameraOffset.x) * 0.3f;
                cameraOffset.Normalize();
            }
            cameraOffset *= 12f;

            // The camera goes to that side offset, ahead of the aircraft by 0.3 times its speed,
            // in the aircraft's camera rotation.
            Vector3 cameraPosition = base.transform.position + aircraft.CameraRotation * new Vector3(cameraOffset.x, cameraOffset.y, aircraft.Speed * 0.3f);
            CameraControl.Instance.Animate(base.transform, Vector3.zero, null, cameraPosition, 0f, 0f);
            startTime = Time.time;
        }

        void Update() {
            if (nextWaypoint >= waypoints.Count) {
                return;
            }

            if (aircraft.IsSelfPlayer()) {
                // For the first 0.3 s of game time, the time scale eases toward 0.1 for a
                // slow-motion moment. After that it eases back to 1, by at most 4 ×
                // smoothDeltaTime per frame.
                if (Time.time - startTime < 0.3f) {
                    Time.timeScale = Mathf.MoveTowards(Time.timeScale, 0.1f, Time.smoothDeltaTime * 4f);
                } else {
                    Time.timeScale = Mathf.MoveTowards(Time.timeScale, 1f, Time.smoothDeltaTime * 4f);
                }
            }

            Waypoint waypoint = waypoints[nextWaypoint];
            // The waypoint index advances only on frames where MoveTo returns true; otherwise the
            // same waypoint is tried again next frame.
            if (!aircraft.MoveTo(waypoint.Position, 5f, waypoint.Forward, -1f, waypoint.ArriveTime, waypoint.Speed)) {
                return;
            }

            if (nextWaypoint == 0 && aircraft.IsSelfPlayer()) {
                aircraft.Roll(true, 1f);
            }

            nextWaypoint++;
            lastWaypointTime = Time.time;

            // Formation runs once, when the last waypoint is passed. After that the first check in
            // Update returns early.
            if (nextWaypoint == waypoints.Count) {
                aircraft.Formation();
            }
        }
        
        struct Waypoint {
            public Vector3 Position;
            public Vector3 Forward;
            public float ArriveTime;
            public float Speed;
            
            public Waypoint(Vector3 position, Vector3 forward, float arriveTime, float speed) {
                xiSJXlkkK25dFjATkfY.o8rgOBk2vOIbYkMxTGN.LuxwJLyzeIGKq();
                Forward = forward;
                Position = position;
                ArriveTime = arriveTime;
                Speed = speed;
            }
        }
    }
}
