/*
 * Plays a two-phase special effect: a Joshua phase with an upward-streaming background and meteors
 * moving down-right, a fade to white, then a Neku phase rebuilt with other textures and meteors
 * moving down-left. A StateFuncs machine drives the phases. The caller calls UpDate each frame,
 * which ticks the splash effects and the current state function, and stops once UpDate returns
 * false. The phase sprites are shared fields that FadeOutEnd destroys and recreates between
 * phases, so Destroy releases whichever set is live.
 */
using UnityEngine;

public class JoshuaLevel2 : Updater
{
	StateFuncs mStateFunc;

	SPEffectUsefulBG BGSprite;
	SPEffectUsefulBG MeteoSprite;
	SPEffectUsefulBG BackMeteoSprite;
	SPEffFloatChara mCharaSprite;
	SPEffUsefulSplashEnm mRndSplash;
	SPEffUsefulSplashEnm mBGSplash;
	float mTime;
	SPEffKiraSprite mKiraSprite;

	const float  cFadeOutJoshuaTime = 0.3f;
	const float cFadeInNekuTime = 0.3f;
	/// <summary>
	/// 0.33333 * 1.6 ≈ 0.5333 seconds, subtracted from cNekuTurn so that the end is reported before
	/// the Neku phase's full 2.1 seconds.
	/// </summary>
	const float  cFadeOut = 0.33333f * 1.6f;
	float  cJoshuaTurn = 2.1f;
	float cNekuTurn = 2.1f;
	const float cStreamSpeed = 4.0f;
	const float  cMeteoStreamSpeed = 8.4f;
	const float  cBaclMeteoStreamSpeed = 6.0f;
	const float  cMainMeteoMag = 1.3f;
	const float cBackMeteoMag = 1.1f;
	const float  cEndTime = 3.0f;

	float mEndCountTime;
	/// <summary>
	/// Set during the Neku phase. UpDate returns its negation, so the caller sees false from then
	/// on.
	/// </summary>
	bool mIsEnd;

	public JoshuaLevel2 ()
	{
		// Registers the three phases by name with their per-frame and init functions, then enters
		// the Joshua phase. UpDate depends on the splash objects that JoshuaTurn_Init creates.
		mStateFunc = new StateFuncs ();
		mStateFunc.Add (new StateFuncs.StateFuncBase ("Joshua", JoshuaTurn, JoshuaTurn_Init));
		mStateFunc.Add (new StateFuncs.StateFuncBase ("FadeOutJoshua", FadeOutJoshua, FadeOutJoshua_Init));
		mStateFunc.Add (new StateFuncs.StateFuncBase ("Neku", NekuTurn, NekuTurn_Init));
		mKiraSprite = null;
		mStateFunc.SetState ("Joshua");
	}

	//---------------------------------------------------------
	//　ジェシュアのターン初期化
	//---------------------------------------------------------
	private  void  JoshuaTurn_Init ()
	{
		mIsEnd = false;
		// The splashes are ticked by UpDate rather than by a state function, so they keep running
		// through the fade and into the Neku phase.
		mRndSplash = new SPEffUsefulSplashEnm ();
		mBGSplash = new SPEffUsefulSplashEnm ();
		mRndSplash.SplashRandEntry (4, 90, SoundManager.eSELabel.SE_joshua_SP_Lv2_02, 30, SPEffectOneSplash.eEffType.NEKU);
		mBGSplash.SplashBGEntry (SPEffectOneSplash.eEffType.NEKU);
		SoundManager.PlaySE (SoundManager.eSELabel.SE_joshua_SP_Lv2_01);
		mEndCountTime = 0;
		//BG
		BGSprite = new SPEffectUsefulBG ("10_UG_0_0");
		BGSprite.setupStreamPatturn (4f, SPEffectUsefulBG.eStreamgType.UP);
		mTime = 0f;

		//アポカリプスゲルニカの隕石
		//------------------------
		//main
		MeteoSprite = new SPEffectUsefulBG ("11_RG_0_2", 70f);
		MeteoSprite.setupStreamPatturn (cMeteoStreamSpeed, SPEffectUsefulBG.eStreamgType.DOWN_RIGHT);

		mCharaSprite = new SPEffFloatChara (true, 2);
		mKiraSprite = new SPEffKiraSprite (mCharaSprite,2, true);
		//back
		BackMeteoSprite = new SPEffectUsefulBG ("11_RG_0_2", 75f);
		BackMeteoSprite.setupStreamPatturn (cBaclMeteoStreamSpeed, SPEffectUsefulBG.eStreamgType.DOWN_RIGHT);
		//矩形調整
		MeteoSprite.ChangeRectForJoshuaLevel2 ();
		BackMeteoSprite.ChangeRectForJoshuaLevel2 ();

		MeteoSprite.mTextrue.localScale = new Vector3 (cMainMeteoMag, cMainMeteoMag, 1f);
		BackMeteoSprite.mTextrue.localScale = new Vector3 (cBackMeteoMag, cBackMeteoMag, 1f);
	}

	//---------------------------------------------------------
	//　ジェシュアのターン
	//---------------------------------------------------------
	private void  JoshuaTurn ()
	{
		mTime += Time.deltaTime;
		BGSprite.update ();
		MeteoSprite.update ();
		BackMeteoSprite.update ();
		mCharaSprite.update ();
		mKiraSprite.Update ();
		// After 2.1 seconds the overlay is reset to transparent white, so the 0.3-second fade to
		// opaque white starts from a clear screen. FadeOutEnd runs when that fade completes.
		if (mTime > cJoshuaTurn) {
			Global.CameraFade.SetScreenOverlayColor (new Color (1, 1, 1, 0f));
			mStateFunc.SetState ("FadeOutJoshua");
			Global.CameraFade.StartFade (new Color (1f, 1f, 1f, 1f), cFadeOutJoshuaTime, FadeOutEnd);
		}
	}
	private  void    FadeOutJoshua_Init ()
	{
	}

	//---------------------------------------------------------
	//　ジェシュアのターン終了
	//---------------------------------------------------------
	private void  FadeOutJoshua ()
	{
		// Keeps the Joshua scene streaming under the fade. The character sprite is not updated
		// here.
		if (BGSprite != null) {
			BGSprite.update ();
		}
		if (MeteoSprite != null) {
			MeteoSprite.update ();
		}
		if (BackMeteoSprite != null) {
			BackMeteoSprite.update ();
		}
		if (mKiraSprite != null) {
			mKiraSprite.Update ();
		}
	}
	void FadeOutEnd ()
	{
		// Unregisters itself before the fade-in is started with FadeInEnd. The opaque overlay
		// keeps the screen white while the Joshua sprites are destroyed and the Neku set is built.
		Global.CameraFade.RemoveFadeEndFunction (FadeOutEnd);
		Global.CameraFade.SetScreenOverlayColor (new Color (1, 1, 1, 1f));
		//先にリソース消す
		BGSprite.Destroy ();
		MeteoSprite.Destroy ();
		BackMeteoSprite.Destroy ();
		mCharaSprite.Destroy ();
		mKiraSprite.Destroy ();
		mRndSplash.Destroy ();
		mBGSplash.Destroy ();
		mKiraSprite = null;
		BGSprite = null;
		MeteoSprite = null;
		BackMeteoSprite = null;
		mCharaSprite = null;
		//ネク

		//BG
		BGSprite = new SPEffectUsefulBG ("00_UG_0_0");
		BGSprite.setupStreamPatturn (4f, SPEffectUsefulBG.eStreamgType.UP);


		//アポカリプスゲルニカの隕石
		//------------------------
		//main
		MeteoSprite = new SPEffectUsefulBG ("11_UG_0_2", 70f);
		//ジェシュアと(-1,-1)
		//　逆側だからストリームタイプ変更
		MeteoSprite.setupStreamPatturn (cMeteoStreamSpeed, SPEffectUsefulBG.eStreamgType.DOWN_LEFT);
		//back
		BackMeteoSprite = new SPEffectUsefulBG ("11_UG_0_2", 75f);
		//ジェシュアと(-1,-1)
		//　逆側だからストリームタイプ変更
		BackMeteoSprite.setupStreamPatturn (cBaclMeteoStreamSpeed, SPEffectUsefulBG.eStreamgType.DOWN_LEFT);
		//矩形調整
		MeteoSprite.ChangeRectForJoshuaLevel2 ();
		BackMeteoSprite.ChangeRectForJoshuaLevel2 ();

		MeteoSprite.mTextrue.localScale = new Vector3 (cMainMeteoMag, cMainMeteoMag, 1f);
		BackMeteoSprite.mTextrue.localScale = new Vector3 (cBackMeteoMag, cBackMeteoMag, 1f);



		// The Neku character is built with false where Joshua's used true. The random splash keeps
		// the NEKU type, while the background splash switches to JOSHUA.
		mCharaSprite = new SPEffFloatChara (false, 2);
		mKiraSprite = new SPEffKiraSprite (mCharaSprite,2, false);
		mRndSplash = new SPEffUsefulSplashEnm ();
		mBGSplash = new SPEffUsefulSplashEnm ();
		mRndSplash.SplashRandEntry (4, 90, SoundManager.eSELabel.SE_joshua_SP_Lv2_02, 30, SPEffectOneSplash.eEffType.NEKU);
		mBGSplash.SplashBGEntry (SPEffectOneSplash.eEffType.JOSHUA);
		mStateFunc.SetState ("Neku");
		// Fades the white overlay back to transparent over the same 0.3 seconds, revealing the
		// Neku scene.
		Global.CameraFade.StartFade (new Color (1f, 1f, 1f, 0f), cFadeOutJoshuaTime, FadeInEnd);
	}
	void FadeInEnd ()
	{
		Global.CameraFade.RemoveFadeEndFunction (FadeInEnd);


	}
	//---------------------------------------------------------
	//　ネクのターン初期化
	//---------------------------------------------------------
	private void  NekuTurn_Init ()
	{

	}
	//---------------------------------------------------------
	//　ネクのターン
	//---------------------------------------------------------
	private void  NekuTurn ()
	{
		// With cNekuTurn at 2.1 and cFadeOut at about 0.533, mIsEnd turns true once the state's
		// Timer passes about 1.567 seconds. The sprites keep updating for as long as the caller
		// still calls UpDate.
		if (mStateFunc.Timer > (cNekuTurn - cFadeOut) && mIsEnd == false) {
			mIsEnd = true;
		}
		mCharaSprite.update ();
		BGSprite.update ();
		MeteoSprite.update ();
		BackMeteoSprite.update ();
		mKiraSprite.Update ();
	}

	//---------------------------------------------------------
	//　更新
	//---------------------------------------------------------
	public bool UpDate ()
	{
		mEndCountTime += Time.deltaTime;
		mBGSplash.update ();
		mRndSplash.update ();
		mStateFunc.Update ();
		// Splashes update before the state function on every frame, in every phase.
		return !mIsEnd;
	}
	//---------------------------------------------------------
	//　解放
	//---------------------------------------------------------
	public void Destroy ()
	{
		// Releases whichever sprite set is live. After FadeOutEnd these fields hold the Neku
		// objects.
		BGSprite.Destroy ();
		MeteoSprite.Destroy ();
		BackMeteoSprite.Destroy ();
		mCharaSprite.Destroy ();
		mKiraSprite.Destroy ();
		mRndSplash.Destroy ();
		mBGSplash.Destroy ();

	}
	public  bool    IsReady ()
	{
		return true;
	}

}
