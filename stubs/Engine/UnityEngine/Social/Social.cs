// Stand-in for the engine's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms): a platform slot whose local user is signed out until a platform (e.g. GooglePlayGames.PlayGamesPlatform.Activate) replaces it.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile
	{
		string userName { get; }
		string id { get; }
		Texture2D image { get; }
	}

	public interface ILocalUser : IUserProfile
	{
		void Authenticate(Action<bool> callback);
		bool authenticated { get; }
	}

	/// <summary>What <c>Social.Active</c> holds; a sign-in stand-in implements it and sets <c>Social.Active</c>.</summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
	}

	/// <summary>The platform in place when none is activated: its user never signs in.</summary>
	public class Local : ISocialPlatform
	{
		class SignedOutUser : ILocalUser
		{
			public string userName => string.Empty;
			public string id => string.Empty;
			public Texture2D image => null;
			public bool authenticated => false;
			public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
		}
		readonly ILocalUser m_user = new SignedOutUser();
		public ILocalUser localUser => m_user;
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		static Social() { EngineHost.OnReset += () => s_active = null; }
		static ISocialPlatform s_active;
		public static ISocialPlatform Active
		{
			get { return s_active ??= new Local(); }
			set { s_active = value; }
		}
		public static ILocalUser localUser => Active.localUser;
	}
}
