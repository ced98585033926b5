// Engine stand-in: the legacy animation component and wrap modes; it holds no clips, so nothing plays.
namespace UnityEngine
{
	public enum WrapMode
	{
		Default,
		Once,
	}

	public class Animation : Behaviour
	{
		// A clip of that name is needed to play; this stand-in holds none.
		public bool Play( string animation )
		{
			return false;
		}

		public bool isPlaying
		{
			get { return false; }
		}
	}
}
