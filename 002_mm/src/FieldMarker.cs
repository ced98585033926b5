/*
 * Tracks the marker's setup, map-change and hide state and turns a map index into its name
 * animation. Start enters Setup, and its first Update moves to Ready so that IsSetupEnd turns
 * true. DoStart then enters Main and Term enters Idle; neither does any per-frame work.
 */
using UnityEngine;

/// <summary>
/// The field's map markers and the map-name animation each map plays.
/// </summary>
public class FieldMarker : MonoBehaviour
{
	private StateFuncs mStateFunc;
	private bool mIsHide;
	private bool mIsMapChangeEnd;

	/// <summary>
	/// Awake overwrites this, so the last FieldMarker to wake is the one instance returns.
	/// </summary>
	private static FieldMarker mFieldMarker = null;
	public static FieldMarker instance {
		get { return mFieldMarker; }
	}

	/// <summary>
	/// The map-name animation of a map is its map number.
	/// </summary>
	public static int GetNameAnim(FieldMap.eIdx inIdx)
	{
		return (int)FieldMap.IdxToNo(inIdx);
	}

	public static int GetNameAnimEx()
	{
		// Casts the stored FldMap int back to eIdx, so FldMap must hold a valid index.
		return GetNameAnim((FieldMap.eIdx)Global.GetFieldParam().FldMap);
	}

	void Awake()
	{
		mFieldMarker = this;
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Idle", State_Idle, null));
	}

	void Start()
	{
		mStateFunc.SetState("Setup");
	}

	void Update()
	{
		mStateFunc.Update();
	}

	public bool IsSetupEnd()
	{
		return mStateFunc.GetStateName() == "Ready";
	}

	public void DoStart()
	{
		mStateFunc.SetState("Main");
	}

	public void Term()
	{
		mStateFunc.SetState("Idle");
	}

	public void MapChange()
	{
		// The change counts as finished at once, and nothing here clears the flag, so
		// IsMapChangeEnd stays true from then on.
		mIsMapChangeEnd = true;
	}

	public bool IsMapChangeEnd()
	{
		return mIsMapChangeEnd;
	}

	public void Hide(bool inHide)
	{
		mIsHide = inHide;
	}

	private void State_Setup()
	{
		mStateFunc.SetState("Ready");
	}

	private void State_Idle()
	{
	}
}
