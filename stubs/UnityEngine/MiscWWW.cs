// Engine stand-in: the engine's web request; this stand-in has no network, so every request ends at once with an error.
using System.Net;

namespace UnityEngine
{
	public class WWW
	{
		string mUrl;

		public WWW( string url )
		{
			mUrl = url;
		}

		public bool isDone { get { return true; } }

		public string error { get { return "Could not connect to " + mUrl + ": no network"; } }

		public string text { get { return ""; } }

		// Form encoding in UTF-8: a space becomes '+', other reserved characters %XX.
		public static string EscapeURL( string s )
		{
			return WebUtility.UrlEncode( s );
		}
	}
}
