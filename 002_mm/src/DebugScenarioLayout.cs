/*
 * Debug scene component that starts the scenario from a debug menu, with map changes disabled on
 * Start. When mState becomes START it fades to black over 1.5 seconds. The fade callback then
 * initialises the field map and chapter, restores the backup save for the LOAD type, and enters
 * the field through FieldManager.Enter rather than loading a named scene. BACK loads the "Debug"
 * scene.
 */
using UnityEngine;

public class DebugScenarioLayout : MonoBehaviour
{
	private enum eState
	{
		NORMAL,
		START,
		FADE_OUT,
		BACK
	}

	private enum eType
	{
		CHAPTER,
		FIRST,
		LOAD
	}

	/// <summary>
	/// Twenty-two display labels: three groups of seven days, followed by one extra entry.
	/// </summary>
	private static readonly string[] cChapterStr = new string[]
	{
		"Shiki DAY-1",
		"Shiki DAY-2",
		"Shiki DAY-3",
		"Shiki DAY-4",
		"Shiki DAY-5",
		"Shiki DAY-6",
		"Shiki DAY-7",
		"Joshua DAY-1",
		"Joshua DAY-2",
		"Joshua DAY-3",
		"Joshua DAY-4",
		"Joshua DAY-5",
		"Joshua DAY-6",
		"Joshua DAY-7",
		"Beat DAY-1",
		"Beat DAY-2",
		"Beat DAY-3",
		"Beat DAY-4",
		"Beat DAY-5",
		"Beat DAY-6",
		"Beat DAY-7",
		"Secret"
	};

	public Font mGUIFont;

	private DebugScenarioLayout.eState mState;

	/// <summary>
	/// Chooses how the fade callback starts the scenario; only LOAD changes behaviour, by running
	/// the backup load.
	/// </summary>
	private DebugScenarioLayout.eType mType;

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
		Global.GetFieldParam().isEnableMapChange = false;
		this.mType = DebugScenarioLayout.eType.CHAPTER;
		this.mState = DebugScenarioLayout.eState.NORMAL;
	}

	private void Update()
	{
		this.DebugTouchInfo.TouchUpdate();
		if (this.mState == DebugScenarioLayout.eState.START)
		{
			this.mState = DebugScenarioLayout.eState.FADE_OUT;
			Global.CameraFade.StartFade(new Color(0f, 0f, 0f, 1f), 1.5f, new CameraFade.FadeEndDelegate(this.FadeOutDelegate_Scenario));
		}
		else if (this.mState == DebugScenarioLayout.eState.BACK)
		{
			this.mGUIFont = null;
			Utility.ChangeLoadLevel("Debug");
		}
	}

	private void FadeOutDelegate_Scenario()
	{
		FieldManager.StaticInit((FieldMap.eIdx)Global.GetFieldParam().FldMap);
		ChapterInit.Init();
		// The backup load runs only for LOAD, after the field map and chapter init calls above.
		if (this.mType == DebugScenarioLayout.eType.LOAD)
		{
			SaveLoad.BackUpProcess.LoadProcess();
		}
		Global.GetFieldParam().FromDebug = false;
		Global.GetFieldParam().isFromField = true;
		this.mGUIFont = null;
		FieldManager.Enter();
		Global.CameraFade.RemoveFadeEndFunction(new CameraFade.FadeEndDelegate(this.FadeOutDelegate_Scenario));
	}
}
