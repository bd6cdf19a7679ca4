using System.Collections.Generic;
using UnityEngine;

namespace HKTool
{
    /// <summary>One finger on the screen as the player aircraft records it from the event system.</summary>
    public struct DualTouchInput
    {
        public int fingerId;
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>
    /// Two-thumb steering. Each finger is measured from where it touched down: one finger steers x
    /// and y by its drag (the guide size set up is the drag for full input); with two fingers the
    /// steering is their mean drag and the roll (z) is how far the left thumb is pushed up against
    /// the right one. Rocking the thumbs fully apart rolls once (rockCW when the left one is up),
    /// and a finger slid out past twice the guide asks once for overload. A struct, so a field of
    /// this type needs no construction.
    /// </summary>
    public struct DualTouch
    {
        public struct Result
        {
            public Vector3 bias;
            public Bool3 valid;
            public bool slideOut;
            public bool rockCW;
            public bool rockCCW;
        }

        private Vector2 m_guide;
        private Dictionary<int, Vector2> m_starts;
        private bool m_rocked;

        public void SetUp(Vector2 guide)
        {
            m_guide = guide;
        }

        public void CleanUp()
        {
            if (m_starts != null)
            {
                m_starts.Clear();
            }
            m_rocked = false;
        }

        public Result Parse(DualTouchInput[] inputs, int count)
        {
            Result result = new Result();
            if (m_starts == null)
            {
                m_starts = new Dictionary<int, Vector2>();
            }
            // The drags of the fingers still down, ordered from left to right.
            List<KeyValuePair<float, Vector2>> drags = new List<KeyValuePair<float, Vector2>>();
            for (int i = 0; i < count; i++)
            {
                DualTouchInput input = inputs[i];
                if (input.phase == TouchPhase.Ended || input.phase == TouchPhase.Canceled)
                {
                    m_starts.Remove(input.fingerId);
                    continue;
                }
                if (input.phase == TouchPhase.Began || !m_starts.ContainsKey(input.fingerId))
                {
                    m_starts[input.fingerId] = input.position;
                }
                Vector2 drag = input.position - m_starts[input.fingerId];
                if (Mathf.Abs(drag.x) > m_guide.x * 2f || Mathf.Abs(drag.y) > m_guide.y * 2f)
                {
                    result.slideOut = true;
                    m_starts[input.fingerId] = input.position;
                    drag = Vector2.zero;
                }
                drags.Add(new KeyValuePair<float, Vector2>(input.position.x, new Vector2(Mathf.Clamp(drag.x / m_guide.x, -1f, 1f), Mathf.Clamp(drag.y / m_guide.y, -1f, 1f))));
            }
            drags.Sort((a, b) => a.Key.CompareTo(b.Key));
            if (drags.Count == 0)
            {
                m_rocked = false;
                return result;
            }
            Vector2 steer = drags.Count == 1 ? drags[0].Value : (drags[0].Value + drags[1].Value) / 2f;
            result.bias = new Vector3(steer.x, steer.y, 0f);
            result.valid.x = true;
            result.valid.y = true;
            if (drags.Count >= 2)
            {
                result.bias.z = Mathf.Clamp((drags[0].Value.y - drags[1].Value.y) / 2f, -1f, 1f);
                result.valid.z = true;
                if (Mathf.Abs(result.bias.z) >= 1f && !m_rocked)
                {
                    result.rockCW = result.bias.z > 0f;
                    result.rockCCW = result.bias.z < 0f;
                }
                m_rocked = Mathf.Abs(result.bias.z) >= 1f;
            }
            return result;
        }
    }
}
