// Stand-in for the sprite and button plug-in: a button sprite that tells its delegates of a touch in its rectangle.
using System.Collections.Generic;
using UnityEngine;

public struct POINTER_INFO
{
	public enum INPUT_EVENT
	{
		NO_CHANGE,
		PRESS,
		TAP,
		RELEASE_OFF,
	}

	public INPUT_EVENT evt;
	// Where the touch is, in screen pixels.
	public Vector3 devicePos;
	public int id;
}

public delegate void EZInputDelegate( ref POINTER_INFO ptr );

public class UIButton : AutoSpriteBase
{
	private List<EZInputDelegate> inputDelegates = new List<EZInputDelegate>();
	private bool pressed;

	// A copy made by Instantiate starts with no delegates.
	protected override void Awake()
	{
		base.Awake();
		inputDelegates = new List<EZInputDelegate>();
	}

	public void AddInputDelegate( EZInputDelegate del )
	{
		inputDelegates.Add( del );
	}

	// A touch (or the mouse) that goes down in the button is a PRESS; let go in it, a TAP; let go outside, RELEASE_OFF.
	protected override void Update()
	{
		base.Update();
		if( hidden ) {
			pressed = false;
			return;
		}
		bool down = false;
		bool up = false;
		Vector3 pos = Vector3.zero;
		int id = 0;
		if( Input.touchCount > 0 ) {
			Touch t = Input.GetTouch( 0 );
			pos = t.position;
			id = t.fingerId;
			down = t.phase == TouchPhase.Began;
			up = t.phase == TouchPhase.Ended;
		} else {
			pos = Input.mousePosition;
			down = Input.GetMouseButtonDown( 0 );
			up = Input.GetMouseButtonUp( 0 );
		}
		if( !down && !up ) {
			return;
		}
		bool inside = ScreenRect().Contains( new Vector2( pos.x, pos.y ) );
		if( down && inside ) {
			pressed = true;
			Send( POINTER_INFO.INPUT_EVENT.PRESS, pos, id );
		}
		if( up && pressed ) {
			pressed = false;
			Send( inside ? POINTER_INFO.INPUT_EVENT.TAP : POINTER_INFO.INPUT_EVENT.RELEASE_OFF, pos, id );
		}
	}

	private void Send( POINTER_INFO.INPUT_EVENT evt, Vector3 pos, int id )
	{
		POINTER_INFO ptr = new POINTER_INFO();
		ptr.evt = evt;
		ptr.devicePos = pos;
		ptr.id = id;
		foreach( EZInputDelegate del in inputDelegates.ToArray() ) {
			del( ref ptr );
		}
	}
}

public class UIActionBtn : UIButton
{
}
