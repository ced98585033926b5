using UnityEngine;

/// <summary>
/// A music track. Tracks loop until stopped; the music module can be suspended as a whole while
/// the application is in the background, which holds every track where it is.
/// </summary>
public class BGMObject : SoundObject
{
	static bool sIsModuleReady = false;
	static bool sIsSuspend = false;

	public static void InitBGMModule()
	{
		sIsModuleReady = true;
		sIsSuspend = false;
	}

	public static void SuspendBGM()
	{
		sIsSuspend = true;
	}

	public static void ResumeBGM()
	{
		sIsSuspend = false;
	}

	public static void TermBGMModule()
	{
		sIsModuleReady = false;
	}

	public override void InitSound()
	{
		base.InitSound();
		IsPlayObject = sIsModuleReady;
	}

	protected override void Update()
	{
		if( sIsSuspend )
		{
			return;
		}
		base.Update();
		// The manager no longer holds a track marked to destroy itself, so the track removes itself.
		if( IsAutoDestroy && IsEndCheckPlaying() )
		{
			Destroy( gameObject );
		}
	}
}
