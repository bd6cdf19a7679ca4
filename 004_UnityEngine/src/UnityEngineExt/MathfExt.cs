using UnityEngine;

namespace UnityEngineExt
{
    public static class MathfExt
    {
        /// <summary>
        /// Brings the angle into [min, min + 360) by whole turns, then clamps it to [min, max]; for a
        /// full-turn range this only wraps, e.g. (370, 0, 360) gives 10 and (270, -180, 180) gives -90.
        /// </summary>
        public static float ClampAngle(float angle, float min, float max)
        {
            angle = min + Mathf.Repeat(angle - min, 360f);
            return Mathf.Clamp(angle, min, max);
        }

        /// <summary>Distance from the point to the line through a and b (the triangle's height on that side).</summary>
        public static float GetTriangleHeight(Vector3 point, Vector3 a, Vector3 b)
        {
            Vector3 side = b - a;
            return Vector3.Cross(side, point - a).magnitude / side.magnitude;
        }
    }
}
