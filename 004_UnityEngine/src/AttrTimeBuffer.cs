/*
 * Applies a timed flat and percentage bonus to one owner property through the AddBuffer and
 * RemoveBuffer hooks.
 */
using UnityEngine;
public class AttrTimeBuffer : TimeBuffer
{
    public float addPercent;
	public int addNum;
    public float totalPercent;
    public int totalNum;
    public bool destroyClear;

    public AttrTimeBuffer(BufferData data) : base(data)
    {
        addPercent = data.addPercent;
        addNum = data.addNum;
    }

    public override void AddBuffer()
    {
		// The running totals, not addNum or addPercent, are passed to the owner, and removal
		// negates those same totals.
		totalNum += addNum;
		totalPercent += addPercent;
		//给Aircraft添加属性的加成
		if (addNum != 0)
		{
			owner.AddEffectProNum(propertyName, totalNum);
		}
		//给Aircraft添加属性的加成
		if (addPercent != 0)
		{
			owner.AddEffectProPercent(propertyName, totalPercent);
		}
	}

    public override void RemoveBuffer()
    {
        //减去buff的属性的加成
		if (addNum != 0)
		{
			// Skipped when addNum is zero, matching the add side.
			owner.AddEffectProNum(propertyName, -totalNum);
		}
        if (addPercent != 0)
		{
            owner.AddEffectProPercent(propertyName, -totalPercent);
		}
    }
}
