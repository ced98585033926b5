// Engine stand-in: the sound device (audio clip and source); keeps values, sounds nothing.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds; a blank clip is empty.
		public float length;
	}

	// A started clip plays for its length in game time, or until stopped when it loops.
	public class AudioSource : Behaviour
	{
		bool mPlaying;
		bool mPaused;
		float mStartTime;

		public AudioClip clip;
		public float volume = 1f;
		public float pan;
		public float panLevel = 1f;
		public bool loop;

		public bool isPlaying
		{
			get
			{
				if( !mPlaying || mPaused || clip == null )
				{
					return false;
				}
				if( loop )
				{
					return true;
				}
				if( Time.time - mStartTime >= clip.length )
				{
					mPlaying = false;
				}
				return mPlaying;
			}
		}

		public void Play()
		{
			mPlaying = clip != null;
			mPaused = false;
			mStartTime = Time.time;
		}

		public void Stop()
		{
			mPlaying = false;
			mPaused = false;
		}

		public void Pause()
		{
			if( mPlaying )
			{
				mPaused = true;
			}
		}
	}
}
