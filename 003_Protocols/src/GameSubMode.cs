using Google.Protobuf.Reflection;
namespace Protocols
{
    /// <summary>
    /// Values are wire numbers shared by client and server. 9 is unused and EndlessMode is held at
    /// 10 by its own note, so a new mode takes a fresh number above 11. An unset sub-mode reads as
    /// IndividualMode.
    /// </summary>
    public enum GameSubMode {
      /// <summary>
      /// 单人
      /// </summary>
      [OriginalName("IndividualMode")] IndividualMode = 0,
      /// <summary>
      /// 队伍
      /// </summary>
      [OriginalName("TeamMode")] TeamMode = 1,
      /// <summary>
      /// 竞技场
      /// </summary>
      [OriginalName("ArenaMode")] ArenaMode = 2,
      /// <summary>
      /// 限号
      /// </summary>
      [OriginalName("SpeedUpMode")] SpeedUpMode = 3,
      /// <summary>
      /// 淘汰
      /// </summary>
      [OriginalName("KnockOutMode")] KnockOutMode = 4,
      /// <summary>
      /// 抢旗
      /// </summary>
      [OriginalName("PioneerMode")] PioneerMode = 5,
      /// <summary>
      /// 冲击
      /// </summary>
      [OriginalName("ImpactMode")] ImpactMode = 6,
      /// <summary>
      /// 突袭
      /// </summary>
      [OriginalName("AssaultMode")] AssaultMode = 7,
      /// <summary>
      /// 导引
      /// </summary>
      [OriginalName("GuidanceMode")] GuidanceMode = 8,
      /// <summary>
      /// 保持通用这个10
      /// </summary>
      [OriginalName("EndlessMode")] EndlessMode = 10,
      [OriginalName("BossMode")] BossMode = 11,
      /// <summary>
      /// Client-side modes the battle code tests for (turning cost, keeper escapes, AI reactions,
      /// armour drops, name labels, emojis, keeper EMP radius, timed shield).
      /// </summary>
      [OriginalName("AllShoot")] AllShoot = 12,
      [OriginalName("KeepAircraft")] KeepAircraft = 13,
      [OriginalName("DeathMatch")] DeathMatch = 14,
      [OriginalName("Expert")] Expert = 15,
      [OriginalName("Machine_Duel")] Machine_Duel = 16,
      [OriginalName("Random")] Random = 17,
      [OriginalName("BaseGameId")] BaseGameId = 18,
      [OriginalName("TIMEATTACK")] TIMEATTACK = 19,
      /// <summary>
      /// 练习 (practice map set) and 公平 (AI racers may only slow down): client-side modes with no
      /// counterpart above.
      /// </summary>
      [OriginalName("Practice")] Practice = 30,
      [OriginalName("Fair")] Fair = 31,
      /// <summary>
      /// Client-side modes the screens test for (battle royale skill slots, campaign score, contest,
      /// survival, plunder, timed run, challenge and theft levels); numbered clear of the others.
      /// </summary>
      [OriginalName("BattleRoyale")] BattleRoyale = 40,
      [OriginalName("Campaign")] Campaign = 41,
      [OriginalName("Contest")] Contest = 42,
      [OriginalName("ShengCun")] ShengCun = 43,
      [OriginalName("JunliLveduo")] JunliLveduo = 44,
      [OriginalName("Skuxu150M")] Skuxu150M = 45,
      [OriginalName("Challenge")] Challenge = 46,
      [OriginalName("CAMPAIGN_THEFT")] CAMPAIGN_THEFT = 47,
      /// <summary>
      /// Client-side modes the aircraft tests for (totem start line-up, migration volley, power-ups
      /// ignored); numbered clear of the others.
      /// </summary>
      [OriginalName("TotemMode")] TotemMode = 50,
      [OriginalName("Migration")] Migration = 51,
      [OriginalName("Super")] Super = 52,
      /// <summary>
      /// 扫射: the PvE level that flies the race path destroying turrets and NPCs (destruction-rate
      /// stars); 突袭 (AssaultMode) keeps the player off race progress, so it is another mode.
      /// </summary>
      [OriginalName("StrafeMode")] StrafeMode = 53,
    }

}
