using System.Reflection;

/// <summary>
/// Localised texts from the StringsConfig table. The current language is a LanguageConfig ID; its
/// SystemLanguage list names the StringsConfig column to read (the first entry that is a column).
/// A key without a row, or with an empty text in that column, comes back as the key itself.
/// </summary>
public static class StringManager
{
	/// <summary>
	/// Text keys of the shop item states.
	/// </summary>
	public const string SOLD_OUT = "SOLD_OUT";
	public const string BUY = "BUY";
	public const string REMAINING_TIME = "REMAINING_TIME";
	/// <summary>
	/// Child names inside a shop item.
	/// </summary>
	public const string SELL_BTN = "SellBtn";
	public const string BUY_BTN = "BuyBtn";
	public const string DISCOUNT_INFORMATION = "DiscountInformation";
	public const string DURATION_INFORMATION = "DurationInformation";
	public const string AVATAR = "Avatar";
	public const string WINGMANAVATAR = "WingmanAvatar";
	public const string ITEMNAME = "ItemName";
	public const string LABLE = "Lable";
	public const string CURRENCY_IMG = "CurrencyImg";

	public static string Language { get; set; }

	public static string GetString(string key)
	{
		StringsConfig row = ConfigManager.GetStringsConfig(key);
		LanguageConfig language = ConfigManager.GetLanguageConfig(Language);
		if (row == null || language == null)
		{
			return key;
		}
		foreach (string name in language.SystemLanguage.Split(','))
		{
			FieldInfo column = typeof(StringsConfig).GetField(name.Trim());
			if (column != null && column.FieldType == typeof(string))
			{
				string text = (string)column.GetValue(row);
				return string.IsNullOrEmpty(text) ? key : text;
			}
		}
		return key;
	}

	/// <summary>
	/// Numeric keys are the digits of the ID.
	/// </summary>
	public static string GetString(int id)
	{
		return GetString(id.ToString());
	}
}
