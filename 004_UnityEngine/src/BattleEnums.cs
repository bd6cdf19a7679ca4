/// <summary>
/// Kind of battle (GameInfo.gameType). PVE is the local game: energy, damage and the finish are
/// worked out on this client and nothing goes to a room server; PVP is played through the battle
/// server. The other kinds are tested for but never set.
/// </summary>
public enum GameType
{
    PVE,
    PVP,
    MOBA,
    Practice,
    NetPVE,
    C,
    None,
}

/// <summary>Whether the battle is fought in teams or every aircraft for itself (GameInfo.teamType).</summary>
public enum TeamType
{
    Solo,
    Team,
}

/// <summary>Who drives a unit: the local player, an AI on this client, a remote player, an NPC or a wingman.</summary>
public enum PlaneType
{
    self,
    aiPlayer,
    net,
    npc,
    wingPlane,
}

/// <summary>
/// States a buffer puts on a unit. The values are bit flags (Unit keeps them OR-ed in one int);
/// buffer rows name them by text.
/// </summary>
[System.Flags]
public enum BufferState
{
    Invincible = 1,
    Stealth = 2,
    Imprisoned = 4,
    UnControllable = 8,
    SuperArmor = 16,
    AntiMagic = 32,
    Dash = 64,
}

/// <summary>How a tracking weapon stands against its target (Aircraft.onTracked).</summary>
public enum TrackState
{
    Locked,
    Track,
    CouldBeEluded,
    Elude,
    Intercepted,
    Miss,
    Hit,
}

/// <summary>One-off battle notices raised through Aircraft.onGeneralEvent.</summary>
public enum GeneralEventType
{
    Parry,
    NotEnoughEnergy,
    WrongDirection,
    OutOfBound,
    EnterWarning,
}

/// <summary>What happened to a skill slot (Aircraft.onSkillChanged).</summary>
public enum SkillAction
{
    Eat,
    Use,
    Lock,
    Burn,
    Lose,
}

/// <summary>Which weapon a shot or burn is for: the left or right skill slot, or the normal weapon.</summary>
public enum ShootType
{
    None,
    Normal,
    Left,
    Right,
}

/// <summary>Aiming aid of a skill (SkillConfig.SightBead); 0 is none.</summary>
public enum SightBead
{
    Track = 1,
}

/// <summary>
/// Mount point a skill spawns from (SkillConfig.SpawnPoint). Wings (2) is the point that carries
/// a weapon model, on the left or the right wing.
/// </summary>
public enum WeaponPoint
{
    Center,
    Front,
    Wings,
    Left,
    Right,
    Tail,
    Gun,
    Gun1,
    Gun2,
}

/// <summary>Auto-aim state of a target; the default, Found, is marked but not locked.</summary>
public enum NPCTargetState
{
    Found,
    Locked,
    Fired,
}

/// <summary>Kind of collision reported to the battle server (NtfCollision.collitype).</summary>
public enum CollisionDamageType
{
    collision,
    rub,
    vehicle,
}

/// <summary>
/// Shader feature of an aircraft's body; ordered by priority, so a feature never replaces a
/// higher one (Aircraft.ReplaceShaderTo).
/// </summary>
public enum CharacterShaderFeature
{
    Normal,
    CrossTravel,
    Stealth,
}

/// <summary>Glow of the aircraft's engine material.</summary>
public enum LuminousAnimationType
{
    Stop,
    Ones,
    Always,
    HightLight,
}

/// <summary>Full-screen effect channel of EffectManager.SetScreenEffect.</summary>
public enum ScreenEffectType
{
    Enhance,
    Saturation,
    Brightness,
}

/// <summary>Size of the fragments thrown off by a hit.</summary>
public enum FragmentSize
{
    Big,
    Little,
    Small,
    Mini,
}

/// <summary>Fragments a map material throws off (MapMaterialConfig.Fragment); 0 throws none.</summary>
public enum FragmentType
{
    None,
    Block,
    Piece,
}

/// <summary>Event a dynamic map object raises (BaseDynamic.MapEvent).</summary>
public enum MapEventType
{
    Hit,
    YuanQiKongQiu,
}

/// <summary>Result of Utility.LineCrossWithCrossPoint.</summary>
public enum LineCrossState
{
    Cross,
    NotCross,
}

/// <summary>Which colours of an aircraft a paint changes (AircraftConfig/PaintConfig.ColorTarget).</summary>
public enum ColorTarget
{
    Diffuse,
    Emissive,
    All,
}

/// <summary>
/// Attribute groups a skill applies, given as the Protocols.EResultMask bits they stand for (the
/// code casts them): VELOCITY is the hit itself, SPEED the buffers on the skill's owner, EFFECT
/// the buffers on the unit hit, SHIELD both.
/// </summary>
[System.Flags]
public enum EAttrMask
{
    VELOCITY = 1,
    SPEED = 16,
    EFFECT = 32,
    SHIELD = 48,
}
