using UnityEngine;

/// <summary>
/// The spot the player walks to: a touch on the field sets it, PlayerTouch puts it back on the
/// player, and Lock keeps touches from moving it.
/// </summary>
public class FieldCursor : MonoBehaviour
{
	public bool isValid { get; private set; }

	private StateFuncs mStateFunc;
	private Vector2 mPos;
	private bool mIsLock = true;
	private bool mIsTouch;

	private static FieldCursor mFieldCursor = null;
	public static FieldCursor instance {
		get { return mFieldCursor; }
	}

	void Awake()
	{
		mFieldCursor = this;
		mStateFunc = new StateFuncs();
		mStateFunc.Add(new StateFuncs.StateFuncBase("Setup", State_Setup, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Ready", State_Idle, null));
		mStateFunc.Add(new StateFuncs.StateFuncBase("Main", State_Main, null));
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
		PlayerTouch();
		mStateFunc.SetState("Main");
	}

	public void Term()
	{
		isValid = false;
		mStateFunc.SetState("Idle");
	}

	public void Lock(bool inLock)
	{
		mIsLock = inLock;
		if( inLock ) {
			mIsTouch = false;
		}
	}

	/// <summary>
	/// Puts the cursor on the player, so the player stands still.
	/// </summary>
	public void PlayerTouch()
	{
		mPos = Global.GetFieldParam().PlayerPos;
		isValid = false;
		mIsTouch = false;
	}

	public bool IsTouch()
	{
		return mIsTouch;
	}

	public Vector2 GetPos()
	{
		return mPos;
	}

	private void State_Setup()
	{
		mStateFunc.SetState("Ready");
	}

	private void State_Main()
	{
		if( mIsLock ) return;

		Vector2 pos = Vector2.zero;
		if( FieldManager.instance.GetTouchFieldPos(ref pos) ) {
			mPos = pos;
			isValid = true;
			mIsTouch = true;
		}
		else if( mIsTouch && Input.GetMouseButton(0) ) {
			// A held touch drags the cursor along.
			mPos = FieldManager.WorldToFieldPos(Camera.main.ScreenToWorldPoint(Input.mousePosition));
		}
		else {
			mIsTouch = false;
		}
	}

	private void State_Idle()
	{
	}
}
