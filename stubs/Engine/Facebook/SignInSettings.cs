// Stand-in for the sign-in services' user store: reads the local test users from Assets/StreamingAssets/signin.json.
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

namespace Facebook.Unity
{
	/// <summary>
	/// The settings file names, per service ("facebook", "googlePlay"), the user that signs in:
	/// <c>{ "facebook": { "id": "...", "name": "..." }, ... }</c>. A service without an entry (or no
	/// file) fails its sign-in as if the user cancelled.
	/// </summary>
	internal static class SignInSettings
	{
		public const string FileName = "signin.json";

		/// <summary>The (id, name) of the service's user, or null when none is set.</summary>
		public static KeyValuePair<string, string>? User(string service)
		{
			string path = Path.Combine(Application.streamingAssetsPath ?? string.Empty, FileName);
			if (!File.Exists(path)) return null;
			var root = MiniJSON.Json.Deserialize(File.ReadAllText(path)) as Dictionary<string, object>;
			if (root == null || !root.TryGetValue(service, out var entry) || !(entry is Dictionary<string, object> user)) return null;
			string id = user.TryGetValue("id", out var i) ? i as string : null;
			if (string.IsNullOrEmpty(id)) return null;
			string name = user.TryGetValue("name", out var n) ? n as string : null;
			return new KeyValuePair<string, string>(id, name ?? id);
		}

		/// <summary>A token made from the service and user id: the same user always gets the same token.</summary>
		public static string Token(string service, string id)
		{
			byte[] hash = SHA256.HashData(Encoding.UTF8.GetBytes(service + ":" + id));
			return service + "." + id + "." + System.Convert.ToHexString(hash, 0, 12).ToLowerInvariant();
		}
	}
}
