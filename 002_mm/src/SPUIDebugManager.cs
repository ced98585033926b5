/*
 * Provides a debug front end for the two touch minigames. `StartSPUI` saves and clears the stroke
 * tool flag, then puts both event singletons into debug mode. When a debug session ends,
 * `ReturnDebugMode` restores the saved flag and turns debug mode off again. Both minigames call it
 * from their exit fade in place of reporting to `EventManager`.
 */
using UnityEngine;

public class SPUIDebugManager : MonoBehaviour
{
	private static SPUIDebugManager mSPUIDebugManager = null;
	public static SPUIDebugManager instance
	{
		get{return mSPUIDebugManager;}
	}
	public enum eSPUIType
	{
		See = 0,
		Brush,
	}

	private Font mDebugFont;

	private bool mNowSPUI;

	private eSPUIType type;

	private bool isHatiTouchStroke;

	private DebugTouch DebugTouchInfo{ get; set; }

	/// <summary>
	/// Awake this instance.
	/// </summary>
	void Awake ()
	{
		mSPUIDebugManager = this;

		// The debug touch helper is created once in `Awake` and given its GUI scale.
		DebugTouchInfo = new DebugTouch(320.0f,1024.0f);
		DebugTouchInfo.GUIMatrixScale = 1.25f;
	}
	
	/// <summary>
	/// Start this instance.
	/// </summary>
	void Start () 
	{
		mNowSPUI = false;
	}

	public void StartSPUI()
	{
		// The stroke flag is saved before being cleared, so a debug session always starts the bowl
		// game without the brush tool, and the saved value is restored afterwards.
		isHatiTouchStroke = Global.GetFieldParam().GetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE);
		Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE);
		// Both `EventHati.instance` and `EventShinigami.instance` must already be set by their
		// `Awake` calls before this runs.
		EventHati.instance.IsDebugMode = true;
		EventShinigami.instance.IsDebugMode = true;
		mNowSPUI = true;


	}

	public void ReturnDebugMode()
	{
		// This writes back whichever value `StartSPUI` saved. Calling it without a prior
		// `StartSPUI` leaves the field at its default false and clears the flag.
		if (isHatiTouchStroke)
		{
			Global.GetFieldParam().SetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE);
		}
		else
		{
			Global.GetFieldParam().ResetGlobalFlg(FieldParam.FLD_GLOBAL_FLG.HATITOUCH_TOOL_STROKE);
		}
		EventHati.instance.IsDebugMode = false;
		EventShinigami.instance.IsDebugMode = false;
		mNowSPUI = false;
	}
}
