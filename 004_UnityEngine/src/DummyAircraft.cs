/*
 * Moves a remotely controlled aircraft between network move updates by dead reckoning. Ack_Move
 * takes each server move, extrapolates its position by the packet's age and blends the gap to the
 * current transform into control.Velocity. Update then calls Move each frame in flight to apply
 * that velocity, turn toward the received rotation and advance the race path. Before any move
 * arrives, the aircraft flies forward and speeds up. A move that is too old, or a packet that
 * arrives too late, marks it stale. It then stays still until a timely packet snaps it into place.
 */
using System.Runtime.CompilerServices;
using UnityEngine;

public class DummyAircraft : MonoBehaviour
{
    private Vector3 serverPosition;
    private Quaternion targetRotation;
    private Vector3 serverVelocity;
    private float lastMoveTime;
    // Nothing sets these three; moves come every MoveSyncInterval (0.1 s), so a move is predicted at
    // most half a second ahead, a second without one freezes the craft, and an error is paid off
    // over two intervals.
    private float maxExtrapolationTime = 0.5f;
    private float staleTimeout = 1f;
    private bool isStale;
    private Vector3 positionCorrection;
    private float correctionTime = 0.2f;
    private AircraftControl control;

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Start()
    {
        control = GetComponent<AircraftControl>();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Update()
    {
        if (control.State == BattleState.Fly)
        {
            if (!isStale)
            {
                Move();
            }
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void Move()
    {
        // lastMoveTime stays 0 until an Ack_Move records a time, so this branch covers only the
        // time before the first update. In it, speed rises by MaxAcceleration per second.
        if (lastMoveTime==0f)
        {
            transform.position+=transform.forward*control.Speed*Time.smoothDeltaTime;
            control.Speed+=Time.smoothDeltaTime*control.MaxAcceleration;
        }
        else
        {
            // Once the aircraft is stale, Update stops calling Move, so only a later Ack_Move can
            // clear the flag.
            if (Time.time-lastMoveTime>staleTimeout)
            {
                isStale=true;
                return;
            }
            transform.position+=control.Velocity*Time.smoothDeltaTime;
            transform.rotation= Quaternion.Slerp(transform.rotation,targetRotation,Time.smoothDeltaTime*3f);
        }
        control.RacePath.Progress();
        control.Distance=control.RacePath.Distance;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Ack_Move(Protocols.NtfPlayerMove xData)
    {
        if (control.IsFinished())
        {
            return;
        }
        lastMoveTime=Time.time;
        serverPosition=Utility.PostionToVector3(xData.x,xData.y,xData.z);
        targetRotation.Set(xData.qx/100f,xData.qy/100f,xData.qz/100f,xData.qw/100f);
        serverVelocity.Set(xData.vx,xData.vy,xData.vz);
        // Packet age in seconds. ServerTime 10250 and cstime 10000 give (250-16)/1000 = 0.234 s,
        // which is kept. A 700 ms gap gives 0.684, clamped to 0.5. A 1400 ms gap gives 1.384,
        // which goes stale.
        float num=(Singleton<PlayerManager>.Instance.ServerTime-xData.cstime-16)/1000f;
        if (num<0f||num>maxExtrapolationTime)
        {
            if (num>staleTimeout)
            {
                isStale=true;
                return;
            }
            num=Mathf.Clamp(num,0f,maxExtrapolationTime);
        }
        var position=serverPosition+serverVelocity*num;
        if (isStale)
        {
            isStale=false;
            transform.position=position;
            transform.rotation=targetRotation;
            positionCorrection=Vector3.zero;
        }
        // Closes 30% of the remaining error. A 2 m gap from zero correction gives 0.6 m, which
        // adds 3 m/s once divided by correctionTime.
        positionCorrection=Vector3.Lerp(positionCorrection,position-transform.position,0.3f);
        control.Velocity=serverVelocity+positionCorrection/correctionTime;
        control.Speed=Vector3.Dot(control.Velocity,targetRotation*Vector3.forward);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Relive(Vector3 position,Vector3 direction)
    {
        serverPosition=position;
        targetRotation=Quaternion.LookRotation(direction,Vector3.up);
        control.Speed=control.MaxSpeed/3f;
        control.Velocity=control.Speed*direction;
        positionCorrection=Vector3.zero;
    }
}
