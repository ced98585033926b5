/*
 * Runs one level of a special effect by stepping, once per frame, a downward-scrolling background,
 * a scripted sequence of falling objects, two floating character sprites with a sparkle attached
 * to one of them, and a splash manager set up with its own sound. The falling-object sequence
 * decides how long the effect lasts.
 */
using UnityEngine;

public class JoshuaLevel1 : Updater
{
	private const float cEffectEndTime = 9.296875f;

	private const float cStreamSpeed = 8f;

	private SPEffectUsefulBG mBGSprite;

	private float mTime;

	private SPEffObjFaller mFallObjects;

	private SPEffUsefulSplashEnm mRndSplash;

	private SPEffFloatChara mJoshuaSprite;

	private SPEffFloatChara mNekuSprite;

	private SPEffKiraSprite mKiraSprite;

	public JoshuaLevel1()
	{
		this.mBGSprite = new SPEffectUsefulBG("10_UG_0_0");
		this.mBGSprite.setupStreamPatturn(8f, SPEffectUsefulBG.eStreamgType.DOWN);
		this.mFallObjects = new SPEffObjFaller();
		this.mJoshuaSprite = new SPEffFloatChara(true, 1);
		this.mNekuSprite = new SPEffFloatChara(false, 1);
		this.mRndSplash = new SPEffUsefulSplashEnm();
		this.mRndSplash.SplashRandEntry(4, 90, SoundManager.eSELabel.SE_joshua_SP_Lv1_01, 30f);
		this.mKiraSprite = new SPEffKiraSprite(this.mNekuSprite, 1, false);
	}

	public bool UpDate()
	{
		this.mBGSprite.update();
		this.mFallObjects.update();
		this.mJoshuaSprite.update();
		this.mNekuSprite.update();
		this.mKiraSprite.Update();
		this.mTime += Time.deltaTime;
		this.mRndSplash.update();
		// Stays true until the faller raises its finished flag, which happens 0.8 s after its last
		// spawn delay has run out.
		return !this.mFallObjects.IsFallEnd();
	}

	public void Destroy()
	{
		this.mNekuSprite.Destroy();
		this.mJoshuaSprite.Destroy();
		this.mBGSprite.Destroy();
		this.mFallObjects.Destroy();
		this.mRndSplash.Destroy();
		this.mKiraSprite.Destroy();
	}

	public bool IsReady()
	{
		return true;
	}
}
