using UnityEngine;
using Google.Protobuf;
using Protocols;

/// <summary>
/// Underlying int values follow declaration order, so reordering or inserting members changes
/// stored or compared values. The code relies on this order: Idle is the zero a new aircraft
/// starts in; Alive up to Die are the live states and 0..3 the ones still in play; everything
/// after Crippled is out of the race, from Escape on finished, from GameOver on ranked, and from
/// Finish on past the finish.
/// </summary>
public enum BattleState : int
{
    Idle,
    Alive,
    Fly,
    Die,
    None,
    NotStart,
    Disable,
    PreStart,
    Crippled,
    Escape,
    Knockout,
    GameOver,
    Finish,
    NotFinish,
    EndFormation,
    Disconnected,
}

/// <summary>
/// Holds the setup data used to place one player's aircraft into a battle.
/// </summary>
public class Player_InitData
{
    public AircraftConfig config;
    public PlayerBattleInfo playerInfo;
    public Vector3 spawnPos;
    public Vector3 spawnDirection;
    public float spawnDistance;
    public BattleState state;
    public int index;
    public bool enemy;
}
