using UnityEngine;

/// <summary>
/// Touch reader of the mini-game: the state of the one touch (or the mouse) and where it is.
/// </summary>
public class MGTouchControl
{
	public enum TOUCH
	{
		TOUCH_BEGAN,
		TOUCH_MOVED,
		TOUCH_ENDED
	}

	private TOUCH mState = TOUCH.TOUCH_ENDED;
	private Vector2 mPosition = Vector2.zero;

	public TOUCH State
	{
		get { return mState; }
	}

	public Vector2 Position
	{
		get { return mPosition; }
	}

	public void Start()
	{
		mState = TOUCH.TOUCH_ENDED;
		mPosition = Vector2.zero;
		Input.ResetInputAxes();
	}

	public void Update()
	{
		if (0 < Input.touchCount) {
			Touch touch = Input.GetTouch(Input.touchCount - 1);
			mPosition = touch.position;
			switch (touch.phase) {
			case TouchPhase.Began:
				mState = TOUCH.TOUCH_BEGAN;
				break;
			case TouchPhase.Ended:
			case TouchPhase.Canceled:
				mState = TOUCH.TOUCH_ENDED;
				break;
			default:
				mState = TOUCH.TOUCH_MOVED;
				break;
			}
		}
		else {
			mPosition = (Vector2)Input.mousePosition;
			if (Input.GetMouseButtonDown(0)) {
				mState = TOUCH.TOUCH_BEGAN;
			}
			else if (Input.GetMouseButton(0)) {
				mState = TOUCH.TOUCH_MOVED;
			}
			else {
				mState = TOUCH.TOUCH_ENDED;
			}
		}
	}

	// True while the touch is down inside the rect.
	public bool isActiveRect(Rect inrect)
	{
		if (mState == TOUCH.TOUCH_ENDED) {
			return false;
		}
		return (mPosition.x >= inrect.x) && (mPosition.x < (inrect.x + inrect.width)) &&
			(mPosition.y >= inrect.y) && (mPosition.y < (inrect.y + inrect.height));
	}
}
