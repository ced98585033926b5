// Engine stand-in: the legacy animation component and wrap modes; the clips are missing art, so a clip played is a blank one.
namespace UnityEngine
{
	public enum WrapMode
	{
		Default,
		Once,
	}

	public class Animation : Behaviour
	{
		// A blank clip runs as long as the sprite plug-in's blank animation: 81 frames at 60 a second.
		public const float BlankClipLength = 81f / 60f;

		float mEnd = -1f;

		public bool Play( string animation )
		{
			mEnd = Time.time + BlankClipLength;
			return true;
		}

		public bool isPlaying
		{
			get { return Time.time < mEnd; }
		}
	}
}
