/*
 * Debug screen controller: once its state is START it fades the camera to black and then opens the
 * event scene, with the field parameters set for the chosen test event, while the BACK state sends
 * it back to the Debug scene. Awake builds the touch helper that Update polls every frame, and
 * Start resets the shared field parameters.
 */
using UnityEngine;

public class DebugEventLayout : MonoBehaviour 
{
	public Font	mGUIFont;

	enum eState {
		NORMAL,
		START,
		FADE_OUT,
		BACK,
	};

	eState			mState;

	//******************************************************
	//初期化.
	//******************************************************
	private void Awake() {
		DebugTouchInfo = new DebugTouch( 320.0f, 1024.0f );
		DebugTouchInfo.GUIMatrixScale = 1.25f;
	}

	//******************************************************
	//初期化関数.
	//******************************************************
	private void Start () 
	{
		Global.GetFieldParam().IsRelease = false;
		Global.GetFieldParam().EventSelCursor = 0;

		mState = eState.NORMAL;
	}
	
	//******************************************************
	//更新関数.
	//******************************************************
	private void Update () 
	{
		DebugTouchInfo.TouchUpdate();

		// Moving to FADE_OUT at once stops the fade from restarting on the next frame;
		// FadeOutDelegate_Event runs when the one-second fade to opaque black ends.
		if( mState==eState.START ){
			mState = eState.FADE_OUT;
			Global.CameraFade.StartFade(new Color(0,0,0,1), 1.0f, FadeOutDelegate_Event);
		}
		else
		if( mState==eState.BACK ){
			mGUIFont = null;
			Utility.ChangeLoadLevel( "Debug" );
		}
	}
	
	//******************************************************
	//フェードアウト終了通知.
	//******************************************************
	void FadeOutDelegate_Event()
	{
		//■フラグの初期化________________________
		Global.GetFieldParam().EnterMode		= FieldParam.FLD_ENTERMODE.NORMAL;
		Global.GetFieldParam().IsSetEvent		= false;

		//■フィールドパラメータの設定.
		Global.GetFieldParam().EventNum		= EventSel._eventTblData[ Global.GetFieldParam().TestEventTbl ].pData[ Global.GetFieldParam().TestEvent ]._event;

		// EventNum above is read from the test event table, indexed first by TestEventTbl and then
		// by TestEvent; this callback is then removed from the fade's end functions before the
		// scene changes.
		Global.CameraFade.RemoveFadeEndFunction( FadeOutDelegate_Event );

		Global.GetFieldParam().isFromField = false;
		Global.GetFieldParam().FromDebug = true;
		// The event's map number is turned into the field map index stored as FldMap.
		Global.GetFieldParam().FldMap = (int)FieldMap.NoToIdx((FieldDef.eNo)Global.GetFieldParam().EventMapNo);

		//■イベントシーンの開始
		mGUIFont = null;
		Utility.ChangeLoadLevel( "Event" );
	}

	//******************************************************
	//プロパティ.
	//******************************************************
	private DebugTouch	DebugTouchInfo	{ get; set; }
}
