/// <summary>
/// What BufferManager hands a new buffer: its id and running index, the attribute or state it
/// changes and by how much, its timing, and the skill and units it comes from.
/// </summary>
public class BufferData
{
    public string ID;
    public int index;
    public string propertyName;
    /// <summary>Seconds between ticks.</summary>
    public float interval;
    /// <summary>Seconds the buffer lasts; zero or negative until removed.</summary>
    public float duration;
    public float addPercent;
    public int addNum;
    /// <summary>Name of the BufferState a state buffer sets.</summary>
    public string state;
    public Unit owner;
    public Unit applier;
    public string skillID;
    public int skillIndex;
}
