using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Splashes over the whole screen for the special battle's scenes: random splashes with a sound,
/// a background of splashes, and single splashes at a place; update runs all of them.
/// </summary>
public class SPEffUsefulSplashEnm
{
	private const int RAND_SPLASH_MAX = 8;
	private const int BG_SPLASH_MAX = 4;
	private const int BG_ONE_QUANTITY = 16;
	private const float BG_RANGE_TIME = 0.5f;

	private SPEffectUsefulSplash mRand;
	private SPEffectUsefulSplash mBG;
	private List<SPEffectOneSplash> mSimple = new List<SPEffectOneSplash>();
	private float mZOffset = 30.0f;

	// Random splashes of inOneQuantity drops each, a new one within inRangeFrame frames.
	public void SplashRandEntry(int inOneQuantity, int inRangeFrame, SoundManager.eSELabel inSELabel, float inZOffset)
	{
		SplashRandEntry(inOneQuantity, inRangeFrame, inSELabel, inZOffset, SPEffectOneSplash.eEffType.NEKU);
	}

	public void SplashRandEntry(int inOneQuantity, int inRangeFrame, SoundManager.eSELabel inSELabel, float inZOffset, SPEffectOneSplash.eEffType inType)
	{
		mZOffset = inZOffset;
		mRand = new SPEffectUsefulSplash(RAND_SPLASH_MAX, inRangeFrame / 60.0f, inOneQuantity, inType, inZOffset, inSELabel);
	}

	public void SplashBGEntry()
	{
		SplashBGEntry(SPEffectOneSplash.eEffType.NEKU);
	}

	public void SplashBGEntry(SPEffectOneSplash.eEffType inType)
	{
		mBG = new SPEffectUsefulSplash(BG_SPLASH_MAX, BG_RANGE_TIME, BG_ONE_QUANTITY, inType, mZOffset + 1.0f, SoundManager.eSELabel.NONE);
	}

	public void SimpleSplashEntry(Vector2 inPosition, float inZOffset, int inQuantity, SPEffectOneSplash.eEffType inType)
	{
		mSimple.Add(new SPEffectOneSplash(inQuantity, inType, inZOffset, inPosition));
	}

	public void SetZOffset(float inZOffset)
	{
		mZOffset = inZOffset;
	}

	public bool update()
	{
		if (mRand != null) {
			mRand.update();
		}
		if (mBG != null) {
			mBG.update();
		}
		for (int i = mSimple.Count - 1; i >= 0; i--) {
			if (mSimple[i].IsDestoryed) {
				mSimple.RemoveAt(i);
			}
			else {
				mSimple[i].update();
			}
		}
		return true;
	}

	public void Destroy()
	{
		if (mRand != null) {
			mRand.Destroy();
			mRand = null;
		}
		if (mBG != null) {
			mBG.Destroy();
			mBG = null;
		}
		for (int i = 0; i < mSimple.Count; i++) {
			mSimple[i].ForseDestroy();
		}
		mSimple.Clear();
	}
}
