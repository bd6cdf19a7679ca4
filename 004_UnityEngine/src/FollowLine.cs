/*
 * Steers an aircraft straight at a fixed point for a set time, then hands it back to path
 * following. SetLine pauses FollowPath and stores the point and end time, Update calls MoveTo
 * every frame, and once time runs out it resumes FollowPath from the race path's next node and
 * removes itself.
 */
using UnityEngine;

public class FollowLine : MonoBehaviour
{
    private Vector3 m_targetPos;

    private float m_endTime;

    private AircraftControl m_control;

    private Vector3 m_directionControl;

    // Use this for initialization
    void Start()
    {
        m_control = GetComponent<AircraftControl>();
    }

    // Update is called once per frame
    void Update()
    {
        m_control.MoveTo(m_targetPos, 2.5f, Vector3.zero, -1, -1, -1);

        if (m_endTime <= Time.time)
        {
            GetComponent<FollowPath>().enabled = true;

            GetComponent<FollowPath>().Init(GetComponent<Aircraft>().RacePath.PathNodes, GetComponent<Aircraft>().RacePath.NextNode, null, false);

            Destroy(this);
        }
    }

    public void SetLine(Vector3 targetposition, float duration)
    {
        GetComponent<FollowPath>().enabled = false;

        m_targetPos = targetposition;

        // Absolute deadline; e.g. duration 3 at Time.time 10 ends at 13. If SetLine never runs,
        // the end time stays 0 and the first Update hands control straight back.
        m_endTime = Time.time + duration;

        m_directionControl = m_targetPos - transform.position;
    }
}
