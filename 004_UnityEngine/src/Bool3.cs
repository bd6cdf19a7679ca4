/// <summary>One flag per axis: which of the x, y and z inputs are given.</summary>
public struct Bool3
{
    public bool x;
    public bool y;
    public bool z;

    public static Bool3 False { get { return new Bool3(); } }
    public static Bool3 True { get { return new Bool3 { x = true, y = true, z = true }; } }
}
