/*
 * Puts the owner into one BufferState for the buff's life, adds extra feedback for some states,
 * and takes that state off on removal.
 */
using UnityEngine;
using DG.Tweening;
using Configs;
public class StateTimeBuffer : TimeBuffer
{
    public BufferState bufferState;

    /// <summary>
    /// The state comes from the config value, a BufferState name or number.
    /// </summary>
    public StateTimeBuffer(BufferData data) : this(data, (BufferState)System.Enum.Parse(typeof(BufferState), data.state))
    {
    }

    public StateTimeBuffer(BufferData data, BufferState state) : base(data)
    {
        bufferState = state;
    }

    public override void AddBuffer()
    {
         owner.SetState(bufferState);

        if(bufferState ==BufferState.UnControllable)
        {
			if (owner.IsSelfPlayer())
			{
				// Only when the owner is the self player.
				Singleton<EffectManager>.Instance.SetScreenEffect(ScreenEffectType.Enhance, 0.5f, 0.3f);
			}
		}
		else if (bufferState == BufferState.Invincible)
        {
            owner.GetComponent<Aircraft>().AddHighLight((a)=>
            {
                Color color = new Color(1, 0.5f, 0.2f);
                // PingPong over 0.125 divided by 0.125 swings from 0 to 1, so brightness runs from
                // 0.2 to 1.0 and back every 0.25 units of a.
                return color * (Mathf.PingPong(a, 0.125f) / 0.125f * 0.8f + 0.2f);
            }, duration);
		}
    }

    public override void RemoveBuffer()
    {
        owner.RemoveState(bufferState);
    }
}
