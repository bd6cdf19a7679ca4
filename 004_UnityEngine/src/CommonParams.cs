/// <summary>Child-object and shader-property names shared by the skill effects.</summary>
public static class CommonParams
{
    public const string WINGS = "Wings";
    public const string FIRE = "Fire";
    public const string FIRE_TRAIL = "FireTrail";
    public const string FIRE_BALL = "FireBall";
    public const string SCOUT_TNT = "ScoutTNT";
    public const string TINT_COLOR = "_TintColor";
}
