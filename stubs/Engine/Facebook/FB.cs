// Stand-in for the Facebook SDK's Facebook.Unity (FB, AccessToken, results): signs in the user that Assets/StreamingAssets/signin.json names.
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();
	public delegate void HideUnityDelegate(bool isUnityShown);
	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public interface IResult
	{
		string RawResult { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	class LoginResult : ILoginResult
	{
		public string RawResult { get; set; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string UserId { get; }
		public string TokenString { get; }

		internal AccessToken(string userId, string tokenString) { UserId = userId; TokenString = tokenString; }
	}

	public static class FB
	{
		/// <summary>The Graph service's stand-in answers web requests to its host.</summary>
		static FB() { UnityEngine.Networking.UnityWebRequest.Hosts[Graph.Host] = Graph.Answer; }

		public static bool IsInitialized { get; private set; }
		public static bool IsLoggedIn => AccessToken.CurrentAccessToken != null;

		/// <summary>Initializes at once and calls back.</summary>
		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			onInitComplete?.Invoke();
		}

		public static void ActivateApp() { Debug.Log("FB.ActivateApp"); }

		/// <summary>Signs in the settings file's Facebook user at once; without one the login is cancelled.</summary>
		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			var user = SignInSettings.User("facebook");
			string raw;
			if (user == null)
			{
				AccessToken.CurrentAccessToken = null;
				raw = "{\"cancelled\":true}";
			}
			else
			{
				string token = SignInSettings.Token("facebook", user.Value.Key);
				AccessToken.CurrentAccessToken = new AccessToken(user.Value.Key, token);
				raw = "{\"user_id\":\"" + user.Value.Key + "\",\"access_token\":\"" + token + "\",\"granted_permissions\":\""
					+ string.Join(",", permissions ?? new string[0]) + "\"}";
			}
			callback?.Invoke(new LoginResult { RawResult = raw });
		}

		public static void LogOut() { AccessToken.CurrentAccessToken = null; }
	}
}
