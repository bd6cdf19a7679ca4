public partial class GlobalVar
{
    /// <summary>
    /// Skill IDs (SkillConfig rows) that the aircraft code fires or tests by name.
    /// </summary>
    public const string SkillBaseAttack = "SkillBaseAttack";
    public const string SkillMissile = "SkillMissile";
    public const string SkillTwoShoots = "SkillTwoShoots";
    public const string SkillSpeedUp = "SkillSpeedUp";
    public const string SkillAccelerate = "SkillAccelerate";
    public const string SkillThunder = "SkillThunder";
    public const string SkillStealth = "SkillStealth";
    public const string SkillSkyEye = "SkillSkyEye";
    public const string SkillJamming = "SkillJamming";
    public const string SkillFreeze = "SkillFreeze";
    public const string SkillFire = "SkillFire";
    public const string SkillBomb = "SkillBomb";
    public const string SkillEnergyRecharge = "SkillEnergyRecharge";
    public const string SkillClayEffect = "SkillClayEffect";

    /// <summary>
    /// Markup of the help texts that SetCommonPanel lays out. An image entry reads
    /// <c>&lt;img src=NAME width=W&gt;</c> (the width is optional and may come first); a link entry
    /// reads <c>&lt;a href="URL"&gt;TEXT&lt;/a&gt;</c>; any other entry is plain text.
    /// </summary>
    public static class ItemDataType
    {
        public const string Image = "<img";
        /// <summary>
        /// Four characters: the name starts right after it.
        /// </summary>
        public const string ImageName = "src=";
        /// <summary>
        /// Six characters: the width starts right after it.
        /// </summary>
        public const string ImageWidth = "width=";
        public const string ImageCompleted = ">";
        /// <summary>
        /// Removed from the name: the space before a width that follows it.
        /// </summary>
        public const string ImageEnd = " ";
        public const string ArrowBoldFont = "<a";
        /// <summary>
        /// One character: the link text starts right after its first occurrence.
        /// </summary>
        public const string boldFontStart = ">";
        public const string boldFont = "</a>";
    }
}
