// Stand-in for the Play Games sign-in plug-in: the platform object; its client never signs in.
using GooglePlayGames.BasicApi;

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		private static PlayGamesPlatform sInstance;

		private IPlayGamesClient mClient;

		private PlayGamesPlatform( IPlayGamesClient client )
		{
			mClient = client;
		}

		public static PlayGamesPlatform Activate()
		{
			if( sInstance == null ) {
				sInstance = new PlayGamesPlatform( PlayGamesClientFactory.GetPlatformPlayGamesClient() );
			}
			return sInstance;
		}
	}
}
