// Stand-in for the engine's social platform (sign-in, leaderboards, achievements): the user stays signed out and no UI opens.
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		private static ILocalUser sLocalUser = new LocalUser();

		public static ILocalUser localUser
		{
			get { return sLocalUser; }
		}

		// Nothing reaches a server: the report fails.
		public static void ReportProgress( string achievementID, double progress, Action<bool> callback )
		{
			if( callback != null ) {
				callback( false );
			}
		}

		public static void ShowLeaderboardUI()
		{
		}

		public static void ShowAchievementsUI()
		{
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		void Authenticate( Action<bool> callback );
	}

	public class LocalUser : ILocalUser
	{
		// Sign-in never succeeds.
		public void Authenticate( Action<bool> callback )
		{
			if( callback != null ) {
				callback( false );
			}
		}
	}
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform
	{
		public static void ShowDefaultAchievementCompletionBanner( bool value )
		{
		}
	}
}
