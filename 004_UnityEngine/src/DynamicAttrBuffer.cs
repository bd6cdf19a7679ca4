/*
 * Changes an aircraft's current property value once when the buff is added, instead of registering
 * a bonus with the owner.
 */
using UnityEngine;
using Configs;
public class DynamicAttrBuffer : AttrTimeBuffer
{
    public DynamicAttrBuffer(BufferData data) : base(data)
    {
    }

    public override void AddBuffer()
    {
        Aircraft target;
        float value = 0;

        // In PVP games Energy, Shield and HP are left untouched.
        if (GameInfo.gameType == GameType.PVP)
        {
            if (propertyName == Const.Energy || propertyName == Const.Shield || propertyName == Const.HP)
                return;
        }

        target = owner as Aircraft;
        // Owners that are not an Aircraft get nothing.
        if (!target)
            return;

        //获取目标原始的属性
        if (propertyName == Const.HP)
        {
            value = target.HP;
		}
		else if (propertyName == Const.AS)
		{
		}
        else if (propertyName == Const.Energy)
        {
            value = target.Energy;
        }
        else if (propertyName == Const.Shield)
        {
            value = target.Shield;
        }
        else if (propertyName == Const.MoveSpeed)
        {
            value = target.Speed;
        }
        else
        {
            // For AS and unknown names value stays 0, and none of the writes below match, so
            // nothing changes.
            Debug.LogError(Const.DynamicPropertyErr + propertyName);
        }
        

        //影响该属性
		if (addNum != 0)
		{
			value += addNum;
		}
        if (addPercent != 0)
		{
			// The flat bonus comes first, then the percentage: HP 100, addNum 20 and addPercent
			// 0.5 give (100 + 20) * 1.5 = 180.
			value *= 1 + addPercent;
		}

        if (propertyName == Const.HP)
		{
			target.HP = value;
		}
        else if (propertyName == Const.Energy)
        {
            target.Energy = value;
        }
        else if (propertyName == Const.Shield)
        {
            target.Shield = value;
        }
        else if (propertyName == Const.MoveSpeed)
        {
            target.Speed = value;
        }
    }

    public override void RemoveBuffer()
    {
        //恢复即可
        if (propertyName == Const.Shield)
        {
            // Only Shield is reset on removal, to 0, and other changed values stay as set.
            Aircraft aircraft = owner as Aircraft;
            if (aircraft)
            {
                aircraft.Shield = 0;
            }
        }
    }
}
