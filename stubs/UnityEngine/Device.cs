// Stand-in for the engine's device services (on-screen keyboard, full-screen movie player): the keyboard stays open until text is given it, a movie shows nothing and returns at once.
namespace UnityEngine
{
	public enum iPhoneKeyboardType
	{
		Default,
	}

	public class iPhoneKeyboard
	{
		public static bool hideInput;

		private string mText;

		public bool active { get; private set; }
		public bool done { get; private set; }

		// Giving the keyboard its text (a test does) ends the input.
		public string text
		{
			get { return mText; }
			set
			{
				mText = value;
				done = true;
				active = false;
			}
		}

		public static iPhoneKeyboard Open( string text, iPhoneKeyboardType keyboardType )
		{
			iPhoneKeyboard kb = new iPhoneKeyboard();
			kb.mText = text;
			kb.active = true;
			kb.done = false;
			return kb;
		}
	}

	public enum FullScreenMovieControlMode
	{
		CancelOnInput,
		Hidden,
	}

	public enum FullScreenMovieScalingMode
	{
		AspectFill,
	}

	public static class Handheld
	{
		public static bool PlayFullScreenMovie( string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode )
		{
			return true;
		}
	}
}
