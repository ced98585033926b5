// Engine stand-in: UnityEngine.Debug, log lines written through Engine.Log (standard output by default).
namespace UnityEngine
{
	public static class Debug
	{
		public static void Log( object message )
		{
			Engine.Log( message == null ? "Null" : message.ToString() );
		}

		public static void LogWarning( object message )
		{
			Engine.Log( "Warning: " + message );
		}

		public static void LogError( object message )
		{
			Engine.Log( "Error: " + message );
		}
	}
}
