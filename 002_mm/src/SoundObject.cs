using UnityEngine;

/// <summary>
/// One playing sound: its info, its volume and fade, pause and stop. The played volume is
/// BaseVolume times the fade level; times are in seconds of game time.
/// </summary>
public class SoundObject : MonoBehaviour
{
	float mFadeLevel = 0;		// 0 silent, 1 full
	float mFadeSpeed = 0;		// change of mFadeLevel a second
	float mPlayTime = 0;
	bool mIsPause = false;
	bool mIsEnd = false;

	public SoundParam.SoundInfo SoundInfo { get; set; }
	public float BaseVolume { get; set; }
	public bool IsSetStop { get; private set; }
	public bool IsAutoDestroy { get; set; }
	public bool IsPlayObject { get; protected set; }

	public virtual void InitSound()
	{
		mFadeLevel = 0;
		mFadeSpeed = 0;
		mPlayTime = 0;
		mIsPause = false;
		mIsEnd = false;
		IsSetStop = false;
		IsPlayObject = true;
		ApplyVolume();
	}

	public void FadeIn(float inFadeTime)
	{
		if( inFadeTime <= 0 )
		{
			mFadeLevel = 1;
			mFadeSpeed = 0;
		}
		else
		{
			mFadeSpeed = (1 - mFadeLevel) / inFadeTime;
		}
		ApplyVolume();
	}

	public void FadeOut(float inFadeTime)
	{
		IsSetStop = true;
		if( inFadeTime <= 0 || mFadeLevel <= 0 )
		{
			mFadeLevel = 0;
			mFadeSpeed = 0;
			EndSound();
		}
		else
		{
			mFadeSpeed = -mFadeLevel / inFadeTime;
		}
		ApplyVolume();
	}

	public void Stop()
	{
		FadeOut(0);
	}

	public void SetVolume(float inVolume)
	{
		BaseVolume = inVolume;
		ApplyVolume();
	}

	public void Pause(bool inIsPause)
	{
		if( mIsPause == inIsPause || mIsEnd )
		{
			return;
		}
		mIsPause = inIsPause;
		if( audio != null )
		{
			if( inIsPause )
			{
				audio.Pause();
			}
			else
			{
				audio.Play();
			}
		}
	}

	/// <summary>
	/// Seconds played since the start, pauses not counted.
	/// </summary>
	public float PlayTime()
	{
		return mPlayTime;
	}

	public virtual bool IsEndCheckPlaying()
	{
		return mIsEnd;
	}

	protected float CurrentVolume
	{
		get { return BaseVolume * mFadeLevel; }
	}

	/// <summary>
	/// Whether the sound has played to its end; a looping sound never does.
	/// </summary>
	protected virtual bool IsReachEnd()
	{
		return false;
	}

	protected virtual void EndSound()
	{
		mIsEnd = true;
		IsPlayObject = false;
		if( audio != null )
		{
			audio.Stop();
		}
	}

	protected virtual void Update()
	{
		if( mIsEnd || mIsPause )
		{
			return;
		}
		mPlayTime += Time.deltaTime;
		if( mFadeSpeed != 0 )
		{
			mFadeLevel = Mathf.Clamp01( mFadeLevel + mFadeSpeed * Time.deltaTime );
			if( mFadeLevel <= 0 || mFadeLevel >= 1 )
			{
				mFadeSpeed = 0;
			}
			ApplyVolume();
		}
		if( (IsSetStop && mFadeLevel <= 0) || IsReachEnd() )
		{
			EndSound();
		}
	}

	void ApplyVolume()
	{
		if( audio != null )
		{
			audio.volume = CurrentVolume;
		}
	}
}
