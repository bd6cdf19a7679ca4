/*
 * Counts a buff's time down on each Update and reports expiry by returning true.
 */
using Google.Protobuf.Collections;
using UnityEngine;

public class TimeBuffer : BaseBuffer
{

    private float curTime;

    public TimeBuffer(BufferData data) : base(data)
    {
    }

    public override bool Update(float delta)
    {
        curTime += delta;
        if (interval > 0)
        {
            if (curTime >= interval)
            {
                curTime = 0;
            }
        }
        // A duration of -1 never expires, while duration 3 with delta 1 returns true on the third
        // call.
        if (duration != -1)
        {
            duration -= delta;
            if (duration <= 0)
            {
                return true;
            }

        }
        return false;
    }

}
