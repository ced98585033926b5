/*
 * Polls touch or left-mouse input each Update. IsTouch reports any contact, and IsClick is true
 * only on the first polled frame of a contact. getEventTouch converts the current screen point to
 * field coordinates.
 */
using UnityEngine;

public class SPUITouchCheck {
    private Vector3 mTouchPosition;

	private bool init;

    public bool IsTouch
    {
        get; private set;
    }

    public bool IsClick
    {
        get; private set;
    }

	public SPUITouchCheck()
	{
		init = true;
		Update();
	}
	
	private bool CheckTouch()
	{
		return IsTouch;
	}
	
	public void Update()
	{
		mTouchPosition = Vector3.zero;
		
		if( Input.touchCount > 0)
		{//タッチある時
			// With several touches, the last one in Input's list is used.
			Touch t = Input.GetTouch(Input.touchCount - 1);
			mTouchPosition = t.position;
			IsTouch = true;
		}
		else if( Input.GetMouseButtonDown(0) )
		{
            mTouchPosition = Input.mousePosition;
			IsTouch = true;
		}
		else if( Input.GetMouseButtonUp(0) )
		{
            mTouchPosition = Input.mousePosition;
			IsTouch = true;
		}
		else if( Input.GetMouseButton(0) )
		{
            mTouchPosition = Input.mousePosition;
			IsTouch = true;
		}
		else
		{
			IsTouch = false;
		}


		// init is true while nothing is pressed. Pressed for three frames and then released gives
		// IsClick true, false, false, false.
		if (this.IsTouch && init){
			IsClick = true;
			init = false;
		} else if (this.IsTouch && !init) {
			IsClick = false;
		} else if (!this.IsTouch) {
			if (init) {
				IsClick = false;
			}
			init = true;
		}


	}
	
	public Vector2 getEventTouch()
	{
		if( IsTouch || IsClick )
		{
			Vector2 tp = EventUtility.WorldToFieldPos(Camera.main.ScreenToWorldPoint(mTouchPosition));
			return tp;
		}
		return Vector2.zero;
	}
}
