/*
 * Runs the same dead-reckoning scheme as a debug shadow of the aircraft. Instead of moving the
 * transform, it keeps a separate simulatedPosition and simulatedRotation, which OnDrawGizmos draws
 * as a cyan sphere. Ack_Move seeds the shadow from the first packet, then steers its velocity
 * toward each extrapolated server position, and Update advances it each frame in flight. Packets
 * that pass the snap and stale checks log the delay, both speeds, and the shadow's distance and
 * forward offset from the real transform.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine;

public class DummyTest : MonoBehaviour
{
    private Vector3 serverPosition;
    private Quaternion serverRotation;
    private Vector3 serverVelocity;
    private bool hasReceivedMove;
    private float lastMoveTime;
    private float maxExtrapolationTime = 0.5f;
    private float staleTimeout = 1f;
    private bool isStale;
    private float latency;
    private bool reservedFlag;
    private bool needsSnap;
    private Vector3 velocity;
    private float speed;
    private Vector3 positionCorrection;
    private float maxDelay;
    private int sampleCount;
    private float firstMoveTime;
    private float averageDelay;
    private float correctionTime = 0.2f;
    private float rttVariance;
    private int rtt;
    private Vector3 simulatedPosition;
    private Quaternion simulatedRotation;
    private List<Vector3> positionSamples;
    private List<Vector3> velocitySamples;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        // Nothing is simulated before the first packet, because hasReceivedMove stays false until
        // Ack_Move runs.
        if (GetComponent<Aircraft>().State==BattleState.Fly)
        {
            if (hasReceivedMove)
            {
                Simulate();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Simulate()
    {
        // After a second with no packet, the shadow freezes. needsSnap then makes the next packet
        // place it directly at the server pose.
        if (Time.time-lastMoveTime>1f)
        {
            needsSnap=true;
            return;
        }
        simulatedPosition+=velocity*Time.smoothDeltaTime;
        // At 60 fps the factor is about 0.05, so roughly 5% of the remaining angle is closed each
        // frame.
        simulatedRotation=Quaternion.Slerp(simulatedRotation,serverRotation,Time.smoothDeltaTime*3f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void OnDrawGizmos()
    {
        Gizmos.color=Color.cyan;
        Gizmos.DrawSphere(simulatedPosition,1f);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Ack_Move(Protocols.NtfPlayerMove xData)
    {
        // Seeds the shadow's pose from the first packet so that it starts at the server position.
        if (!hasReceivedMove)
        {
            firstMoveTime = Time.time;
            simulatedPosition = Utility.PostionToVector3(xData.x, xData.y, xData.z);
            serverRotation.Set(xData.qx / 100f, xData.qy / 100f, xData.qz / 100f, xData.qw / 100f);
            simulatedRotation = serverRotation;
            serverVelocity.Set((float)xData.vx, (float)xData.vy, (float)xData.vz);
            positionCorrection = Vector3.zero;
            needsSnap = false;
        }
        hasReceivedMove = true;
        lastMoveTime = Time.time;
        serverPosition = Utility.PostionToVector3(xData.x, xData.y, xData.z);
        serverRotation.Set(xData.qx / 100f, xData.qy / 100f, xData.qz / 100f, xData.qw / 100f);
        serverVelocity.Set((float)xData.vx, (float)xData.vy, (float)xData.vz);
        // A snap skips extrapolation and smoothing and starts with zero correction.
        if (needsSnap)
        {
            simulatedPosition = serverPosition;
            simulatedRotation = serverRotation;
            velocity = serverVelocity;
            speed = Vector3.Dot(velocity, serverRotation * Vector3.forward);
            positionCorrection = Vector3.zero;
            needsSnap = false;
            return;
        }
        // Converts milliseconds to seconds after subtracting 16. An age above one second marks the
        // shadow stale without changing it.
        float delay = (Singleton<PlayerManager>.Instance.ServerTime - xData.cstime - 16L) / 1000f;
        if (delay < 0f || delay > maxExtrapolationTime)
        {
            if (delay > staleTimeout)
            {
                isStale = true;
                return;
            }
            delay = Mathf.Clamp(delay, 0f, maxExtrapolationTime);
        }
        // Unlike needsSnap, this only resets the pose; extrapolation and correction still run
        // afterward.
        if (isStale)
        {
            isStale = false;
            simulatedPosition = serverPosition;
            simulatedRotation = serverRotation;
            positionCorrection = Vector3.zero;
        }
        Vector3 vector = serverPosition + serverVelocity * delay;
        positionCorrection = Vector3.Lerp(positionCorrection, vector - simulatedPosition, 0.3f);
        // Dividing by correctionTime turns the smoothed error into a catch-up speed, so a 1 m
        // correction adds 5 m/s.
        velocity = serverVelocity + positionCorrection / correctionTime;
        speed = Vector3.Dot(velocity, serverRotation * Vector3.forward);
        UnityEngine.Debug.LogFormat("diff:{0} mag1:{1} mag2:{2} pos_offset:{3} dot_offset:{4}  deg:{5}", delay, serverVelocity.magnitude, velocity.magnitude, Vector3.Distance(simulatedPosition, base.transform.position), Vector3.Dot(simulatedPosition - base.transform.position, base.transform.forward), Vector3.Angle(base.transform.forward, velocity.normalized));
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Relive(Vector3 position,Vector3 direction)
    {
        positionCorrection=Vector3.zero;
        // A respawn restarts the shadow at a third of PlayerAircraft.MaxSpeed along the given
        // direction, with no correction left over.
        speed=GetComponent<PlayerAircraft>().MaxSpeed/3f;
        velocity=speed*direction;
        simulatedRotation=Quaternion.LookRotation(direction,Vector3.up);
        simulatedPosition=position;
    }
}
