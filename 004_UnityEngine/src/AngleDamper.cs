using UnityEngine;

/// <summary>
/// An angle that follows a target without jumps: it turns the short way round at up to the
/// maximum speed, speeds up and slows down at most by the acceleration, and stops on the target.
/// A struct, so a field of this type needs no construction.
/// </summary>
public struct AngleDamper
{
    /// <summary>Current angle in degrees.</summary>
    public float Value;
    /// <summary>Current turning speed in degrees per second; writing it gives the angle a push.</summary>
    public float Speed;

    private float m_maxSpeed;
    private float m_acceleration;

    public void Init(float maxSpeed, float acceleration)
    {
        m_maxSpeed = maxSpeed;
        m_acceleration = acceleration;
    }

    /// <summary>
    /// One frame toward target; factor scales both limits. Returns true once Value is on the target.
    /// </summary>
    public bool MoveTowards(float target, float factor)
    {
        float delta = Mathf.DeltaAngle(Value, target);
        float maxSpeed = m_maxSpeed * factor;
        float acceleration = m_acceleration * factor;
        float deltaTime = Time.smoothDeltaTime;
        // The fastest speed from which the angle can still stop on the target.
        float wanted = Mathf.Sign(delta) * Mathf.Min(Mathf.Sqrt(2f * acceleration * Mathf.Abs(delta)), maxSpeed);
        Speed = Mathf.MoveTowards(Speed, wanted, acceleration * deltaTime);
        float step = Speed * deltaTime;
        if (step * delta >= 0f && Mathf.Abs(step) >= Mathf.Abs(delta))
        {
            Value += delta;
            Speed = 0f;
            return true;
        }
        Value += step;
        return false;
    }
}
