/*
 * Keeps the list of timed effects on one unit, builds them from buff config data or from direct
 * speed and state requests, and ticks, replaces and removes them. CreateBuffer turns a config row
 * into BufferData and looks up the config Property in a shared static table to choose the buffer
 * class. Each creation path first removes any buffer with the same ID, so a new one replaces the
 * old. A running counter stamps every created buffer, and that number is what index-based removal
 * matches. The class also holds a per-skill hit sound path that is handed out only once.
 */
#pragma warning disable 649
using System.Collections.Generic;
using UnityEngine;
using Protocols;
using Configs;

/// <summary>
/// Every buffer in buffList is destroyed before it leaves the list, whether it expires in Update or
/// is removed by one of the Remove methods.
/// </summary>
public class BufferManager
{
    //buffer的拥有者
    private Unit owner;

    //此位置的下标组合成buffer唯一上标。
    private int index;

    //buffer列表
    private List<BaseBuffer> buffList;

    //存放技能命中音效列表
    private Dictionary<int, string> skillHitSoundDic;
    /// <summary>
    /// 属性名到buffer类型的映射
    /// </summary>
    private static Dictionary<string, int> parameterStr2Int;

    /// <summary>
    /// The owner is stored once and copied into every BufferData this manager builds.
    /// </summary>
    public BufferManager(Unit owner)
    {
        this.owner = owner;
        buffList = new List<BaseBuffer>();
        skillHitSoundDic = new Dictionary<int, string>();
    }

    /// <summary>
    /// buffer每帧更新
    /// </summary>
    public void Update()
    {
        // The loop runs backwards so that RemoveAt does not shift an element past the loop before
        // it has been checked.
        for (int i = buffList.Count - 1; i >= 0; --i)
        {
            // A true result from Update means the buffer has finished, so it is destroyed and then
            // dropped.
            if (buffList[i].Update(Time.deltaTime))
            {
                buffList[i].Destroy();
                buffList.RemoveAt(i);
            }
        }
    }

    /// <summary>
    /// 创建一个buffer
    /// </summary>
    /// <param name="bufferId">bufferID</param>
    /// <param name="skillId">技能ID</param>
    /// <param name="skillLevel">技能等级</param>
    public int CreateBuffer(string bufferId, Unit applier, string skillId, int skillLevel, int skillIndex)
    {
        // The returned value is the counter stamp. It is also consumed and returned when no buffer
        // gets created (type 3 or an unknown property), and it is the number RemoveBufferByIndex
        // looks for.
        BuffConfig buffConfig = ConfigManager.GetBuffConfig(bufferId);
        BufferData bufferData = new BufferData();
        int attrTypeValue = -1;
        int value = 0, valueDelta = 0;
        BaseBuffer buff = null;
        string attrType;
        bufferData.ID = bufferId;
        bufferData.index = index++;
        bufferData.propertyName = buffConfig.Property;
        // Config times are in milliseconds and are divided by 1000 to get seconds.
        bufferData.interval = buffConfig.Interval / 1000f;
        bufferData.applier = applier;
        bufferData.skillID = skillId;
        bufferData.skillIndex = skillIndex;
        bufferData.owner = owner;
        // A positive duration grows with level and becomes seconds: Duration 3000, DurationDelta
        // 500 and level 2 give (3000 + 1000) / 1000 = 4. A zero or negative value is kept raw,
        // without conversion.
        if (buffConfig.Duration > 0)
        {
            bufferData.duration = (buffConfig.Duration + buffConfig.DurationDelta * skillLevel) / 1000f;
        }
        else
        {
            bufferData.duration = buffConfig.Duration;
        }
        // For the property that maps to type 1, the Value text is stored as the state instead of
        // being parsed as a number.
        if (buffConfig.Property == VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48026))
        {
            bufferData.state = buffConfig.Value;
        }
        else
        {
            // IndexOf returns -1 when the marker is absent.
            value = buffConfig.Value.IndexOf(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48040));
            valueDelta = buffConfig.ValueDelta.IndexOf(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48040));
            // A marker found after position 0 means a percentage value: the text before it is
            // parsed and scaled by level, then divided by 100, e.g. 10 + 5 * 2 = 20 gives 0.2.
            // A ValueDelta without the marker, such as "0", is parsed as it is.
            if (value > 0)
            {
                bufferData.addPercent = (float.Parse(buffConfig.Value.Remove(value)) + float.Parse(valueDelta >= 0 ? buffConfig.ValueDelta.Remove(valueDelta) : buffConfig.ValueDelta) * skillLevel) / 100f;
                bufferData.addNum = 0;
            }
            else
            {
                // Without the marker in Value, both texts are parsed as integers: Value "50",
                // ValueDelta "10" and level 3 give addNum 80. int.Parse throws on any other text.
                bufferData.addPercent = 0f;
                bufferData.addNum = int.Parse(buffConfig.Value) + int.Parse(buffConfig.ValueDelta) * skillLevel;
            }
        }
        attrType = buffConfig.Property;
        if (attrType != null)
        {
            // The lookup table is static and built lazily on first use, then shared by every
            // BufferManager. Properties for AttrTimeBuffer map to 0, StateTimeBuffer to 1,
            // DynamicAttrBuffer to 2, and 3 is a special case.
            if (parameterStr2Int == null)
            {
                Dictionary<string, int> dict = new Dictionary<string, int>(10);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45208), 0);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45252), 0);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45228), 0);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48026), 1);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(47812), 2);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(47804), 2);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(47772), 2);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(47788), 2);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(47826), 2);
                dict.Add(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48046), 3);
                parameterStr2Int = dict;
            }
            // An unknown property becomes -1 and reaches the default branch. A null Property also
            // reaches it, because attrTypeValue starts at -1.
            if (!parameterStr2Int.TryGetValue(attrType, out attrTypeValue))
            {
                attrTypeValue = -1;
            }
        }

        switch (attrTypeValue)
        {
            case 0:
                buff = new AttrTimeBuffer(bufferData);
                break;
            case 1:
                buff = new StateTimeBuffer(bufferData);
                break;
            case 2:
                buff = new DynamicAttrBuffer(bufferData);
                break;
            case 3:
                // Type 3 creates no buffer. It calls RemoveSkill twice on the owner when the owner
                // is an Aircraft, and does nothing for other units.
                Aircraft aircraft = owner as Aircraft;
                if (aircraft != null)
                {
                    aircraft.RemoveSkill();
                    aircraft.RemoveSkill();
                }
                break;
            default:
                // The error message is followed by the unmatched Property name.
                Debug.LogError(VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48072) + buffConfig.Property);
                break;
        }
        if (buff != null)
        {
            // Any buffer with the same ID is destroyed and removed first, so a config buffer
            // applied again replaces the old instance. Init runs only after the new buffer is in
            // the list.
            RemoveBufferById(bufferId);
            buffList.Add(buff);
            buff.Init();
        }
        return bufferData.index;
    }

    /// <summary>
    /// 创建一个加速buffer
    /// </summary>
    /// <param name="name">名称</param>
    /// <param name="percent">加速百分比</param>
    /// <param name="duration">持续时间</param>
    public void CreateSpeedUpBuffer(string name, float percent, float duration)
    {
        // The ID is a fixed prefix plus name, so a second speed-up with the same name replaces the
        // first one. The property name is the first key in the type-0 table, and it is handled by
        // AttrTimeBuffer.
        BufferData bufferData = new BufferData();
        bufferData.ID = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48176) + name;
        bufferData.skillID = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48194) + name;
        bufferData.duration = duration;
        bufferData.propertyName = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(45208);
        bufferData.addPercent = percent;
        bufferData.state = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48212);
        // The interval is set equal to the duration.
        bufferData.interval = duration;
        bufferData.owner = owner;
        bufferData.applier = null;
        // skillIndex -1 and a null applier mark a buffer that did not come from a skill.
        bufferData.skillIndex = -1;
        bufferData.index = index++;

        RemoveBufferById(bufferData.ID);
        AttrTimeBuffer buff = new AttrTimeBuffer(bufferData);
        buffList.Add(buff);
        buff.Init();
    }


    /// <summary>
    /// 创建一个StateBuffer
    /// </summary>
    public void CreateStateBuffer(BufferState state, float duration)
    {
        BufferData bufferData = new BufferData();
        // The ID is built from the state name, so only one buffer per BufferState is kept through
        // this path. Here the new buffer is constructed before the old one is removed.
        bufferData.ID = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48224) + state.ToString();
        bufferData.skillID = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48240) + state.ToString();
        bufferData.duration = duration;
        bufferData.propertyName = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48026);
        bufferData.state = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(48212);
        // The interval is 0, and the state is passed to the constructor instead of being read from
        // config.
        bufferData.interval = 0;
        bufferData.owner = owner;
        bufferData.applier = null;
        bufferData.skillIndex = -1;
        bufferData.index = index++;

        StateTimeBuffer buff = new StateTimeBuffer(bufferData, state);
        RemoveBufferById(bufferData.ID);
        buffList.Add(buff);
        buff.Init();
    }

    /// <summary>
    /// 删除StateBuffer
    /// </summary>
    public void RemoveStateBuffer(BufferState state)
    {
        StateTimeBuffer buff;
        // Removes only the first StateTimeBuffer with a matching state, and destroys it first,
        // like the other removal paths.
        for (int i = 0; i < buffList.Count; i++)
        {
            buff = buffList[i] as StateTimeBuffer;
            if (buff != null)
            {
                if (buff.bufferState == state)
                {
                    buff.Destroy();
                    buffList.RemoveAt(i);
                    break;
                }
            }
        }
    }
    /// <summary>
    /// 删除指定buffer
    /// </summary>
    /// <param name="id">buffer ID</param>
    public void RemoveBufferById(string id)
    {
        // Only the first buffer with a matching ID is removed. Nothing happens when none matches.
        int index = IndexOfArray(id);
        if (index == -1)
        {
            return;
        }
        buffList[index].Destroy();
        buffList.RemoveAt(index);
    }
    /// <summary>
    /// 删除buffer通过buffer下标
    /// </summary>
    /// <param name="index"></param>
    public void RemoveBufferByIndex(int index)
    {
        for (int i = 0; i < buffList.Count; i++)
        {
            if (buffList[i].buffIndex == index)
            {
                buffList[i].Destroy();
                buffList.RemoveAt(i);
                // Stepping i back re-checks the element that shifted into slot i, so every buffer
                // with that index is removed, not just the first.
                i--;
            }
        }
    }

    /// <summary>
    /// 删除所有buffer
    /// </summary>
    public void RemoveAllBuffer()
    {
        // Destroy must not add to or remove from buffList here, because changing a List during
        // foreach makes the enumerator throw.
        foreach (BaseBuffer item in buffList)
        {
            item.Destroy();
        }
        buffList.Clear();
    }

    /// <summary>
    /// 通过buffer的ID，查询是否已经存在指定的buffer
    /// </summary>
    /// <param name="id">buufer</param>
    /// <returns></returns>
    private int IndexOfArray(string id)
    {
        int count;
        int i;
        // This is a linear scan comparing buffId. It returns the first position found, or -1.
        for (count = buffList.Count, i = 0; i < count; i++)
        {
            if (buffList[i].buffId == id)
            {
                return i;
            }
        }
        return -1;
    }
    /// <summary>
    /// 添加技能命中音效路径
    /// </summary>
    /// <param name="skillID"></param>
    /// <param name="soundPath"></param>
    public void AddSkillHitSoundPath(int skillID, string soundPath)
    {
        // The first path registered for a skill wins, and later calls for the same ID are ignored.
        if (skillHitSoundDic.ContainsKey(skillID))
        {
            return;
        }
        skillHitSoundDic.Add(skillID, soundPath);
    }
    /// <summary>
    /// 获取某个技能命中音效路径
    /// </summary>
    /// <param name="skillID"></param>
    /// <returns></returns>
    public string GetSkillHitSoundPath(int skillID)
    {
        string name;
        // The entry is removed when it is read, so each registered path is returned once. An
        // unknown or already-read skill gives null.
        if (skillHitSoundDic.TryGetValue(skillID, out name))
            skillHitSoundDic.Remove(skillID);
        return name;
    }
}
