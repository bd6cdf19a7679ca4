/*
 * Builds the combatant list for a campaign stage and appends it to the scene manager's player
 * list. Init stores the config and, only when it is non-null, runs InitToScene. InitToScene reads
 * the stage's spawn aircraft and creates one PlayerBattleInfo per player, with the camp equal to
 * the player's index and the avatar picked by that index. Slot 0 takes the local player's identity
 * and aircraft when PlayerManager has a PlayerInfo. Every other slot has its talent levels reset
 * to zero.
 */
using System.Collections.Generic;
using System.Linq;
using Protocols;
using UnityEngine;


public class Campaign : SingletonTemplate<Campaign>
{

    CampaignConfig _campaignConfig = null;

    public Campaign()
    {

    }

    /// <summary>
    /// A null config is stored and the method returns early, so no players are added to the scene.
    /// </summary>
    public void Init(CampaignConfig campaignConfig, int playerCount)
    {
        _campaignConfig = campaignConfig;
        if (_campaignConfig == null)
        {
            return;
        }
        InitToScene(playerCount);
    }

    void InitToScene(int playerCount)
    {
        //战斗阶段
        CampaignStageConfig stageConfig = ConfigManager.GetCampaignStageConfig(_campaignConfig.Stage);
        {
            //出生点
            string[] battleArray = { stageConfig.Aircraft1, stageConfig.Aircraft1, stageConfig.Aircraft2, stageConfig.Aircraft3, stageConfig.Aircraft4, stageConfig.Aircraft5, stageConfig.Aircraft6, stageConfig.Aircraft7 };

            // Keeps only the skill ids whose config has Upgradable above zero, then reassigns keys
            // to that filtered array.
            string[] keys = ConfigManager.GetSkillIds();
            List<string> list = new List<string>();
            for (int index = 0; index < keys.Length; index++)
            {
                SkillConfig skillConfig = ConfigManager.GetSkillConfig(keys[index]);
                if (skillConfig.Upgradable > 0)
                {
                    list.Add(keys[index]);
                }
            }
            keys = list.ToArray();

            string[] avatars = ConfigManager.GetAvatarIds();

            // The loop index reads both battleArray, which has eight entries, and avatars, so a
            // playerCount above either length throws IndexOutOfRangeException.
            for (int i = 0; i < playerCount; i++)
            {
                PlayerBattleInfo playerBattleInfo = new PlayerBattleInfo();
                AircraftInfo aircraftInfo = new AircraftInfo();
                playerBattleInfo.id = i;
                // Each player gets a separate camp: player 2 is in camp 2.
                playerBattleInfo.camp = i;
                //名字 头像
                if (i == 0)
                {
                    playerBattleInfo.name = VcTi7a2zy7oRaQljq3F.eRPAhG2i5xJ5qs5I44B.nArnvK5Sa0f(104610);
                }
                else
                {
                    // Opponents are named after the display name of their slot's aircraft.
                    playerBattleInfo.name = ConfigManager.GetAircraftConfig(battleArray[i]).ShowName;
                }
                playerBattleInfo.avatar = avatars[i];

                //播片
                playerBattleInfo.firework = "";

                //飞机
                aircraftInfo.aircraft_id = battleArray[i];
                aircraftInfo.color = "";
                aircraftInfo.wingman = "";
                aircraftInfo.paint = "";
                aircraftInfo.trail = "";

                PlayerInfo myPlayerInfo = Singleton<PlayerManager>.Instance.PlayerInfo;
                // Without a local PlayerInfo, slot 0 keeps the stage aircraft and takes the talent
                // reset like any other slot.
                if (i == 0 && myPlayerInfo != null)
                {
                    playerBattleInfo.id = Singleton<PlayerManager>.Instance.PlayerID;
                    playerBattleInfo.name = myPlayerInfo.name;
                    playerBattleInfo.avatar = myPlayerInfo.avatar;
                    // The spawn entry is replaced by the player's own vehicle, and the
                    // AircraftInfo built above is discarded for the one PlayerManager returns.
                    battleArray[i] = myPlayerInfo.vehicle_id;
                    aircraftInfo = Singleton<PlayerManager>.Instance.GetAircraftInfo(battleArray[i]);
                }
                else
                {
                    for (int j = 0; j < playerBattleInfo.talent_info.Count; j++)
                    {
                        playerBattleInfo.talent_info[j].level = 0;
                    }
                }
                //拷贝新属性
                playerBattleInfo.aircraft_info = aircraftInfo;


                // Stats are looked up from the final aircraft id and level, so slot 0 uses the
                // player's own aircraft level.
                AircraftParam aircraftParam = Singleton<PlayerManager>.Instance.GetAircraftParam(aircraftInfo.aircraft_id, aircraftInfo.level);
                // When the sub-mode value is 8, each player's max_hp is overridden to 500.
                if (GameInfo.subMode == (GameSubMode)8)
                {
                    aircraftParam.max_hp = 500;
                }

                playerBattleInfo.aircraft_param = aircraftParam;
                //初始化进场景

                SingletonTemplate<MySceneManager>.Inst().playerList.Add(playerBattleInfo);
            }
        }
    }

    void OnDestroy()
    {
        // Drops the stored config reference.
        _campaignConfig = null;

    }

}
