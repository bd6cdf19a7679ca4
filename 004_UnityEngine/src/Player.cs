using UnityEngine;
using Google.Protobuf;
using Protocols;

/// <summary>
/// Underlying int values follow declaration order, so reordering or inserting members changes
/// stored or compared values.
/// </summary>
public enum BattleState : int
{
    Flying,
    Flying_PullUp,
    Flying_Down,
    Launching,
    Loading,
    PendingInput,
    Ready,
    Skill_Consume,
    Dead,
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
