/// <summary>Effects of the level preview before a battle.</summary>
public static class FXPreBattle
{
    /// <summary>Burst shown when a previewed power-up is collected.</summary>
    public const string PoolPrefabPath = "Prefabs/FX/FX_Single/Item/FX_item_gain";
}
