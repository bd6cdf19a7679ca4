/*
 * Builds typed row objects, one table per row class, from the raw elements that NFCElementManager
 * stores under that class's own name. Every public getter goes through GetTable, which builds the
 * table the first time its type is asked for and keeps it in the static m_tables dictionary until
 * Clear empties it. Get looks one ID up in that table, and First takes the ID that was listed
 * first. Each row is created with its parameterless constructor and then filled field by field
 * through reflection in Fill.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using NFCoreEx;

/// <summary>
/// Typed rows over the config tables that NFCElementManager holds. Each row class is read on first
/// use into one cache (rows by ID, IDs in file order); ConfigDataManager.LoadAll drops the caches
/// after the tables were loaded again. Fields are filled by name: strings as written (empty when the
/// row has no such attribute), long and double parsed invariantly (0 when absent).
/// </summary>
public static class ConfigManager
{
	/// <summary>
	/// Prefix of LevelConfig IDs: "EXP_" + level.
	/// </summary>
	public const string LEVEL_PREFIX = "EXP_";
	/// <summary>
	/// Ending of a level award ID whose reward panel shows the win logo.
	/// </summary>
	public const string MODULE_NODE_SEPERATOR = "&";

	/// <summary>
	/// One cached table. m_rows maps each ID to its filled row, typed as object so that one class
	/// serves every row type. m_ids holds each distinct ID once, in the order in which its first
	/// element was met.
	/// </summary>
	class Table
	{
		public readonly Dictionary<string, object> m_rows = new Dictionary<string, object>();
		/// <summary>
		/// GetTable sets this before the table is cached or returned, so a caller never sees it
		/// null. The Ids getters hand out this array itself rather than a copy, so writing into it
		/// changes the cached order.
		/// </summary>
		public string[] m_ids;
	}

	/// <summary>
	/// Keyed by the row class. It gains one entry for each class asked for and is emptied only by
	/// Clear.
	/// </summary>
	static readonly Dictionary<Type, Table> m_tables = new Dictionary<Type, Table>();

	/// <summary>
	/// Each getter is a thin typed wrapper. The row getters return null for a null or unknown ID,
	/// and the Ids getters return IDs in file order. Some classes have only one of the two
	/// wrappers.
	/// </summary>
	public static AircraftConfig GetAircraftConfig(string id) { return Get<AircraftConfig>(id); }
	public static string[] GetAircraftIds() { return GetTable<AircraftConfig>().m_ids; }
	public static AircraftAttrConfig GetAircraftAttrConfig(string id) { return Get<AircraftAttrConfig>(id); }
	public static AvatarConfig GetAvatarConfig(string id) { return Get<AvatarConfig>(id); }
	public static string[] GetAvatarIds() { return GetTable<AvatarConfig>().m_ids; }
	public static BattleAwardConfig GetBattleAwardConfig(string id) { return Get<BattleAwardConfig>(id); }
	public static BuffConfig GetBuffConfig(string id) { return Get<BuffConfig>(id); }
	public static string[] GetBuffIds() { return GetTable<BuffConfig>().m_ids; }
	public static CampaignConfig GetCampaignConfig(string id) { return Get<CampaignConfig>(id); }
	public static string[] GetCampaignIds() { return GetTable<CampaignConfig>().m_ids; }
	public static CampaignStageConfig GetCampaignStageConfig(string id) { return Get<CampaignStageConfig>(id); }
	public static string[] GetCampaignStageIds() { return GetTable<CampaignStageConfig>().m_ids; }
	public static ChannelConfig GetChannelConfig(string id) { return Get<ChannelConfig>(id); }
	public static EmojiConfig GetEmojiConfig(string id) { return Get<EmojiConfig>(id); }
	public static string[] GetEmojiIds() { return GetTable<EmojiConfig>().m_ids; }
	public static EmojiPackConfig GetEmojiPackConfig(string id) { return Get<EmojiPackConfig>(id); }
	public static FAQConfig GetFAQConfig(string id) { return Get<FAQConfig>(id); }
	public static string[] GetFAQIds() { return GetTable<FAQConfig>().m_ids; }
	public static string[] GetGameModeIds() { return GetTable<GameModeConfig>().m_ids; }
	public static GameSubModeConfig GetGameSubModeConfig(string id) { return Get<GameSubModeConfig>(id); }
	public static string[] GetGameSubModeIds() { return GetTable<GameSubModeConfig>().m_ids; }
	public static GuideConfig GetGuideConfig(string id) { return Get<GuideConfig>(id); }
	public static string[] GetGuideIds() { return GetTable<GuideConfig>().m_ids; }
	public static GuideTaskConfig GetGuideTaskConfig(string id) { return Get<GuideTaskConfig>(id); }
	public static LanguageConfig GetLanguageConfig(string id) { return Get<LanguageConfig>(id); }
	public static string[] GetLanguageIds() { return GetTable<LanguageConfig>().m_ids; }
	public static LevelConfig GetLevelConfig(string id) { return Get<LevelConfig>(id); }
	public static string[] GetLevelIds() { return GetTable<LevelConfig>().m_ids; }
	public static MapConfig GetMapConfig(string id) { return Get<MapConfig>(id); }
	public static string[] GetMapIds() { return GetTable<MapConfig>().m_ids; }
	public static MapMaterialConfig GetMapMaterialConfig(string id) { return Get<MapMaterialConfig>(id); }
	public static string[] GetMapMaterialIds() { return GetTable<MapMaterialConfig>().m_ids; }
	public static MedalConfig GetMedalConfig(string id) { return Get<MedalConfig>(id); }
	public static string[] GetMedalIds() { return GetTable<MedalConfig>().m_ids; }
	public static NewsConfig GetNewsConfig(string id) { return Get<NewsConfig>(id); }
	public static string[] GetNewsIds() { return GetTable<NewsConfig>().m_ids; }
	public static PaintConfig GetPaintConfig(string id) { return Get<PaintConfig>(id); }
	public static string[] GetPaintIds() { return GetTable<PaintConfig>().m_ids; }
	public static PowerUpGenConfig GetPowerUpGenConfig(string id) { return Get<PowerUpGenConfig>(id); }
	public static string[] GetPowerUpGenIds() { return GetTable<PowerUpGenConfig>().m_ids; }
	public static PowerUpRandConfig GetPowerUpRandConfig(string id) { return Get<PowerUpRandConfig>(id); }
	public static string[] GetPowerUpRandIds() { return GetTable<PowerUpRandConfig>().m_ids; }
	public static QuickChatConfig GetQuickChatConfig(string id) { return Get<QuickChatConfig>(id); }
	public static string[] GetQuickChatIds() { return GetTable<QuickChatConfig>().m_ids; }
	public static RandItemConfig GetRandItemConfig(string id) { return Get<RandItemConfig>(id); }
	public static RankAwardConfig GetRankAwardConfig(string id) { return Get<RankAwardConfig>(id); }
	public static string[] GetRankAwardIds() { return GetTable<RankAwardConfig>().m_ids; }
	public static ShopConfig GetShopConfig(string id) { return Get<ShopConfig>(id); }
	public static string[] GetShopIds() { return GetTable<ShopConfig>().m_ids; }
	public static SkillConfig GetSkillConfig(string id) { return Get<SkillConfig>(id); }
	public static string[] GetSkillIds() { return GetTable<SkillConfig>().m_ids; }
	public static StringsConfig GetStringsConfig(string id) { return Get<StringsConfig>(id); }
	public static TipsConfig GetTipsConfig(string id) { return Get<TipsConfig>(id); }
	public static string[] GetTipsIds() { return GetTable<TipsConfig>().m_ids; }
	public static WingmanConfig GetWingmanConfig(string id) { return Get<WingmanConfig>(id); }
	public static string[] GetWingmanIds() { return GetTable<WingmanConfig>().m_ids; }

	/// <summary>
	/// The single row of the gameplay constants.
	/// </summary>
	public static ConstConfig GetConstConfig() { return First<ConstConfig>(); }
	/// <summary>
	/// The single row naming the sound of each event.
	/// </summary>
	public static SoundConfig GetSoundConfig() { return First<SoundConfig>(); }

	/// <summary>
	/// Forgets every cached row, so the next read comes from the tables loaded last.
	/// </summary>
	internal static void Clear()
	{
		// Row objects handed out earlier stay as they are. The next getter call for each class
		// reads NFCElementManager again and builds new objects.
		m_tables.Clear();
	}

	static T Get<T>(string id) where T : class, new()
	{
		object row;
		// The null check comes first because Dictionary.TryGetValue throws on a null key. Asking
		// for a single row still builds the whole table of T when it is not cached. The cast
		// cannot fail, since GetTable<T> stores only objects created as new T().
		return id != null && GetTable<T>().m_rows.TryGetValue(id, out row) ? (T)row : null;
	}

	static T First<T>() where T : class, new()
	{
		string[] ids = GetTable<T>().m_ids;
		// Gives null when the table has no rows. Otherwise it gives the row of the first ID met,
		// which holds the values of the last element read with that ID.
		return ids.Length > 0 ? Get<T>(ids[0]) : null;
	}

	static Table GetTable<T>() where T : new()
	{
		Table table;
		if (m_tables.TryGetValue(typeof(T), out table))
			return table;
		table = new Table();
		List<string> ids = new List<string>();
		// The lookup uses the class's simple name, so AircraftConfig rows come from the elements
		// stored under "AircraftConfig".
		foreach (NFCElement element in NFCElementManager.Instance.GetElements(typeof(T).Name))
		{
			// An ID that appears twice keeps its first position in m_ids, but its row is replaced
			// by the later element. For IDs A, B, A the order is [A, B], and A holds the second
			// A's values. Testing m_rows rather than the list keeps this check a hash lookup.
			if (!table.m_rows.ContainsKey(element.ID))
				ids.Add(element.ID);
			table.m_rows[element.ID] = Fill(new T(), element);
		}
		table.m_ids = ids.ToArray();
		// The table is cached only after every row has been filled. If Fill throws on a value that
		// does not parse, nothing is stored, and the next call tries the whole table again.
		m_tables[typeof(T)] = table;
		return table;
	}

	static object Fill(object row, NFCElement element)
	{
		// Only public instance fields are filled; properties and non-public fields keep whatever
		// the constructor gave them.
		foreach (FieldInfo field in row.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			string value = element.GetValue(field.Name);
			// Fields of any other type are never set. Long and double fields with a null or empty
			// value keep their constructor value. With the invariant culture, long.Parse reads
			// "-12" but throws on "1.5" or on a number beyond the long range, and double.Parse
			// reads "1.5" with a dot whatever the device's culture is.
			if (field.FieldType == typeof(string))
				field.SetValue(row, value ?? string.Empty);
			else if (string.IsNullOrEmpty(value))
				continue;
			else if (field.FieldType == typeof(long))
				field.SetValue(row, long.Parse(value, CultureInfo.InvariantCulture));
			else if (field.FieldType == typeof(double))
				field.SetValue(row, double.Parse(value, CultureInfo.InvariantCulture));
		}
		// Returns the same instance it was given, so GetTable can store the result directly.
		return row;
	}
}
