// Stand-in for the Google Play Games plugin's GooglePlayGames.PlayGamesPlatform: Social's platform whose user is the one Assets/StreamingAssets/signin.json names.
using System;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class PlayGamesLocalUser : ILocalUser
		{
			public string userName { get; set; } = string.Empty;
			public string id { get; set; } = string.Empty;
			public Texture2D image => null;
			public bool authenticated { get; set; }

			/// <summary>Signs in the settings file's "googlePlay" user at once; without one it fails.</summary>
			public void Authenticate(Action<bool> callback)
			{
				var user = SignInSettings.User("googlePlay");
				authenticated = user != null;
				id = user?.Key ?? string.Empty;
				userName = user?.Value ?? string.Empty;
				callback?.Invoke(authenticated);
			}
		}

		static PlayGamesPlatform s_Instance;

		readonly PlayGamesLocalUser m_LocalUser = new PlayGamesLocalUser();

		public ILocalUser localUser => m_LocalUser;

		/// <summary>Makes this platform Social.Active.</summary>
		public static PlayGamesPlatform Activate()
		{
			if (s_Instance == null) s_Instance = new PlayGamesPlatform();
			Social.Active = s_Instance;
			return s_Instance;
		}

		public void SignOut()
		{
			m_LocalUser.authenticated = false;
			m_LocalUser.id = string.Empty;
			m_LocalUser.userName = string.Empty;
		}
	}
}
