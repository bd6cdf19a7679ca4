/*
 * Static wrappers that forward game events to the Umeng analytics SDK. Init starts the SDK with an
 * app key and a channel. Buy and GetAward look each id up in ShopConfig to get the tracked item
 * name and price, and skip ids with no config. Login records a profile sign-in and then calls
 * PVPCount. PVPCount keeps a daily PvP counter in PlayerPrefData: each game over adds one, and
 * once a later day is seen the total is reported and reset.
 */
using Google.Protobuf;
using Google.Protobuf.Collections;
using Protocols;
using System;
using System.Collections.Generic;
using UnityEngine;
using Umeng;

/// <summary>
/// 统计数据
/// </summary>
public class GameAnalytics
{
	#region 游戏通用函数
	/// <summary>
	/// 注:
	/// 游戏和App需要在“友盟+”后台申请创建帐号和应用ID。
	/// 这样收集到的数据才能通过帐号查看。
	/// </summary>
	/// <param name="channel">你的渠道ID，“友盟+”SDK支持自定义逻辑渠道，这里的ID只是个例子</param>
	public static void Init(string channel)
	{
		Analytics.StartWithAppKeyAndChannelId("YOUR_UMENG_APP_KEY", channel);
		// Turns on SDK logging, with log encryption off.
		Analytics.SetLogEnabled (true);
		Analytics.SetLogEncryptEnabled (false);
	}

	/// <summary>
	/// 充值。对现实货币进行充值以后，财务系统就会统计真实发生的收入，收入金额等于充值，如果发生退款，需要进行负充值操作
	/// </summary>
	/// <param name="crash">消耗的虚拟货币数量（例如用人民币买了游戏币，这里就等于用了多少数量的人民币）</param>
	/// <param name="count">虚拟货币的使用数量</param>
	public static void Pay(int crash, double count)
	{
		// Every payment is reported with GooglePlay as its source, whatever the caller's store.
		GA.PaySource paySource = GA.PaySource.GooglePlay;
		GA.Pay(crash, paySource, count);
	}

	/// <summary>
	///购买虚拟货币或者道具，按照<itemName>*<itemNumber>数量买的
	/// </summary>
	/// <param name="id">道具ID</param>
	/// <param name="count">购买数量，如果是使用宝石购买道具，数量一定为1</param>
	/// <param name="cost">消耗金币/钻石，具体看购买使用的货币是什么。当使用金币购买的时候，参数cost的单位为金币，当使用钻石的时候单位一律换算成宝石计算</param>
	public static void Buy(string id, int count, int cost,ItemPackage itemPackage = ItemPackage.ShopMaterial)
	{
		ShopConfig shopConfig = ConfigManager.GetShopConfig(id);
		string str = string.Empty;
		if (shopConfig == null)
		{
			return;
		}
		// MissionMaterial ids get "MISSION_SUFFIX" appended and ShopMaterial ids get ".抵用券"; any
		// other package is reported under the bare ItemID.
		if(itemPackage == ItemPackage.MissionMaterial)
		{
			str = "MISSION_SUFFIX";
		}
		else if(itemPackage == ItemPackage.ShopMaterial)
		{
			str = ".抵用券";
		}
		Umeng.GA.Buy(shopConfig.ItemID +str, count, cost);
	}

	/// <summary>
	/// 购买虚拟货币或者道具，按照<itemName>*<itemNumber>数量买的
	/// </summary>
	/// <param name="id">道具ID</param>
	/// <param name="count">购买数量，如果是使用宝石购买道具，数量一定为1</param>
	/// <param name="cost">消耗金币/钻石，具体看购买使用的货币是什么。当使用金币购买的时候，参数cost的单位为金币，当使用钻石的时候单位一律换算成宝石计算</param>
	public static void Buy(string id, int count, int cost)
	{
		ShopConfig shopConfig = ConfigManager.GetShopConfig(id);
		if(shopConfig != null)
		{
			// NewbieGift items are reported with "mall" replaced by "dyq" in their ItemID, for
			// example "mall_01" becomes "dyq_01".
			if(shopConfig.Type == (long)ItemPackage.NewbieGift)
			{
				Umeng.GA.Buy(shopConfig.ItemID.Replace("mall","dyq"), count, cost);
			}else{
				Umeng.GA.Buy(shopConfig.ItemID, count, cost);
			}
		}
	}

	/// <summary>
	/// 登录
	/// </summary>
	/// <param name="id">登录ID</param>
	public static void Login(long id)
	{
		GA.ProfileSignIn(id.ToString());
		GA.ProfileSignOff();

		// Called without an argument, this does not count a match; it only checks for a day change
		// and reports the previous total.
		PVPCount();
	}

	/// <summary>
	/// 角色等级
	/// </summary>
	/// <param name="Level">玩家等级</param>
	public static void SetUserLevel(int Level)
	{
		GA.SetUserLevel(Level);
	}

	/// <summary>
	/// 获得奖励
	/// </summary>
	public static void GetAward(RepeatedField<AwardItem> awardItemList)
	{
		// Avatar rewards are reported as bonuses priced 0 and skip the shop lookup.
		List<string> avatarList = new List<string>(ConfigManager.GetAvatarIds());
		for (int i = 0; i < awardItemList.Count; i++)
		{
			if(avatarList.Contains(awardItemList[i].item_id))
			{
				GameAnalytics.Bonus(awardItemList[i].item_id, 1, 0, GA.BonusSource.战利品);
				continue;
			}
			if(string.IsNullOrEmpty(awardItemList[i].item_id))
			{
				continue;
			}
			ShopConfig shopConfig = ConfigManager.GetShopConfig(awardItemList[i].item_id);
			if (shopConfig != null)
			{
				double price = 0;
				// Mission materials are priced from the first GetMoney field of TrialPrice and
				// named with the ".抵用券" suffix; double.Parse throws if that field is not numeric.
				if (shopConfig.Type == (long)ItemPackage.MissionMaterial)
				{
					price = double.Parse(Utility.GetMoney(shopConfig.TrialPrice)[0]);
					GameAnalytics.Bonus(shopConfig.ItemID + ".抵用券", 1, price, GA.BonusSource.战利品);
				}
				else if(shopConfig.Type == (long)ItemPackage.NewbieGift)
				{
				    // Price is the first of the two GetMoney fields that is not "0", so {"0","50"}
				    // gives 50; if both are "0" the price stays 0.
				    string[] str = Utility.GetMoney(shopConfig.Price);
					if (str[0] != "0")
					{
					    price = double.Parse(str[0]);
					}else if(str[1] != "0"){
					    price = double.Parse(str[1]); 
					}
					GameAnalytics.Bonus(shopConfig.ItemID.Replace("mall","dyq"), 1, price, GA.BonusSource.战利品);
				
				}else
					{
					string[] str = Utility.GetMoney(shopConfig.Price);
					if (str[0] != "0")
					{
					    price = double.Parse(str[0]);
					}else if(str[1] != "0"){
					    price = double.Parse(str[1]); 
					}
					GameAnalytics.Bonus(shopConfig.ItemID, 1, price, GA.BonusSource.战利品);
				}
			}
		}
	}

	/// <summary>
	/// //赠送的活动活得奖励（后台送玩家、活动的奖励）
	/// 公告中提到的B币兑换橙虚拟币活动、或者上传金币活动等官方赠送玩家金币、宝石、虚拟币等道具的统计（住：这种活动非常频繁的话需要自定义事件）
	/// </summary>
	/// <param name="itemID">道具ID</param>
	/// <param name="count">购买数量，如果是使用宝石购买道具，数量一定为1</param>
	/// <param name="price">计价单位 (根据游戏设定的汇率将系统赠送的道具折算为人民币，单位是分，最小值为1)</param>
	public static void Bonus(string itemID, int count, double price, GA.BonusSource source)
	{
		GA.Bonus(itemID, count, price, source);
	}

	/// <summary>
	/// 战利品充值（玩家通过某种手段购得）
	/// </summary>
	/// <param name="coin">价值虚拟币</param>
	/// <param name="source">Source.</param>
	public static void Bonus(int coin, GA.BonusSource source)
	{
		GA.Bonus(coin, source);
	}

	/// <summary>
	/// 开始关卡 
	/// </summary>
	/// <param name="campaign">具体项目，如活动，关卡</param>
	public static void StartLevel(string campaign)
	{
		GA.StartLevel(campaign);
	}

	/// <summary>
	/// 完成关卡
	/// </summary>
	/// <param name="campaign">具体项目，如活动，关卡</param>
	/// <param name="isFinish">是否过关</param>
	public static void FinishLevel(string campaign, bool isFinish)
	{
		// A true flag records the level as completed and a false one as failed.
		if (isFinish)
		{
			GA.FinishLevel(campaign);
		}
		else
		{
			GA.FailLevel(campaign);
		}
	}

	/// <summary>
	/// 玩家对战数
	/// </summary>
	public static void PVPCount(bool isGameOver = false)
	{
		// At game over only today's counter goes up; the date check waits for the next
		// non-game-over call.
		if (isGameOver)
		{
			PlayerPrefData.PVPCountToday += 1;
			return;
		}

		// On the first run the current date becomes the counting day.
		if (PlayerPrefData.PVPCountDay == string.Empty)
		{
			DateTime firstDay = DateTime.Today;
			PlayerPrefData.PVPCountDay = firstDay.ToString();
		}

		// The stored date is written with ToString and read back with Parse, both in the current
		// culture; ts.Days counts whole days since that date.
		TimeSpan ts = DateTime.Today - DateTime.Parse(PlayerPrefData.PVPCountDay); //获得两个时间的时间间隔                       

		// After at least one day, the stored count goes out as the value of EventPvPTimes and the
		// counter restarts from today. A gap of several days still sends a single total.
		if (ts.Days > 0)
		{
			Analytics.Event("EventPvPTimes", null, PlayerPrefData.PVPCountToday);
			PlayerPrefData.PVPCountToday = 0;
			DateTime today = DateTime.Today;
			PlayerPrefData.PVPCountDay = today.ToString();
		}
	}

	#endregion 游戏通用函数
}
