namespace Configs
{
    /// <summary>
    /// Property names a dynamic-attribute buffer row can name (BufferData.propertyName), and the
    /// text logged for any other. Their texts are not in the code base; each constant's name stands
    /// for its text. In namespace Configs, so GlobalVar.Const stays reachable as Const through
    /// `using static GlobalVar;`.
    /// </summary>
    public static class Const
    {
        public const string HP = "HP";
        public const string AS = "AS";
        public const string Energy = "Energy";
        public const string Shield = "Shield";
        public const string MoveSpeed = "MoveSpeed";
        public const string DynamicPropertyErr = "DynamicPropertyErr";
    }
}
