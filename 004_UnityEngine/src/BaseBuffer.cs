/*
 * Holds the fields every buff copies from BufferData and runs its life. Init may start a looping
 * hit sound, then calls the subclass AddBuffer hook. Destroy stops that sound and calls
 * RemoveBuffer. Subclasses decide expiry in Update.
 */
using Google.Protobuf.Collections;
using UnityEngine;
using Configs;
public abstract class BaseBuffer
{
    protected Unit owner;
    public string buffId;
    public int buffIndex;
    public string skillID;
    protected string propertyName;
    protected float interval;
    protected float duration;
    protected int skillIndex;
    public Unit applier;
    public float createTime;
    private int hitSoundId = 0;

    protected BaseBuffer(BufferData data)
    {
        owner = data.owner;
        buffId = data.ID;
        buffIndex = data.index;
        skillID = data.skillID;
        propertyName = data.propertyName;
        interval = data.interval;
        duration = data.duration;
        skillIndex = data.skillIndex;
        applier = data.applier;
    }

    // Init前请先初始化owner属性，
    public void Init ()
    {
        string hitSoundPath = null;
        // A zero duration skips the sound lookup, so no sound is played.
        if(duration != 0)
        {
            hitSoundPath = owner.bufferManager.GetSkillHitSoundPath(skillIndex);
        }

      //  播放受击音效 loop
		if (hitSoundPath != null)
		{
            hitSoundId = owner.PlaySound(hitSoundPath, true);
		}

        //  添加属性buff
        AddBuffer();
    }

    public void Destroy()
    {
        // hitSoundId stays 0 when no sound was started, so a stop is only sent for a loop that was
        // started.
        if (hitSoundId > 0)
        {
            owner.StopSound(this.hitSoundId, 0f);
        }

        RemoveBuffer();
    }

    public abstract bool Update(float delta);

    public virtual void AddBuffer()
    { }

    public virtual void RemoveBuffer()
    { }
}
