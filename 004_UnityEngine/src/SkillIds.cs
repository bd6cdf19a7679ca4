/// <summary>
/// Skill IDs that Aircraft tests its own skill against. Their texts are not in the code base; each
/// constant's name stands for its text.
/// </summary>
public static class GlobalConst
{
    public const string SKILL_GODSPEED = "SKILL_GODSPEED";
    public const string SKILL_SCOUT = "SKILL_SCOUT";
    public const string SKILL_WINGMAN = "skill_wingman"; // the prefix SfxManager tests wingman skills by
    public const string SKILL_HARVEST = "SKILL_HARVEST";
}

/// <summary>Skill IDs that FXBase tests; each constant's name stands for its text.</summary>
public static class SkillNameType
{
    public const string EMP = "EMP";
    public const string Track = "Track";
    public const string AntiMagic = "AntiMagic";
    public const string ShadowSword = "ShadowSword";
    public const string Thunderstorm = "Thunderstorm";
    public const string Flock = "Flock";
}

/// <summary>Skill IDs that never trigger a counter-strike or that raise the attacked event; each name stands for its text.</summary>
public static class SkillLoader
{
    public const string ResumeImprisonSkill = "ResumeImprisonSkill";
    public const string ParrySkill = "ParrySkill";
}

/// <summary>Actions a remote aircraft performs (NtfDoAction.action_id); each name stands for its text.</summary>
public static class AISpinCommand
{
    public const string fastSelfRollR = "fastSelfRollR";
    public const string fastSelfRollL = "fastSelfRollL";
    public const string fireworks = "fireworks";
}

/// <summary>Buffered attributes of an aircraft: keys of Unit.BufferedValue, the property names buffer rows give.</summary>
public static class ModAttributeType
{
    public const string MaxSpeed = "MaxSpeed";
    public const string EnergyGain = "EnergyGain";
    public const string Damage2Energy = "Damage2Energy";
}
