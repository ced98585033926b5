/*
 * Debug scene component that, once mState becomes START, fades the camera to black over 1.5
 * seconds and then loads the "Field" scene for the map stored in the field params. That field is
 * marked as entered from debug with the partner flag on. In BACK it loads the "Debug" scene
 * instead, and touch input is polled through DebugTouch every frame.
 */
using UnityEngine;

public class DebugFieldLayout : MonoBehaviour
{
	private enum eState
	{
		NORMAL,
		START,
		FADE_OUT,
		BACK
	}

	public Font mGUIFont;

	private DebugFieldLayout.eState mState;

	private DebugTouch DebugTouchInfo
	{
		get;
		set;
	}

	private void Awake()
	{
		this.DebugTouchInfo = new DebugTouch(320f, 1024f);
		this.DebugTouchInfo.GUIMatrixScale = 1.25f;
	}

	private void Start()
	{
		this.mState = DebugFieldLayout.eState.NORMAL;
	}

	private void Update()
	{
		this.DebugTouchInfo.TouchUpdate();
		if (this.mState == DebugFieldLayout.eState.START)
		{
			// Moving to FADE_OUT before starting the fade keeps the following frames from starting
			// the fade again.
			this.mState = DebugFieldLayout.eState.FADE_OUT;
			Global.CameraFade.StartFade(new Color(0f, 0f, 0f, 1f), 1.5f, new CameraFade.FadeEndDelegate(this.FadeOutDelegate_Field));
		}
		else if (this.mState == DebugFieldLayout.eState.BACK)
		{
			this.mGUIFont = null;
			Utility.ChangeLoadLevel("Debug");
		}
	}

	private void FadeOutDelegate_Field()
	{
		FieldManager.StaticInit((FieldMap.eIdx)Global.GetFieldParam().FldMap);
		Global.GetFieldParam().FromDebug = true;
		Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.PARTNER_ON);
		this.mGUIFont = null;
		Utility.ChangeLoadLevel("Field");
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeOutDelegate_Field));
	}
}
