// Engine stand-in: the sound device (audio clip and source); keeps values, sounds nothing.
namespace UnityEngine
{
	public class AudioClip : Object
	{
		// Seconds; a blank clip is empty.
		public float length;
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public float pan;
		public float panLevel = 1f;
		public bool loop;

		public void Play()
		{
		}

		public void Stop()
		{
		}

		public void Pause()
		{
		}
	}
}
