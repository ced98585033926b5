/*
 * Drives a debug scene that leaves for the "Movie" scene or goes back to "Debug", keyed on a
 * private state value. Start clears the stored flash index unless the player came back from flash
 * selection. Update polls the state each frame: START begins a one-second black fade whose end
 * callback loads "Movie", and BACK resets the field parameters and loads "Debug". The return mode
 * written before each load is what Start reads on the next visit.
 */
using UnityEngine;

/// <summary>
/// デバッグ用。
/// フラッシュ選択シーンのレイアウト制御を行います。
/// </summary>
public class DebugFlashLayout : MonoBehaviour
{
	public Font			mGUIFont;

	private DebugTouch DebugTouchInfo { get; set; }

	/// <summary>
	/// Awake
	/// </summary>
	private void Awake()
	{
		DebugTouchInfo	= new DebugTouch( 320, 1024 );
		DebugTouchInfo.GUIMatrixScale = 1.25f;
	}

	/// <summary>
	/// The Start
	/// </summary>
	void Start()
	{
		if( Global.GetFieldParam().FlashReturnMode != FieldParam.FLASH_RETURNMODE.FLASHSEL )
		{
			Global.GetFieldParam().FlashMovie = 0;
		}
		mState			= eState.NORMAL;
	}
	
	/// <summary>
	/// The Update
	/// </summary>
	void Update()
	{
		//バーチャルhid対応
		DebugTouchInfo.TouchUpdate();

		if( mState == eState.START )
		{
			// Moving to FADE_OUT before the fade starts keeps later frames from starting it again.
			mState	= eState.FADE_OUT;
			Global.CameraFade.StartFade( new Color( 0.0f, 0.0f, 0.0f, 1.0f ), 1.0f, FadeOutDelegate_Flash );
		}
		else if( mState == eState.BACK )
		{
			Global.GetFieldParam().FlashMovie = -1;
			Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLD;
			mGUIFont		= null;
			Utility.ChangeLoadLevel( "Debug" );
		}
	}

	/// <summary>
	/// フェードアウト終了
	/// </summary>
	private void FadeOutDelegate_Flash()
	{
		// The callback unregisters itself first, so it runs once per fade.
		Global.CameraFade.RemoveFadeEndFunction(FadeOutDelegate_Flash);

		Global.GetFieldParam().FlashReturnMode = FieldParam.FLASH_RETURNMODE.FLASHSEL;
		mGUIFont		= null;	//ここで解除しないと、本体シーンから戻ってきた時にGUIが表示されない事がある。
		Utility.ChangeLoadLevel( "Movie" );		//過去のデータをつぶしてしまう場合があり危険
	}

	private eState	mState;
	private enum eState
	{
		NORMAL,
		START,
		FADE_OUT,
		BACK,
	}
}
