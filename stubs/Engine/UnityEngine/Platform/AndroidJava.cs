// Stand-in for the engine's Java bridge (AndroidJavaObject, AndroidJavaClass): no Java runs; a string call whose argument is a key of Assets/StreamingAssets/android-meta.txt (key=value lines, the app's meta-data and the device's display metrics) answers that value, and so does a field read by that name; object calls answer new stand-in objects, the rest answer defaults.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		/// <summary>The file under Application.streamingAssetsPath that holds the app's meta-data.</summary>
		public const string MetaDataFile = "android-meta.txt";

		public AndroidJavaObject(string className, params object[] args) { }

		public void Call(string methodName, params object[] args) { }
		public T Call<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
		public T CallStatic<T>(string methodName, params object[] args) => Answer<T>(methodName, args);
		public T Get<T>(string fieldName) => Answer<T>(fieldName, null);
		public T GetStatic<T>(string fieldName) => Answer<T>(fieldName, null);
		public void Dispose() { }

		static T Answer<T>(string member, object[] args)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(member);
			if (typeof(T) == typeof(string) && args != null)
				foreach (object a in args)
					if (a is string key && ReadMetaData().TryGetValue(key, out string value)) return (T)(object)value;
			if (args == null && ReadMetaData().TryGetValue(member, out string field))
				return (T)Convert.ChangeType(field, typeof(T), System.Globalization.CultureInfo.InvariantCulture);
			return default;
		}

		static Dictionary<string, string> ReadMetaData()
		{
			var map = new Dictionary<string, string>();
			string path = Path.Combine(Application.streamingAssetsPath ?? "", MetaDataFile);
			if (!File.Exists(path)) return map;
			foreach (string raw in File.ReadAllLines(path))
			{
				string line = raw.Trim();
				int eq = line.IndexOf('=');
				if (line.Length == 0 || line.StartsWith("#") || eq <= 0) continue;
				map[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
			return map;
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
