/*
 * Places a racer on its race path short of a start point, then flies it there before the countdown
 * ends. PlaceAtDistance must run first, because it sets the refControl, endPoint and targetDir
 * that Update reads each frame. For the local player it also frames the camera, then switches it
 * to follow.
 */
using UnityEngine;
using UnityEngineExt;

namespace RaceIntro
{
    class RaceStartApproach : MonoBehaviour
    {
        private AircraftControl refControl;

        private Coroutine animCor;

        private Vector3 endPoint;
        private Vector3 targetDir;

        private void Start()
        {
        }

        public void PlaceAtDistance(float distance)
        {
            refControl = gameObject.GetComponent<AircraftControl>();
            var myRacePath = refControl.RacePath;

            var rot = Quaternion.identity;
            int page = 0;
            myRacePath.PositionFromDistance(distance, ref endPoint, ref rot, ref page);

            targetDir = rot * Vector3.forward;

            var approachDistance = 100f;

            if (distance < approachDistance)
            {
                // The racer is too near the path start to step back along the path, so it is
                // placed 100 units straight back from the start point along its rotation; a
                // distance of 40 puts it 100 units behind the 40 mark.
                transform.position = endPoint + rot * Vector3.back * approachDistance;
                transform.rotation = rot;
            }
            else
            {
                var pos = Vector3.zero;
                // Otherwise the racer starts on the path itself 100 units earlier, reusing page
                // from the first lookup.
                myRacePath.PositionFromDistance(distance - approachDistance, ref pos, ref rot, ref page);

                transform.position = pos;
                transform.rotation = rot;
            }

            refControl.SyncRotation();
            refControl.Speed = 25;

            if (refControl.IsSelfPlayer())
            {
                CameraControl.Instance.Animate(transform, Vector3.zero, null, (endPoint + transform.position) / 2 + transform.right * 20, -0.5f, 0);
            }
        }

        private void Update()
        {
            if (refControl.MoveTo(endPoint,
                5,
                targetDir,
                -1,
                Time.time + GlobalVar.StartCountDownSeconds,
                50f
                ))
            {
                if (refControl.IsSelfPlayer())
                {
                    CameraControl.Instance.Follow(transform);
                }
            }
        }
    }
}
