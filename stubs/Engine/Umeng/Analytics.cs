// Stand-in for the Umeng analytics SDK (Umeng.Analytics, Umeng.GA): writes each event to the log.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Umeng
{
	public class Analytics
	{
		/// <summary>
		/// Each call here only writes a "[Umeng] " log line, unlike the real Umeng SDK, which
		/// reports these events to its analytics service.
		/// </summary>
		protected static void Write(string text) => Debug.Log("[Umeng] " + text);

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId) => Write("Start appKey=" + appKey + " channel=" + channelId);
		public static void SetLogEnabled(bool value) => Write("SetLogEnabled " + value);
		public static void SetLogEncryptEnabled(bool value) => Write("SetLogEncryptEnabled " + value);

		public static void Event(string eventId, Dictionary<string, string> attributes, int value)
			=> Write("Event " + eventId + " value=" + value
				+ (attributes == null ? "" : " " + string.Join(",", attributes.Select(kv => kv.Key + "=" + kv.Value))));
	}

	public class GA : Analytics
	{
		public enum PaySource { GooglePlay }

		public enum BonusSource { 系统奖励, 战利品, 通关奖励, 每日任务, 每周奖励, 赛季奖励 }

		public static void StartLevel(string level) => Write("StartLevel " + level);
		public static void FinishLevel(string level) => Write("FinishLevel " + level);
		public static void FailLevel(string level) => Write("FailLevel " + level);
		public static void Pay(double cash, PaySource source, double coin) => Write("Pay cash=" + cash + " source=" + source + " coin=" + coin);
		public static void Buy(string item, int amount, double price) => Write("Buy " + item + " x" + amount + " price=" + price);
		public static void Bonus(double coin, BonusSource source) => Write("Bonus coin=" + coin + " source=" + source);
		public static void Bonus(string item, int amount, double price, BonusSource source) => Write("Bonus " + item + " x" + amount + " price=" + price + " source=" + source);
		public static void ProfileSignIn(string userId) => Write("ProfileSignIn " + userId);
		public static void ProfileSignOff() => Write("ProfileSignOff");
		public static void SetUserLevel(int level) => Write("SetUserLevel " + level);
	}
}
